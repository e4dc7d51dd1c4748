/*
 * Shows the level-up reward for the level held in curData. PrepareResources resolves the rank icon
 * path and rank record and loads the icon, and Draw then fills in the medal name, the texture and
 * a details list of what the level unlocks. Draw reads the fields that PrepareResources sets, so
 * it relies on that coroutine having run first. Confirm opens the talent window when the talent
 * feature is open. Share hides the dialog and passes a rank image link to the SDK.
 */
using System.Collections;
using System.Text;
using UnityEngine;
using com.syvanex.data;
using com.syvanex.user;

public class LevelUpDialog : BaseRewardDialog<int> {

    public GameObject shareBtn;
    public UILabel medalName;
    public UITexture medalTexture;
    public UILabel details;
	public override void Awake()
	{
		base.Awake();

        // When sharing is off, the share button is hidden and confirm moves to local position (0,
        // -200) to take its place.
        if (!ThirdPartyDelegate.Instance.enableShare())
        {
            shareBtn.SetActive(false);
            confirm.transform.localPosition = new Vector3(0, -200, 0);
        }
        else
        {
            UIEventListener.Get(shareBtn).onClick += onShare;
        }
        // The close button is optional: it is found by child name and only wired if present.
        Transform close = transform.FindChild("Close");
        if (close != null)
        {
            this.close = close.gameObject;
            UIEventListener.Get(this.close).onClick += OnClose;
        }

        // OnEnable and Draw write to confirmLabel without a null check, so the confirm button
        // needs a child named Label.
        Transform label = confirm.transform.FindChild("Label");
        if (label != null)
        {
            confirmLabel = label.GetComponent<UILabel>();
        }
	}

    public override void OnEnable()
    {
        // The texts are cleared before base.OnEnable, so nothing from the previous showing remains
        // until Draw fills them again.
        details.text = string.Empty;
        confirmLabel.text = string.Empty;
        base.OnEnable();

        PromoteHighlight.Twincle(confirm.gameObject, Color.white, Color.cyan);
    }

    string levelPath;
    Rank rankData;
    protected override IEnumerator PrepareResources()
    {
        int curLevel = curData;
        levelPath = CsRankMgr.instance.getRankIconPath(curLevel);
        rankData = CsRankMgr.instance.getRank(curLevel);
        AssetLoader loader = WindowMgr.current.loader;
        yield return loader.Load(levelPath);
    }

    protected override void Draw()
    {
        Texture2D texture = AssetLoader.getResource<Texture2D>(levelPath);

        medalName.text = rankData.rankName;
        medalTexture.mainTexture = texture;
        
        StringBuilder sb = new StringBuilder();
        sb.Append(TextPool.Get(388));
        var unlocks = GameData.instance.Unlock(curData);
        for (int i = 0; i < unlocks.Count; i++)
        {
            sb.Append("\n");
            sb.Append(unlocks[i].desc);
        }
        
        details.text = sb.ToString();

        // The confirm label uses concept 19 when the talent feature is open and there are visible
        // talent points to spend; otherwise it uses 18.
        bool shouldGotoTalent = Deblocker.CheckOpen("Talent", false) && TalentManager.VisibleTalentPoint > 0;

        confirmLabel.text = TextPool.GetConcept(shouldGotoTalent ? 19 : 18);

        AudioTools.PlayAudio(42);
    }

    UILabel confirmLabel;

    /// <summary>
    /// This opens the talent window whenever the talent feature is open, even with zero points, and
    /// then hides the dialog.
    /// </summary>
    public override void onConfirm(GameObject sender)
    {
        if (Deblocker.CheckOpen("Talent", false))
        {
            WindowMgr.LoadWindow("TalentWindow");
        }
        DialogMgr.Hide(this);
    }

    private GameObject close;
    private void OnClose(GameObject sender)
    {
        DialogMgr.Hide(this);
    }

    private void onShare(GameObject sender)
    {
        int curLevel = curData;

        // The rank is fetched again from curData. If it is missing, the share is abandoned and the
        // dialog stays open.
        rankData = CsRankMgr.instance.getRank(curLevel);
        if(rankData == null) return;

        DialogMgr.Hide(this);

        // This builds the image link from a fixed base, the rank id and a .jpg suffix. This local
        // levelPath hides the field of the same name.
        string levelPath = new StringBuilder("http://cdn.example/icon/rank/").Append(rankData.id).Append(".jpg").ToString();
        SdkHandler.ShareImage(TextPool.Get(148, rankData.rankName), levelPath);
    }
}
