/*
 * Fills the KillLine rows of one side from DataPool.GetPlayerDatas(side). Row i shows player i,
 * and rows past the end of the list show only a background. For each filled row it picks a text
 * colour by game mode, then starts that row's Render coroutine on this component. EnableVote
 * passes the vote button on to visible rows, and OnDisable hides every row.
 */
using client;
using client.data;
using UnityEngine;

public class SideRecord : MonoBehaviour
{
    public int side;
    private KillLine[] mKillLines;

    public void Awake()
    {
        // Inactive rows are included because OnDisable hides them and they must still be found.
        // Render repeats this lookup if it runs before Awake.
        mKillLines = gameObject.GetComponentsInChildren<KillLine>(true);
    }

    public void Render(AssetLoader loader)
    {
        if (mKillLines == null)
        {
            mKillLines = gameObject.GetComponentsInChildren<KillLine>(true);
        }
        var biochem = DataPool.IsBiochemMode;
        var bothside = DataPool.IsBothSides;
        var playerDatas = DataPool.GetPlayerDatas(side);
        for (var i = 0; i < mKillLines.Length; ++i)
        {
            var line = mKillLines[i];
            // An index past the list gives null and falls into the empty-slot branch. For example,
            // with 5 rows and 3 players, rows 3 and 4 get RenderBG.
            var data = i >= playerDatas.Count ? null : playerDatas[i];
            if (data != null)
            {
                line.SetDataSource(data);
                if (biochem)
                {
                    // In biochem mode, zombies get the Zombie colour and others get Human. A hero
                    // overrides both.
                    var color = !DataPool.IsZombie(data.roleid) ? Colors.Human : Colors.Zombie;
                    if (DataPool.IsHero(data.roleid))
                    {
                        color = Colors.Hero;
                    }
                    line.score.color = line.playerName.color = line.states.color = color;
                }
                else if (bothside)
                {
                    // In two-sided modes, the local hero's colour wins, dead players are grey, and
                    // the rest take their side colour.
                    if (data.roleid == DataPool.HeroID)
                    {
                        line.score.color = line.playerName.color = line.states.color = Colors.Hero;
                    }
                    else if (!data.Alive)
                    {
                        line.score.color = line.playerName.color = line.states.color = Color.grey;
                    }
                    else
                    {
                        var sideColor = Colors.GetSideColor(side);
                        line.score.color = line.playerName.color = line.states.color = sideColor;
                    }
                }
                else
                {
                    // In single-side modes, only the local hero stands out. Everyone else uses the
                    // Alliance colour.
                    var color = data.roleid == DataPool.HeroID ? Colors.Hero : Colors.Alliance;
                    line.score.color = line.playerName.color = line.states.color = color;
                }
                line.gameObject.Show();
                // The coroutine runs on this SideRecord, not on the row, so it stops if this
                // object is deactivated.
                StartCoroutine(line.Render(loader));
            }
            else
            {
                line.gameObject.Show();
                // Empty slots get the side-4 background in single-side modes and the column's own
                // side otherwise. In biochem mode, GetBG(int) turns either into the death
                // background.
                line.RenderBG(!bothside ? 4 : side);
            }
        }
    }

    public void EnableVote()
    {
        // A column with zero or one row never shows vote buttons.
        if (mKillLines == null || mKillLines.Length <= 1)
        {
            return;
        }
        for (var i = 0; i < mKillLines.Length; ++i)
        {
            var line = mKillLines[i];
            // Only visible rows are asked, and KillLine.EnableVote still skips rows that are empty
            // or belong to the owner.
            if (line.gameObject.activeInHierarchy)
            {
                line.EnableVote();
            }
        }
    }

    /// <summary>
    /// Hiding a row triggers its own OnDisable, which clears it. Render shows the rows again.
    /// </summary>
    public void OnDisable()
    {
        foreach (var line in mKillLines)
        {
            if (line != null&&line.gameObject.activeSelf)
            {
                line.gameObject.SetActive(false);
            }
        }
    }
}
