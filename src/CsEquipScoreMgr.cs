using System.Collections.Generic;
using com.syvanex.data;

/// <summary>
/// Scores a set of equipped items from the star-score table loaded once by the lazy singleton,
/// writing an overall score plus defense, firepower and mobility ratios into a caller-supplied
/// struct.
/// </summary>
public class CsEquipScoreMgr  {
    /// <summary>
    /// Divisor that turns summed item bar values into ratios; a sum of 5000 gives 0.5.
    /// </summary>
    public const float SCORE_MAX_RANGE = 10000f;
    private static CsEquipScoreMgr mInstance;

    public Dictionary<int, StarScore> scores; 

    #region -- construction

    private CsEquipScoreMgr() 
    {
        scores = new Dictionary<int, StarScore>();
        var mapMgr = Config.getCfgData<StarScoreMgr>();
        foreach (var v in mapMgr.StarScore)
        {
            // Keyed by star level; a later row with the same star replaces an earlier one.
            scores[v.star] = v;
        }
    }

    #endregion
    #region -- Public Static Fields 
    public static CsEquipScoreMgr instance
    {
        get { return mInstance ?? (mInstance = new CsEquipScoreMgr()); }
    }

    #endregion

    /// <summary>
    /// Item ids that GameData cannot resolve are skipped entirely, so they add neither score nor
    /// bar values.
    /// </summary>
    public void getEquipScore(IEnumerable<int> itemIds,ref  EquipManager.EquipScore score)
    {
        var maxStar = 0;
        // Base suit score before any item is counted.
        var suitScore = 5;
        var ijiliScale = 0;
        var qianzhuangScale = 0;
        var yidongScale = 0;
        foreach (var id in itemIds)
        {
            var item = GameData.instance.getItem(id);
            if (item == null)
            {
                continue;
            }
            StarScore value;
            if (scores.TryGetValue(item.star, out value))
            {
                //裤子 和 头盔  加分
                var itemScore = 1;
                // Slot 11 weighs triple and slot 12 double; with itemScore 4 on one slot-11 item
                // and one other item, suitScore is 5 + 12 + 4 = 21.
                if (item.equipPos == 11)
                {
                    itemScore = 3;
                }
                else if (item.equipPos == 12)
                {
                    itemScore = 2;
                }
                suitScore += value.itemScore * itemScore;
                // Only the highest starScore among the items is added, not their sum.
                if (maxStar < value.starScore)
                {
                    maxStar = value.starScore;

                }
                
            }
            // Bars are summed even for items whose star has no score row.
            qianzhuangScale += item.defenseBar;
            ijiliScale += item.firePowerBar;
            yidongScale += item.mobilityBar;
        }
        score.score = suitScore + maxStar;
        score.def = qianzhuangScale / SCORE_MAX_RANGE;
        score.fire = ijiliScale / SCORE_MAX_RANGE;
        // Mobility is inverted, so a bar total of 2000 gives (10000 - 2000) / 10000 = 0.8.
        score.move = (SCORE_MAX_RANGE -yidongScale) / SCORE_MAX_RANGE;
    }

}
