/*
 * Shows the bomb controls: the mine and demine buttons, their progress bars and the carried-bomb
 * indicator. Button presses go to the GameUIFacade onMined and onDemining callbacks along with
 * their pressed state, so both holding and releasing a button reach the game logic. The static
 * instance is set in Awake and is not cleared in this class.
 */
using UnityEngine;

public class BombPanel : MonoBehaviour
{
    public GameObject btnMine;
    public GameObject btnDemine;
    public BombProgress mineProgress;
    public BombProgress deMineProgress;
    public GameObject portable;


    public static BombPanel Instance { get; private set; }

    public void Awake()
    {
        BombPanel.Instance = this;

        // onPress is raised on both press and release, and the bool tells which one happened.
        UIEventListener.Get(btnMine).onPress += this.OnMine;
        UIEventListener.Get(btnDemine).onPress += this.OnDemine;
    }

    public void Start()
    {
        // Restores the carried-bomb indicator if a bomb was already picked up before this panel
        // started.
        if (Status.BombPicked)
        {
            ShowPortable(true);
        }
    }

    private void OnMine(GameObject go, bool pressed)
    {
        if (GameUIFacade.onMined != null)
        {
            GameUIFacade.onMined(pressed);
        }
    }

    private void OnDemine(GameObject go, bool pressed)
    {
        if (GameUIFacade.onDemining != null)
        {
            GameUIFacade.onDemining(pressed);
        }
    }

    public void Hide()
    {
        ShowMine(false);
        ShowDemine(false);
        ShowMineProgress(false);
        ShowDeMineProgress(false);
        ShowPortable(false);
    }

    /// <summary>
    /// Works like Hide but leaves the portable indicator as it is.
    /// </summary>
    public void HideOnAddingCancel()
    {
        ShowMine(false);
        ShowDemine(false);
        ShowMineProgress(false);
        ShowDeMineProgress(false);
    }

    /// <summary>
    /// Uses activeInHierarchy, so the button counts as ready only when it and all of its parents
    /// are active.
    /// </summary>
    public bool mineReady
    {
        get
        {
            return this.btnMine.activeInHierarchy;
        }
    }

    public bool demineReady
    {
        get
        {
            return this.btnDemine.activeInHierarchy;
        }
    }

    public void ShowMine(bool visible)
    {
        NGUITools.SetActive(this.btnMine, visible);
    }

    public void ShowDemine(bool visible)
    {
        NGUITools.SetActive(this.btnDemine, visible);
    }

    /// <summary>
    /// time becomes the bar's duration in seconds. It is ignored when hiding.
    /// </summary>
    public void ShowMineProgress(bool visible, int time = 0)
    {
        NGUITools.SetActive(this.mineProgress.gameObject, visible);
        if ( visible )
        {
            // Mode 1 makes BombProgress.Setup use text entry 1016. The demine bar below passes 0
            // and gets entry 1017.
            this.mineProgress.Setup(1, time);
        }
    }

    public void ShowDeMineProgress(bool visible, int time = 0)
    {
        NGUITools.SetActive(this.deMineProgress.gameObject, visible);
        if (visible)
        {
            this.deMineProgress.Setup(0, time);
        }
    }

    public void ShowBombTime(int time)
    {
    }

    public void ShowPortable(bool visible)
    {
        NGUITools.SetActive(this.portable, visible);
    }
}
