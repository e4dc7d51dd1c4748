/*
 * Rank ids at or below the user's rank are finished; exactly one above is open.
 */
using UnityEngine;

public static class RankUtil
{
    public static bool isOpen(int rankId)
    {
        return rankId == UserManager.userInfo.pro.rank + 1;
    }

    public static bool isFinish(int rankId)
    {
        return rankId <= UserManager.userInfo.pro.rank;
    }
}
