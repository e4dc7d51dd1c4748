/*
 * Builds the scoreboard data from the current room's fight result and hands it to the record list.
 * Each result row whose player info is found becomes one online record. The records are sorted by
 * the shared comparer, which then marks the MVP. The built list is cached in results, so later
 * renders reuse it until Clear empties it.
 */
using System.Collections;
using UnityEngine;
using com.syvanex.fight;
using System.Collections.Generic;

public class BattleRecordPanel : MonoBehaviour
{
    public BattleRecordListMgr list;
    public GameObject shareGo;
    readonly List<BattleRecordItemData> results = new List<BattleRecordItemData>();

    public void Awake()
    {
        UIEventListener.Get(shareGo).onClick += onShare;
    }

    private void onShare(GameObject go)
    {
        ThirdPartyDelegate.Instance.ShareScreen("battleRecord");
    }

    public void Clear()
    {
        results.Clear();
    }

    public IEnumerator Render(AssetLoader tmploader = null)
    {
        var result = CurrentRoom.fightResult;

        // A missing or empty result table ends the render without touching the list.
        if (result == null || result.resulttable == null || result.resulttable.Count <= 0)
        {
            yield break;
        }

        // Records are built only on the first render after construction or Clear, so sorting and
        // MVP marking happen once per result.
        if (results.Count == 0)
        {
            foreach (var line in result.resulttable)
            {
                var player = CurrentRoom.instance.getUserInfo(line.Key);

                // Rows whose player the room cannot resolve are skipped and never appear in the
                // list.
                if (player != null)
                {
                    var data = new BattleRecordItemData()
                    {
                        mode = CurrentRoom.instance.gamemode,
                        roleid = line.Key,
                        deaths = line.Value.diecount,
                        kills = line.Value.killcount,
                        score = line.Value.starscore,
                        side = line.Value.side,
                        star = line.Value.equipbeststar,
                        playerName = player.playerInfo.prop.name,
                        head = player.playerInfo.prop.iconid,
                        rank = player.playerInfo.prop.rank,
                        online = true,
                        loader = tmploader
                    };

                    results.Add(data);
                }
            }

            results.Sort(BattleRecordItemComparer.instance);
            BattleRecordItemComparer.instance.JudgeMVP(results);
        }

        list.SetDataSouce(results);
        yield return StartCoroutine(list.RenderTask());
    }
}
