/*
 * Draws one player row of the scoreboard. The caller sets a PlayerData with SetDataSource and runs
 * Render as a coroutine. Render picks the background and role icon, fills the kill/death, score
 * and name text, then loads the head and rank textures in turn through the given AssetLoader.
 * RenderBG and OnDisable wipe the row through Clear. EnableVote swaps the score for a vote button,
 * and clicking it stores the row's roleid in VoteReasonDlg.Roleid before loading the VoteReason
 * dialog.
 */
using System.Collections;
using System.Globalization;
using client;
using client.data;
using UnityEngine;

public class KillLine : MonoBehaviour
{
    public UITexture head;
    public UILabel playerName;
    public UITexture rank;
    public UILabel score;
    public UILabel states;
    public GameObject vote;
    public UISprite infection;
    public UISprite bg;
    public UISprite dead;
    private PlayerData playerData;
    private bool voteEnable;

    /// <summary>
    /// Checks run in a fixed order. A missing or dead player gets the death background, biochem
    /// mode splits zombies from humans, modes that are not two-sided use green, and only then does
    /// the side decide. Example: a live player in a two-sided, non-biochem mode with side 2 goes to
    /// GetBG(2), which returns "BG_ScoreList_Red".
    /// </summary>
    private static string GetBG(PlayerData data)
    {
        if (data == null || !data.Alive)
        {
            return "BG_ScoreList_Death";
        }
        if (DataPool.IsBiochemMode)
        {
            return !data.IsZombie ? "BG_ScoreList_Yellow" : "BG_ScoreList_Zombie";
        }
        if (!DataPool.IsBothSides)
        {
            return "BG_ScoreList_Green";
        }
        return GetBG(data.side);
    }

    /// <summary>
    /// Sides 1, 2 and 4 each have their own background, and any other side gets the death one. In
    /// biochem mode every side gets the death background. The overload above returns before calling
    /// this in biochem mode, so that branch is reached only through RenderBG.
    /// </summary>
    private static string GetBG(int side)
    {
        if (DataPool.IsBiochemMode)
        {
            return "BG_ScoreList_Death";
        }
        switch (side)
        {
            case 1:
                return "BG_ScoreList_Blue";
            case 2:
                return "BG_ScoreList_Red";
            case 4:
                return "BG_ScoreList_Yellow";
            default:
                return "BG_ScoreList_Death";
        }
    }

    /// <summary>
    /// The vote button starts hidden and voteEnable false, so only EnableVote can show it.
    /// </summary>
    public void Awake()
    {
        UIEventListener.Get(vote).onClick += OnVote;
        vote.SetActive(false);
        voteEnable = false;
        infection.gameObject.SetActive(false);
    }

    public void SetDataSource(PlayerData dataSource)
    {
        playerData = dataSource;
    }

    /// <summary>
    /// SetDataSource must come first, because playerData is read right away. The rank texture is
    /// requested only after the head texture has loaded and been assigned.
    /// </summary>
    public IEnumerator Render(AssetLoader loader)
    {
        string path;
        var isAlive = playerData.Alive;
        bg.spriteName = GetBG(playerData);
        dead.gameObject.Show(!isAlive);
        infection.gameObject.SetActive(false);
        // Only live players get a role icon. Zombies show Icon_Infection, or Icon_Mother2 when
        // IsMatrix is set, and hunters show Icon_Hero2. The zombie check comes first.
        if (isAlive)
        {
            if (playerData.IsZombie)
            {
                infection.gameObject.SetActive(true);
                infection.spriteName = !playerData.IsMatrix ? "Icon_Infection" : "Icon_Mother2";
            }
            else if (playerData.IsHunter)
            {
                infection.gameObject.SetActive(true);
                infection.spriteName = "Icon_Hero2";
            }
        }
        // For example, killnum 7 and deathtimes 3 give "7/3". The invariant culture keeps the
        // digits free of local formatting.
        states.text = playerData.killnum.ToString(CultureInfo.InvariantCulture) + "/" +
                      playerData.deathtimes.ToString(CultureInfo.InvariantCulture);
        score.text = playerData.score.ToString(CultureInfo.InvariantCulture);
        // Score and vote button share the slot, and voteEnable decides which one is shown.
        score.gameObject.SetActive(!voteEnable);
        playerName.text = playerData.name;
        path = CsUserLogoMgr.instance.GetIconPath(playerData.head);
        yield return loader.Load(path);
        head.mainTexture = AssetLoader.getResource<Texture2D>(path);
        head.gameObject.Show();
        path = CsRankMgr.instance.getRankIconPath(playerData.rank);
        yield return loader.Load(path);
        rank.mainTexture = AssetLoader.getResource<Texture2D>(path);
        rank.gameObject.Show();
    }

    /// <summary>
    /// Used for empty slots. Clear drops the data and the text first, so only the background is
    /// left.
    /// </summary>
    public void RenderBG(int side)
    {
        Clear();
        if (bg != null)
        {
            bg.spriteName = GetBG(side);
        }
    }

    /// <summary>
    /// voteEnable is reset before Clear, so Clear hides the vote button and shows the score slot
    /// again.
    /// </summary>
    public void OnDisable()
    {
        voteEnable = false;
        infection.gameObject.SetActive(false);
        Clear();
    }

    /// <summary>
    /// Rows with no player get no vote button. So do rows whose roleid UserManager.isOwner accepts.
    /// </summary>
    public void EnableVote()
    {
        if (playerData == null || UserManager.isOwner(playerData.roleid))
        {
            return;
        }
        voteEnable = true;
        if (vote != null)
        {
            vote.SetActive(voteEnable);
        }
        if (score != null)
        {
            score.gameObject.SetActive(!voteEnable);
        }
    }

    /// <summary>
    /// Setting playerData to null here also makes OnVote do nothing until new data is set.
    /// </summary>
    private void Clear()
    {
        states.text = string.Empty;
        score.text = string.Empty;
        score.gameObject.Show(!voteEnable);
        playerName.text = string.Empty;
        head.mainTexture = null;
        head.gameObject.Hide();
        rank.mainTexture = null;
        rank.gameObject.Hide();
        dead.gameObject.Hide();
        playerData = null;
        vote.SetActive(voteEnable);
    }

    /// <summary>
    /// The target goes through the static VoteReasonDlg.Roleid before the dialog loads. The dialog
    /// resets it to -1 when it is disabled.
    /// </summary>
    private void OnVote(GameObject go)
    {
        if (playerData != null)
        {
            VoteReasonDlg.Roleid = playerData.roleid;
            DialogMgr.Load("VoteReason");
        }
    }
}
