/*
 * Battle scoreboard. It shows either the two-column standard panel, fed by strikers on side 1 and
 * revengers on side 2, or the personal panel. It renders when enabled and again on every
 * Player_Dead or Player_Born event, keeping the quit button disabled until half a second after
 * each render starts. One AssetLoader created in Awake serves every row and is released on disable
 * and destroy. The vote and voice buttons appear only when online.
 */
using System.Collections;
using client;
using UnityEngine;

public class ScorePanel : MonoBehaviour
{
    public GameObject standardPanel;
    public GameObject personalPanel;
    public UILabel standardTitle;
    public UILabel personalTitle;
    public SideRecord revengers;
    public SideRecord strikers;
    public UIButton quitButton;
    public UIButton vote;
    public UIImageButton voice;
    private AssetLoader loader;

    /// <summary>
    /// The listeners stay registered from Awake until OnDestroy, even while the panel is hidden.
    /// The active check in OnPlayerDataChanged filters out those calls.
    /// </summary>
    public void Awake()
    {
        strikers.side = 1;
        revengers.side = 2;
        EventManager.AddListener(BattleEvent.Player_Dead, OnPlayerDataChanged);
        EventManager.AddListener(BattleEvent.Player_Born, OnPlayerDataChanged);
        loader = gameObject.AddComponent<AssetLoader>();
        UIEventListener.Get(vote.gameObject).onClick += OnVote;
        UIEventListener.Get(voice.gameObject).onClick += OnVoice;
        voice.isPressed = !GameOptions.VoiceOn;
    }

    public void OnDestroy()
    {
        EventManager.RemoveListener(BattleEvent.Player_Dead, OnPlayerDataChanged);
        EventManager.RemoveListener(BattleEvent.Player_Born, OnPlayerDataChanged);
        loader.Release();
    }

    public void OnEnable()
    {
        // The personal panel is used for single-side modes and for biochem mode, even when biochem
        // is two-sided.
        var biochem = !DataPool.IsBothSides || DataPool.IsBiochemMode;
        standardPanel.SetActive(!biochem);
        personalPanel.SetActive(biochem);
        standardTitle.text = personalTitle.text = DataPool.ModeName;
        quitButton.isEnabled = false;
        // Vote shows only online and outside match and biochem modes. OnVote repeats the match and
        // biochem checks and also refuses observers.
        vote.gameObject.SetActive(Status.online && !DataPool.IsMatch&&!DataPool.IsBiochemMode);
        voice.gameObject.SetActive(Status.online);
        StartCoroutine(Render());
    }

    public void OnDisable()
    {
        quitButton.isEnabled = false;
        loader.Release();
    }

    /// <summary>
    /// SideRecord.Render starts each row's texture loading as its own coroutine and returns at
    /// once. The 0.5 second wait is a fixed delay, not a wait for those loads.
    /// </summary>
    private IEnumerator Render()
    {
        revengers.Render(loader);
        strikers.Render(loader);
        yield return new WaitForSeconds(0.5f);
        quitButton.isEnabled = true;
    }

    private void OnPlayerDataChanged(GameEvent e)
    {
        if (enabled && gameObject.activeInHierarchy)
        {
            quitButton.isEnabled = false;
            StartCoroutine(Render());
        }
    }

    private void OnVote(GameObject go)
    {
        if (CurrentRoom.instance.isObserver||DataPool.IsMatch|| DataPool.IsBiochemMode)
        {
            Callboard.Show(BoardText.OB_NO_VOTE);
            return;
        }
        // Members can vote in both columns. Others can vote only in their own side's column
        // (HeroSide 1 for strikers, 2 for revengers), and not at all in single-side modes.
        if (UserManager.IsMember)
        {
            strikers.EnableVote();
            revengers.EnableVote();
        }
        else
        {
            if (!DataPool.IsBothSides)
            {
                Callboard.Show(BoardText.NotMemberNoVote);
                return;
            }
            var heroSide = DataPool.HeroSide;
            switch (heroSide)
            {
                case 1:
                    strikers.EnableVote();
                    break;
                case 2:
                    revengers.EnableVote();
                    break;
            }
        }
    }

    /// <summary>
    /// The pressed state marks voice as off. If VoiceOn is true, isPressed becomes true and VoiceOn
    /// becomes false, which matches Awake's isPressed = !VoiceOn.
    /// </summary>
    private void OnVoice(GameObject go)
    {
        voice.isPressed = GameOptions.VoiceOn;
        GameOptions.VoiceOn = !GameOptions.VoiceOn;
    }
}
