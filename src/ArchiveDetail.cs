/*
 * Fills a profile screen's labels from the user's shared state in UserManager and SocietyManager.
 * Fight statistics are written only when UserManager.fightStat exists. Rank name, level, total
 * experience and medal counts come from the user's property record. The society name is written
 * only when SocietyManager has one. Awake wires the VIP button to open a dialog, and render must
 * run after UserManager.userInfo is populated.
 */
using System.Globalization;
using UnityEngine;

public class ArchiveDetail : MonoBehaviour
{
    public UILabel levelLabel;
    public UILabel levelLabel2;
    public UILabel expLabel;
    public UILabel societyLabel;
    public UILabel goldenLabel;
    public UILabel silverLabel;
    public UILabel copperLabel;
    public UILabel maxRank;
    public UILabel playerId;

    public UILabel totalKillLabel;
    public UILabel headshotsLabel;
    public UILabel killrateLabel;
    public UILabel rankNumLabel;
    public UILabel roomnumLabel;

    public GameObject checkVip;
    public VipLevel vipLevel; 

    public void Awake()
    {
        UIEventListener.Get(checkVip).onClick += OnCheckVip;
    }

    public void render()
    {
        if (UserManager.fightStat != null)
        {
            totalKillLabel.text = UserManager.fightStat.killnum.ToString();
            headshotsLabel.text = UserManager.fightStat.headshots.ToString();
            // The rate is scaled to a percent and truncated by the int cast, so 0.457 becomes 45
            // and shows as "45%".
            killrateLabel.text = string.Format("{0}%", (int)(UserManager.fightStat.killrate * 100f));
            rankNumLabel.text = UserManager.fightStat.ranknum.ToString();
            roomnumLabel.text = UserManager.fightStat.rankwin.ToString();
            maxRank.text = UserManager.fightStat.rankpoint.ToString();
        }

        playerId.text = UserManager.userInfo.id.ToString();
        vipLevel.SetLevel(UserManager.VipStatus, false, false);

        // Starts as a freshly built count so the three medal labels below are still written when
        // the property record is null.
        MetalCount metalCount = new MetalCount();

        com.syvanex.user.Property property = UserManager.userInfo.pro;
        if (property != null)
        {
            int rankId = property.rank;
            com.syvanex.data.Rank rank = CsRankMgr.instance.getRank(rankId);
            levelLabel.text = rank.rankName;
            levelLabel2.text = string.Format("LV.{0}", rankId);
            // Total experience is the rank's base experience plus the progress stored on the user:
            // a base of 1200 and property.exp of 300 display as 1500.
            int exp = CsRankMgr.instance.GetRankExp(rankId) + property.exp;
            expLabel.text = exp.ToString(CultureInfo.InvariantCulture);

            metalCount = UserManager.GetMetalCount(property.medals);
        }

        // With no society the label is not touched and keeps whatever text it already had.
        if (SocietyManager.SocietyInfo != null)
        {
            societyLabel.text = SocietyManager.SocietyInfo.name;
        }

        goldenLabel.text = metalCount.gold.ToString(CultureInfo.InvariantCulture);
        silverLabel.text = metalCount.silver.ToString(CultureInfo.InvariantCulture);
        copperLabel.text = metalCount.tong.ToString(CultureInfo.InvariantCulture);
    }

    private void OnCheckVip(GameObject go)
    {
        DialogMgr.Load("CheckVip");
    }
}
