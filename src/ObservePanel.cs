/*
 * Fills a spectator panel from FightManager watch data and the local user's profile: watcher
 * count, name, level, mode name, auto-aim state and medal counts, then head and rank icons loaded
 * in sequence. RenderTask is restarted on enable and whenever room or watch info changes. Pressing
 * ready only sends a watch-ready request, and the flag and button follow FightManager.watchReady
 * when the change event arrives, not on click.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using com.syvanex.user;
using UnityEngine;

public class ObservePanel : MonoBehaviour
{

    public UILabel humans;
    public UILabel Name;
    public UITexture head;
    public UITexture rank;
    public UILabel level;
    public UILabel gamemode;

    public UILabel goldenLabel;
    public UILabel silverLabel;
    public UILabel copperLabel;

    public GameObject readyFlag;
    public UIImageButton readyButton;
    public UIImageButton autoAim;

    public void Awake()
    {
        // Hooked once in Awake rather than OnEnable, so re-enabling the panel doesn't add the
        // click handler twice.
        UIEventListener.Get(readyButton.gameObject).onClick += this.OnReady;
    }

    public void OnEnable()
    {
        readyButton.isEnabled = true;

        // subscribe
        FightManager.onRoomInfoChanged += onRoomInfoChanged;
        FightManager.WatchReadyChanged += OnWatchReadyChanged;
        FightManager.WatchInfoChanged += OnWatchInfoChanged;

        StartCoroutine(RenderTask());
    }

    public void OnDisable()
    {
        // unsubscribe
        FightManager.onRoomInfoChanged -= onRoomInfoChanged;
        FightManager.WatchReadyChanged -= OnWatchReadyChanged;
        FightManager.WatchInfoChanged -= OnWatchInfoChanged;
    }

    void OnReady(GameObject go)
    {
        FightManager.WatchReady(CurrentRoom.instance.id, 1);
    }

    void OnWatchReadyChanged()
    {
        readyFlag.SetActive(FightManager.watchReady != 0);
        // Any nonzero watchReady counts as ready: the flag shows and the button is disabled.
        readyButton.isEnabled = (FightManager.watchReady == 0);
    }

    void OnWatchInfoChanged()
    {
        StartCoroutine(RenderTask());
    }

    void onRoomInfoChanged()
    {
        StartCoroutine(RenderTask());
    }

    IEnumerator RenderTask()
    {
        // Waits one frame before reading shared state.
        yield return 0;

        humans.text = TextPool.Get(556, FightManager.watchCurrent, FightManager.watchMixim);

        Property prop = UserManager.userInfo.pro;
        Name.text = prop.name;
        level.text = string.Format("LV.{0}", prop.rank);

        string modename = EquipCondition.GetModeName(CurrentRoom.instance.gamemode, CurrentRoom.instance.equiplimitid);
        gamemode.text = modename;

        // Reuses the event handler so that a fresh render also syncs the ready flag and button.
        OnWatchReadyChanged();

        autoAim.isPressed = CurrentRoom.instance.isAutioAim;

        MetalCount mc = UserManager.GetMetalCount(prop.medals);
        // The invariant culture keeps the number text independent of the device locale.
        goldenLabel.text = mc.gold.ToString(CultureInfo.InvariantCulture);
        silverLabel.text = mc.silver.ToString(CultureInfo.InvariantCulture);
        copperLabel.text = mc.tong.ToString(CultureInfo.InvariantCulture);

        {
            string iconPath = CsUserLogoMgr.instance.GetIconPath(prop.iconid);
            var loader = WindowMgr.current.loader;
            // Each icon load is awaited before its texture is fetched, and the rank icon uses
            // prop.rank, the same value shown in the level label.
            yield return loader.Load(iconPath, true);
            Texture2D texture2D = AssetLoader.getResource<Texture2D>(iconPath);
            head.mainTexture = texture2D;

            iconPath = CsRankMgr.instance.getRankIconPath(prop.rank);
            loader = WindowMgr.current.loader;
            yield return loader.Load(iconPath, true);
            Texture2D rankIcon = AssetLoader.getResource<Texture2D>(iconPath);
            rank.mainTexture = rankIcon;
        }
    }
}
