/*
 * Holds one player's battle-record row and the rules for ordering rows and choosing the MVP.
 * Compare sorts rows by side first, except in mode 4 and biochemistry modes. Ties on side fall to
 * CompareData, which ranks by kills descending, then deaths ascending, then score descending, then
 * star descending. JudgeMVP uses the same ranking in a single pass to flag the best row or rows.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BattleRecordItemData
{
    public int mode;
    public int roleid;
    public int kills;
    public int deaths;
    public string playerName;
    public int head;
    public int rank;
    public int score;
    public int side;
    public int star;
    public bool online;
    public bool ismvp;
    public AssetLoader loader;
}

public class BattleRecordItemComparer : IComparer<BattleRecordItemData>
{
    public static readonly BattleRecordItemComparer instance;

    static BattleRecordItemComparer()
    {
        instance = new BattleRecordItemComparer();
    }

	public int Compare (BattleRecordItemData x, BattleRecordItemData y)
    {
        // Only x.mode is checked. A side difference makes the row with the lower side number sort
        // first.
        if (x.mode != 4 && !Judger.IsBiochemistry(x.mode) && x.side != y.side)
            return x.side - y.side;
        return CompareData(x, y);
    }

    public int CompareData(BattleRecordItemData x, BattleRecordItemData y)
    {
        if (x.kills != y.kills)
            return y.kills - x.kills;//降序

        if (x.deaths != y.deaths)
            return x.deaths - y.deaths; //升序
        if (x.score != y.score)
            return y.score - x.score;//降序

        return y.star - x.star;//降序
    }

    public void JudgeMVP(IEnumerable<BattleRecordItemData> records)
    {
        List<BattleRecordItemData> result = new List<BattleRecordItemData>();
        BattleRecordItemData PrevData = null;
        foreach (BattleRecordItemData data in records)
        {
            if (PrevData == null)
            {
                PrevData = data;
                result.Add(PrevData);
                continue;
            }
            // A positive result means data outranks the current best. For example, a best of 5
            // kills against data with 7 returns 7-5=2, so the earlier tied rows are dropped. A
            // zero result is a full tie, and data is added alongside them.
            int score = CompareData(PrevData, data);

            if (score < 0)
                continue;
            if (score > 0)
            {
                result.Clear();
            }
            PrevData = data;
            result.Add(PrevData);
        }
        // Flags are only set to true here, so rows that are not MVP keep whatever ismvp value they
        // already had.
        for (int i = 0; i < result.Count; i++)
        {
            result[i].ismvp = true;
        }
    }
}
