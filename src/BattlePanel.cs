/*
 * Drives the battle HUD overlays. A static instance is set on Awake and cleared on OnDestroy, and
 * through it other code shows one result banner at a time, plays the blood and armor fades, and
 * starts the blind, countdown and invincibility widgets. Every banner method goes through
 * ShowObject, which turns all banners off except the one requested.
 */
using UnityEngine;

public class BattlePanel : MonoBehaviour
{
    public GameObject gameStart;
    public GameObject gameWin;
    public GameObject gameLose;
    public GameObject gameDraw;
    public GameObject gameOver;
    public GameObject roundWin;
    public GameObject roundLose;
    public GameObject roundDraw;
    public GameObject humanWin;
    public GameObject zombieWin;
    public TextureFader blood;
    public TextureFader armor;
    public LabelTimer labelTimer;
    public GameBlind blind;
    public InvincibleProgress invincible;
    
    public static BattlePanel Instance { get; private set; }

    public void Awake()
    {
        BattlePanel.Instance = this;
    }

    public void OnDestroy()
    {
        BattlePanel.Instance = null;
    }

    public void Hide()
    {
        // Passing null matches no banner, so every banner and the countdown label are switched
        // off.
        ShowObject(null);
    }

    public void GameStart()
    {
        ShowObject(gameStart);
    }

    public void GameWin()
    {
        ShowObject(gameWin);
    }

    public void GameLose()
    {
        ShowObject(gameLose);
    }

    public void GameDraw()
    {
        ShowObject(gameDraw);
    }

    public void GameEnd()
    {
        ShowObject(gameOver);
    }

    public void RoundWin()
    {
        ShowObject(roundWin);
    }

    public void RoundLose()
    {
        ShowObject(roundLose);
    }

    public void RoundDraw()
    {
        ShowObject(roundDraw);
    }

    public void HumanWin()
    {
        ShowObject(humanWin);
    }

    public void ZombieWin()
    {
        ShowObject(zombieWin);
    }

    public void Blood()
    {
        blood.Play();
    }

    public void Armor()
    {
        armor.Play();
    }

    /// <summary>
    /// A positive time starts the blind overlay, and zero or a negative time stops it. Startup
    /// stores the settings before SetActive because GameBlind reads them in the coroutine its
    /// OnEnable starts.
    /// </summary>
    public void Blind(float time, float intensity = 0)
    {
        if (time > 0f)
        {
            blind.Startup(time, intensity);
            blind.gameObject.SetActive(true);
        }
        else
        {
            blind.Stop();
        }
    }

    public void Countdown(int time)
    {
        // Turning the object off and on after setting the new time gives it a fresh disable/enable
        // pair, even when it was already showing.
        labelTimer.gameObject.SetActive(false);
        labelTimer.time = time;
        labelTimer.gameObject.SetActive(true);
    }

    public void Invincible(int time)
    {
        // While the progress object is active, further calls are ignored, so a running display is
        // neither restarted nor extended.
        if (!invincible.gameObject.activeSelf)
        {
            invincible.Show(time);
            invincible.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Compares each banner reference with go, so at most one banner stays active. The countdown
    /// label is compared too, so any banner change hides the countdown; no public method here
    /// passes the label itself.
    /// </summary>
    private void ShowObject(GameObject go)
    {
        gameStart.SetActive(gameStart == go);
        gameWin.SetActive(gameWin == go);
        gameLose.SetActive(gameLose == go);
        gameDraw.SetActive(gameDraw == go);
        gameOver.SetActive(gameOver == go);
        roundWin.SetActive(roundWin == go);
        roundLose.SetActive(roundLose == go);
        roundDraw.SetActive(roundDraw == go);
        humanWin.SetActive(humanWin == go);
        zombieWin.SetActive(zombieWin == go);
        labelTimer.gameObject.SetActive(go == labelTimer.gameObject);
    }
}
