/*
 * Shows one day of a daily login reward list and lets the player claim it. RenderTask fills the
 * day texts and calls Refresh, which picks the visible panels from data.status. For item rewards,
 * RenderTask then loads the item's icon through the current window's loader. Claiming sends a
 * request to the server. The reply arrives through UserManager.dailyrewardGet, which OnEnable
 * subscribes to and OnDisable unsubscribes from; a successful reply marks an unclaimed entry as
 * claimed.
 */
using System.Collections;
using UnityEngine;
using com.syvanex.data;

public class DailyPrizeGetItem : BaseListItem<DailyPrizeGetData> {
    public UILabel title;
    public UILabel days;
    public GameObject get;
    public GameObject day;
    public GameObject owned;
    public GameObject gun;
    public GameObject money;
    public UITexture gunTexture;
    public UILabel gunLabel;
    public UISprite levelTag;
    public UISprite moneyIcon;
    public UILabel moneyLabel;
protected override IEnumerator RenderTask()
{
        // Waits one frame before filling the widgets.
        yield return 0;

        title.text = TextPool.Get(407, data.reward.day);
        days.text = TextPool.Get(408, data.reward.day);
        Refresh();
        if (data.reward.rewardItem != 0)
        {
            com.syvanex.data.Item item = GameData.instance.getItem(data.reward.rewardItem);
            if (item != null)
            {
                Judger.SetLevelTag(levelTag, item.levelTag);

                gunLabel.text = GameData.ItemName(item, data.reward.time, false);
                string url = GameData.instance.GetIconPath (item);
				
				AssetLoader loader = WindowMgr.current.loader;
				// The texture is assigned only after the load finishes, so the item name shows
				// before its icon.
				yield return loader.Load(url, true);
				gunTexture.mainTexture = AssetLoader.getResource<Texture2D>(url);
			
            }
        }
       
    }

    public override void Awake()
    {
        base.Awake();
        Judger.GetLevelTag(gunTexture.transform.parent, ref levelTag);
        UIEventListener.Get(gameObject).onClick += OnDetail;
        UIEventListener.Get(get).onClick += OnGet;
    }

    public void OnEnable()
    {
        UserManager.dailyrewardGet += OnDailiRewardGet;
     
    }

    public void OnDisable()
    {
        // Clearing the icon means a re-enabled item shows no icon until RenderTask loads it again.
        gunTexture.mainTexture = null;
        UserManager.dailyrewardGet -= OnDailiRewardGet;

    }

    void OnDailiRewardGet(com.syvanex.user.ScDailyRewardRet reward) {
        // A successful reply moves any entry still at status 0 to 1; claimed entries (positive)
        // and not-yet-reached ones (negative) are left alone.
        if (data.status == 0 && reward.successed ==1)
        {
            data.status = 1;
            Refresh();
        }
    }


    void OnDetail(GameObject go) {
        if (data.reward.rewardItem != 0)
        {
            com.syvanex.data.Item item = GameData.instance.getItem(data.reward.rewardItem);
            if (item != null)
            {
                ItemDetailModal modal = (ItemDetailModal)ModalMgr.Load("PackItem");
                modal.ShowItem(item);
            }
        }
    }

    void OnGet(GameObject go) {
        com.syvanex.user.CsGetDailyReward req = new com.syvanex.user.CsGetDailyReward();
        GsServer.Instance.Send(req);
    }

    /// <summary>
    /// Exactly one state panel shows: status 0 shows the claim button, a negative status shows the
    /// day label, and a positive one shows the owned mark. A rewardItem of 0 means a currency
    /// reward shown as a price; otherwise it is an item reward.
    /// </summary>
    void Refresh() {
        com.syvanex.data.LoginReward reward = data.reward;
        get.SetActive(data.status == 0);
        day.SetActive(data.status < 0);
        owned.SetActive(data.status > 0);
        gun.SetActive(!(reward.rewardItem == 0));
        money.SetActive(reward.rewardItem == 0);
        if (reward.rewardItem != 0)
        {
            gun.SetActive(true);
            money.SetActive(false);
        }
        else
        {
            gun.SetActive(false);
            money.SetActive(true);
            GameData.SetIconConceptPrice(moneyIcon, moneyLabel, reward.blueGem, reward.bloodGem, reward.gold, 0, 0);
        }
      
    }
}
