using System;
using UnityEngine;

/// <summary>
/// The chat input: the text typed with the emotions put in it (as &lt;img&gt; tags), told to
/// onmessage when submitted and to OnChanged on each change. It sits on the UIInput's object.
/// </summary>
public class ChatUIInput : MonoBehaviour
{
    public UIInput input;

    public event Action<string> onmessage;
    public event Action OnChanged;

    public string value
    {
        get { return input.text; }
    }

    public void Awake()
    {
        input.onSubmit += Submitted;
    }

    public void onEmotion(EmotionItem emotion)
    {
        input.text += string.Format("<img src='{0}'></img>", emotion.spriteName);
        Changed();
    }

    public void clear()
    {
        input.text = string.Empty;
        Changed();
    }

    void Submitted(string text)
    {
        if (onmessage != null) onmessage(text);
    }

    /// <summary>
    /// The UIInput beside it tells each typed character.
    /// </summary>
    void OnInput(string typed)
    {
        Changed();
    }

    void Changed()
    {
        if (OnChanged != null) OnChanged();
    }
}
