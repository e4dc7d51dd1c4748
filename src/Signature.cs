/*
 * Shows a player's name, rank icon and head icon. The setters store values that Render applies, so
 * they must be set before it runs. Render loads the rank icon and then the head icon through the
 * current window's loader, waiting on each before reading it from AssetLoader. While enabled it
 * rerenders when the user's icon or name changes, and on disable it drops both textures.
 */
using UnityEngine;

using System.Collections;
using System.Collections.Generic;

using com.syvanex.data;

public class Signature : MonoBehaviour {

    public UILabel playerName;

    public UITexture head;
    public UITexture rank;

    private Dictionary<int, int> mMedals;

    private int mRankValue;

    private int mLogoID;

    private string mPlayerName;

    public Dictionary<int, int> medals {
        set { mMedals = value; }
    }

    public int rankValue {
        set { mRankValue = value;}
    }


    public IEnumerator Render() {
        playerName.text = mPlayerName;

        string resPath = string.Empty;

        resPath = CsRankMgr.instance.getRankIconPath(mRankValue);
        AssetLoader loader = WindowMgr.current.loader;
        // The rank icon finishes loading before the head icon starts, so the two appear in turn.
        yield return loader.Load(resPath, true);
        Texture2D tmp = AssetLoader.getResource<Texture2D>(resPath);
        rank.mainTexture = tmp;

        resPath = CsUserLogoMgr.instance.GetIconPath(mLogoID);
        yield return loader.Load(resPath, true);
        tmp = AssetLoader.getResource<Texture2D>(resPath);
        head.mainTexture = tmp;
    }

    private void SwitchUserIcon(int iconId) {
        // Rerenders with the new icon id; the name and rank stay as last set.
        mLogoID = iconId;
        StartCoroutine(Render());
    }

    private void Refresh() {
        StartCoroutine(Render());
    }

    public string playerNameTxt {
        set {
            mPlayerName = value;
        }
    }

    public int logoId {
        set {
            mLogoID = value;
        }
    }

    public void OnEnable() {
        UserManager.userIconChanged += SwitchUserIcon;
        UserManager.UserNameChanged += Refresh;
    }

    public void OnDisable() {
        UserManager.userIconChanged -= SwitchUserIcon;
        UserManager.UserNameChanged -= Refresh;

        // Dropping the textures on disable is undone by the next Render, which loads them again.
        head.mainTexture = null;
        rank.mainTexture = null;
    }
}
