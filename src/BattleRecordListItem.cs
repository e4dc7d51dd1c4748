/*
 * Renders one player's row in the post-battle scoreboard. Labels come from the bound item data.
 * Colors and background depend on game mode, side and whether the row is the local player's. Rank
 * and avatar textures load asynchronously, and only then do the MVP badge and performance mark
 * animate in. Awake caches the bg sprite and the authored scales of the mark and MVP sprites, and
 * wires the add-friend and report buttons, whose handlers do nothing on the local player's own
 * row. OnDisable drops both textures, so every later render loads them again.
 */
using System.Collections;
using System.Globalization;
using com.syvanex.fight;
using UnityEngine;
public class BattleRecordListItem : BaseListItem<BattleRecordItemData>
{
    UISprite bg;
    public UITexture head;
    public UILabel deaths;
    public UILabel kills;
    public UILabel playerName;
    public UITexture rank;
    public UILabel score;
    public UILabel star;
    public UIButton add;
    public UIButton report;

    public UISprite mark;
    /// <summary>
    /// Captured once in Awake, before any tween runs, so each render's tween lands the mark back on
    /// its scene-authored size.
    /// </summary>
    private Vector3 markScale;
    private UISprite mvp;
    private Vector3 mvpScale;

    /// <summary>
    /// Biochemistry modes use the zombie background whatever the side, and mode 4 uses green.
    /// Otherwise side 1 is blue, while side 2 and any other side value get red.
    /// </summary>
    private static string SideBG(int mode, int roleid, int side)
    {
        if (Judger.IsBiochemistry(mode))
        {
            return "BG_ScoreList_Zombie";
        }

        if (mode == 4)
        {
            return "BG_ScoreList_Green";
        }
        else
        {
            if (side == 1)
            {
                return "BG_ScoreList_Blue";
            }
            else if (side == 2)
            {
                return "BG_ScoreList_Red";
            }

            return "BG_ScoreList_Red";
        }
    }

    /// <summary>
    /// Biochemistry modes use the zombie color for every row. Other modes take the color for the
    /// side.
    /// </summary>
    private static Color SideColor(int mode, int side)
    {
        if (Judger.IsBiochemistry(mode))
        {
            return Colors.Zombie;
        }

        return Colors.GetSideColor(side);
    }

    public void OnDisable()
    {
        head.mainTexture = null;
        rank.mainTexture = null;
    }

    public override void Awake()
    {
        bg = transform.FindChild("bg").GetComponent<UISprite>();

        if (mark != null)
        {
            markScale = mark.transform.localScale;
        }

        var mvpTrans = transform.FindChild("MVP");

        if (mvpTrans != null)
        {
            mvp = mvpTrans.GetComponent<UISprite>();
        }

        if (mvp != null)
        {
            mvpScale = mvp.transform.localScale;
        }

        if (add != null)
        {
            UIEventListener.Get(add.gameObject).onClick += this.OnAdd;
        }

        if (report != null)
        {
            UIEventListener.Get(report.gameObject).onClick += this.OnReport;
        }
    }

    private void OnAdd(GameObject go)
    {
        if (!UserManager.isOwner(data.roleid))
        {
            FriendManager.Request(data.roleid);
        }
    }

    private void OnReport(GameObject go)
    {
        if (!UserManager.isOwner(data.roleid))
        {
            // The report details are filled in only when the loaded modal is an InputModal;
            // otherwise the click has no visible effect.
            var input = ModalMgr.Load("Input") as InputModal;

            if (input != null)
            {
                input.SetCriminal(data.roleid, data.playerName);
            }
        }
    }

