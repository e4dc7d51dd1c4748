/*
 * Shows one rank's name, its id as a level, and progress toward its exp: the user's live exp while
 * the rank is open, full when finished, and empty otherwise.
 */
using UnityEngine;

using com.syvanex.data;

public class RankLevelInfo : MonoBehaviour {

    public UILabel levelName;
	public UILabel levelRank;

    public UILabel expCurrent;

    public UILabel expDest;

    public UISlider expBar;

    public void Render(Rank rank) {
        levelName.text = rank.rankName;
		levelRank.text = string.Format("Lv.{0}",rank.id);
        if (RankUtil.isOpen(rank.id)) {
            int exp = UserManager.GetExp();
            expCurrent.text = exp.ToString();
            expDest.text = rank.exp.ToString();
            // A required exp of 0 shows a full bar instead of dividing by zero; otherwise 300 of
            // 1200 gives 0.25.
            expBar.sliderValue = (rank.exp == 0) ? 1 : exp / (rank.exp*1f);
        } else if (RankUtil.isFinish(rank.id)) {
            expCurrent.text = rank.exp.ToString();
            expDest.text = rank.exp.ToString();
            expBar.sliderValue = 1;
        } else {
            expCurrent.text = "0";
            expDest.text = rank.exp.ToString();
            expBar.sliderValue = 0;
        }
    }

    public void Render(int id) {
        Rank rank = CsRankMgr.instance.getRank(id);
        Render(rank);
    }

}
