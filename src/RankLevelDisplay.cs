using UnityEngine;

using com.syvanex.data;
using System.Collections.Generic;

public class RankLevelDisplay : MonoBehaviour {

    public UILabel levelName;

    public UILabel exp;

    public UISlider expBar;

    public int rankId {
        set {
            // group is level 
            Rank rank = CsRankMgr.instance.getRank(value);
            levelName.text = rank.rankName;

            // This looks up the next group without changing the group field on the Rank
            // returned by the manager.
            Rank upLevelRank = CsRankMgr.instance.getLevelRank(rank.group + 1);
            if (upLevelRank != null) {
                exp.text = string.Format("{0}/{1}", rank.exp, upLevelRank.exp);
                expBar.sliderValue = rank.exp / (upLevelRank.exp * 1f);
            } else {
                LinkedList<Rank> list = CsRankMgr.instance.GetGroupRank(rank.group);
                if (list == null) return;

                Rank last = list.Last.Value;
                exp.text = string.Format("{0}/{1}",rank.exp, last.exp);
                expBar.sliderValue = rank.exp / (last.exp * 1f);
            }
        }
    }

}
