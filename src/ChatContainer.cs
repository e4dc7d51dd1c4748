using UnityEngine;

/// <summary>
/// The chat box at the bottom of the main UI: a one-line brief that expands into the chat board.
/// </summary>
public class ChatContainer : MonoBehaviour
{
    public static ChatContainer instance;

    /// <summary>
    /// The expanded chat board.
    /// </summary>
    public GameObject board;

    public void Awake()
    {
        instance = this;
    }

    public void OnDestroy()
    {
        if (instance == this)
            instance = null;
    }

    /// <summary>
    /// Collapses the chat board at once, as a dialog or form now covers the screen.
    /// </summary>
    public void ForceHide()
    {
        NGUITools.SetActive(board, false);
    }

    /// <summary>
    /// Expands the chat board on a channel.
    /// </summary>
    public void Show(TalkChannel channel)
    {
        TalkManager.Channel = channel;
        NGUITools.SetActive(board, true);
        Refresh();
    }

    /// <summary>
    /// The chat board shows the channel's messages again (after a talker was blacklisted).
    /// </summary>
    public void Refresh()
    {
        foreach (ChatBoard chat in board.GetComponentsInChildren<ChatBoard>())
            chat.Refresh();
    }

    /// <summary>
    /// The role's gender changed: its messages show the new one.
    /// </summary>
    public void AfterSetSex()
    {
        Refresh();
    }
}
