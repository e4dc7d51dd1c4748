/*
 * Shows a match result: the list of day winners and, when the prize item id resolves, the prize's
 * name, level tag and icon. Awake wires the buttons and fills the fixed texts, and OnEnable starts
 * Render with the prize id and time read from FightManager. OnDisable clears the name, icon and
 * level tag, so the next showing starts blank. Both close buttons hide the dialog, and the check
 * button hides it and then opens the friendship help.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using com.syvanex.user;

public class MatchResultDlg : Dialog
{
	public GameObject confirm;
    public GameObject close;
    public GameObject check;
	public DayChampionList champions;
	public UITexture Texture;
	public UILabel Name;
	public EquipLevel stars;
    public UISprite levelTag;
    public UILabel notematch;
    public UILabel notechampion;

    /// <summary>
    /// Stays null when the "Prize/Label" child is absent; only Awake sets it.
    /// </summary>
    UILabel prizeLabel;

	public override void Awake()
	{
		UIEventListener.Get(confirm).onClick += OnClose;
        UIEventListener.Get(close).onClick += OnClose;
        UIEventListener.Get(check).onClick += OnCheck;

        notematch.text = TextPool.Get(562);
        notechampion.text = TextPool.Get(563);

        Transform t=transform.FindChild("Prize/Label");
        if (t != null)
        {
            prizeLabel = t.GetComponent<UILabel>();
            prizeLabel.text = TextPool.Get(583);
        }
		
		// Passed by ref, so levelTag is whatever Judger.GetLevelTag leaves in it after searching
		// from the texture's parent.
		Judger.GetLevelTag(Texture.transform.parent, ref levelTag);
	}

    public override void OnEnable()
    {
        base.OnEnable();
        
        StartCoroutine(Render(FightManager.WinPrize, 
			FightManager.PrizeTime));
    }

    public override void OnDisable()
    {
        base.OnDisable();
        Name.text = string.Empty;
        Texture.mainTexture = null;
		Judger.SetLevelTag(levelTag, null);
    }

    void OnClose(GameObject go)
    {
        DialogMgr.Hide(this);
    }

    void OnCheck(GameObject go)
    {
        DialogMgr.Hide(this);
        HelpDialog.Help(HelpDialog.Type.Friendship);
    }

	IEnumerator Render(int itemid, int itemtime)
	{
        // Waits one frame before building the winners list.
        yield return 0;

        List<DayChampionData> list = new List<DayChampionData>();
        foreach (KeyValuePair<int, Property> kvp in FightManager.Winners)
        {
            DayChampionData data = new DayChampionData { roleid = kvp.Key, property = kvp.Value };
            list.Add(data);
        }

        champions.SetDataSouce(list);
        // The list renders in its own coroutine, so the prize lookup below does not wait for the
        // rows to finish.
        StartCoroutine(champions.RenderTask());

		com.syvanex.data.Item item = GameData.instance.getItem(itemid);
        // An unknown prize id still leaves the winners list shown; only the prize name, tag and
        // icon are skipped.
        if (item == null)
			yield break;

		Name.text = GameData.ItemName(item, itemtime, false);

		Judger.SetLevelTag(levelTag, item.levelTag);

        AssetLoader loader = WindowMgr.current.loader;

        string path = GameData.instance.GetIconPath(item);
        yield return loader.Load(path);
		Texture.mainTexture = AssetLoader.getResource<Texture2D>(path);
	}
}