    protected override IEnumerator RenderTask()
    {
        if (bg != null)
        {
            bg.spriteName = SideBG(this.data.mode, this.data.roleid, this.data.side);
        }

        deaths.text = data.deaths.ToString(CultureInfo.InvariantCulture);
        kills.text = data.kills.ToString(CultureInfo.InvariantCulture);
        playerName.text = data.playerName;

        if (star != null)
        {
            star.text = data.star.ToString(CultureInfo.InvariantCulture);
        }

        if (score != null)
        {
            score.text = data.score.ToString(CultureInfo.InvariantCulture);
        }

        SetColor();

        // Both branches set the buttons explicitly, so an item that was disabled while showing the
        // local player becomes clickable again when rendered with another player's data.
        if (UserManager.isOwner(data.roleid))
        {
            if (add != null)
            {
                add.isEnabled = false;
            }

            if (report != null)
            {
                report.isEnabled = false;
            }
        }
        else
        {
            if (add != null)
            {
                add.isEnabled = true;
            }

            if (report != null)
            {
                report.isEnabled = true;
            }
        }

        // A loader carried in the data wins; when it is null, the current window's loader is used.
        var loader = data.loader ?? WindowMgr.current.loader;
        string rankPath = CsRankMgr.instance.getRankIconPath(data.rank);

        // Rank and head load one after the other, and each texture is read from AssetLoader only
        // after its own load has been yielded on.
        yield return loader.Load(rankPath);

        rank.mainTexture = AssetLoader.getResource<Texture2D>(rankPath);

        string headPath = CsUserLogoMgr.instance.GetIconPath(data.head);
        yield return loader.Load(headPath);

        head.mainTexture = AssetLoader.getResource<Texture2D>(headPath);

        if (mvp != null)
        {
            mvp.gameObject.SetActive(data.ismvp);
            // The tween shrinks the badge from three times its base scale down to the base scale;
            // it runs whether or not the badge was just activated.
            TweenScale.Begin(mvp.gameObject, 0.5f, mvpScale * 3f, mvpScale);
        }

        if (mark != null)
        {
            if (Judger.IsBiochemistry(this.data.mode))
            {
                mark.gameObject.SetActive(false);
            }
            else
            {
                var grade = Grade(this.data.kills, this.data.deaths);

                if (grade > 0)
                {
                    mark.gameObject.SetActive(true);
                    mark.spriteName = Mark(grade);
                    TweenScale.Begin(mark.gameObject, 0.5f, markScale * 3f, markScale);
                }
                else
                {
                    mark.gameObject.SetActive(false);
                }
            }
        }
    }

    private void SetColor()
    {
        // Online records decide ownership through UserManager. Offline records count as the
        // player's own only when roleid equals 10000.
        var me = data.online ? UserManager.isOwner(data.roleid) : 10000 == data.roleid;
        var color = me ? Colors.Hero : SideColor(data.mode, data.side);
        playerName.color = color;

        if (star != null)
        {
            star.color = color;
        }

        if (score != null)
        {
            score.color = color;
        }

        kills.color = color;
        deaths.color = color;
    }

    private static string Mark(int grade)
    {
        return string.Format("Icon_BotReward{0}", grade);
    }

    /// <summary>
    /// Tiers are checked from best to worst, and the death allowance is a tenth of kills truncated.
    /// For example, 35 kills and 0 deaths gives 4. 30 kills and 3 deaths gives 3, because
    /// (int)(30*0.1f) is 3. 20 kills and 0 deaths gives 2. 25 kills and 2 deaths gives 1, because
    /// (int)(2.5) is 2. Fewer than 20 kills always gives 0. The result feeds Mark, so grade 3
    /// becomes "Icon_BotReward3".
    /// </summary>
    private static int Grade(int kills, int deads)
    {
        if (kills >= 30 && deads <= 0)
        {
            return 4;
        }

        if (kills >= 30 && deads <= (int)(kills * 0.1f))
        {
            return 3;
        }

        if (kills >= 20 && deads <= 0)
        {
            return 2;
        }

        if (kills >= 20 && deads <= (int)(kills * 0.1f))
        {
            return 1;
        }

        return 0;
    }
}
