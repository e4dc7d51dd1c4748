/*
 * On enable, shows the per-win honor and the daily reward count for the active week card, checking
 * card A before card B. With neither card it falls back to 20 honor, 5 rewards and a gray icon for
 * card id -1.
 */
using UnityEngine;
using System.Globalization;

public class HonorLimitWeek : MonoBehaviour
{
    public UISprite icon;

    public UILabel honorLimit;
    public UILabel numReward;

    public void OnEnable()
    {
        int cardid = -1;
        int honor = 20;
        int num = 5;

        if (ActivityManager.leftWeekCardATime() > 0)
        {
            cardid = 2;
            num = LimitData.NumInWeekCardA;
            honor = GameData.instance.GetCard(cardid).winAddHonor;
        }
        else if (ActivityManager.leftWeekCardBTime() > 0)
        {
            cardid = 3;
            num = LimitData.NumInWeekCardB;
            honor = GameData.instance.GetCard(cardid).winAddHonor;
        }

		honorLimit.text = honor.ToString (CultureInfo.InvariantCulture);
        // Today's count is clamped to the allowance, so 7 used against a num of 5 shows 5 of 5.
        numReward.text = TextPool.Get(401, Mathf.Clamp(LimitData.numOneDay, 0, num), num);
        icon.spriteName = ActivityManager.GetCardIcon(cardid);
        icon.color = cardid == -1? Color.gray : Color.white;
    }
}
