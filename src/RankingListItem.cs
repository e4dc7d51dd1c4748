/*
 * Renders one Ranking row synchronously: Render calls ForceRender directly and RenderTask yields
 * nothing. All text comes straight from the row, and the player's own row is tinted gold across
 * rank, name and score.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RankingListItem : BaseListItem<Ranking>
{
    public UILabel score;              //分数或勋章数
    public UILabel playerName;         //玩家名字
    public UILabel ranking;            //排名
    public UISprite rankIcon;         //第1.第2.第3排名图标
    
    /// <summary>
    /// Gold tint for the player's own row; every other row is white.
    /// </summary>
    private static readonly Color Mine = new Color(1.0f, 0.78431374f, 0.0f, 1.0f);

    public override void ForceRender()
    {
        score.text = data.score;
        playerName.text = data.name;
        ShowRankRankInfo(data.rank);

        UILabel label = score;
        Color c = data.isMe? Mine : Color.white;
        ranking.color = c;
        playerName.color = c;
        label.color = c;
    }

    protected sealed override IEnumerator RenderTask()
    {
        yield break;
    }

    private void ShowRankRankInfo(int rank)
    {
        // Rows with no name hide both rank displays.
        if (string.IsNullOrEmpty(data.name))
        {
            rankIcon.gameObject.SetActive(false);
            ranking.gameObject.SetActive(false);
            return;
        }

        // Ranks 1 to 3 get a medal sprite instead of a number. A rank of 0 or below also takes
        // this branch but matches no case, so the sprite keeps its previous name.
        if(rank <= 3)
        {
            rankIcon.gameObject.SetActive(true);
            ranking.gameObject.SetActive(false);
            switch(rank)
            {
                case 1:
                    rankIcon.spriteName = "Icon_Champion";
                    break;
                case 2:
                    rankIcon.spriteName = "Icon_Second_Place";
                    break;
                case 3:
                    rankIcon.spriteName = "Icon_Third_Place";
                    break;
            }
        }
        else
        {
            
            rankIcon.gameObject.SetActive(false);
            ranking.gameObject.SetActive(true);
            ranking.text = rank.ToString();
        }
    }
    public override Coroutine Render(MonoBehaviour coMgr)
    {
        ForceRender();
        return null;
    }
}
