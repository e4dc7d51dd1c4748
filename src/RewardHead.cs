/*
 * Fills the result header with the player's score from the last fight detail and the name of the
 * room's game mode. The labels are left untouched when no fight detail is available.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using com.syvanex.data;
using com.syvanex.fight;

public class RewardHead : MonoBehaviour
{
    public UILabel level;
    public UILabel score;
    public UILabel gameMode;

    public IEnumerator Render()
    {
        ScSelfFightDetail info = CurrentRoom.selfFightDetail;
        if (info == null) yield break;

        score.text = info.score.ToString(CultureInfo.InvariantCulture);
        gameMode.text = CsGameRuleMgr.instance.getMode(CurrentRoom.instance.gamemode).name;
    }
}
