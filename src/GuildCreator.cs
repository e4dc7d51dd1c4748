/*
 * Runs a dialog that either creates a guild or changes the flag and icon of the existing one,
 * depending on the static type field. Awake finds the cost labels and wires the four arrow
 * buttons. Start, and any later re-enable, call render, which fills texts, prices and starting
 * indices for the current mode. The arrows step the 1-based flag and icon indices and reload the
 * preview textures. onCreate and onGemCreate check funds and call SocietyManager, and a later
 * society-change event closes the dialog and opens the clan window.
 */
using com.syvanex.data;
using System.Collections;
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;

public class GuildCreator : Dialog
{
    public enum Type
    {
        Create,
        Modify,
    }

    public UIInput guildName;
    public UILabel guildNameLabel;
    public UITexture flag;
    public UILabel flagName;
    public UIButton flagPrev;
    public UIButton flagNext;
    public UITexture icon;
    public UILabel iconName;
    public UIButton iconPrev;
    public UIButton iconNext;
    UILabel goldLabel;
    UILabel gemLabel;
    public UILabel title;
    public UILabel tip;
    public UILabel goldBtn;
    public UILabel gemBtn;
    bool started;


    /// <summary>
    /// Gold price for the current mode comes from price entry 12 when creating and 13 when
    /// modifying, the same entries render displays.
    /// </summary>
    private int GoldCost
    {
        get
        {
            return GameData.instance.getPrice(type == Type.Create ? 12 : 13).gold;
        }
    }

    /// <summary>
    /// Reads the same price entry as GoldCost but takes its gem field.
    /// </summary>
    private int GemCost
    {
        get
        {
            return GameData.instance.getPrice(type == Type.Create ? 12 : 13).gem;
        }
    }

    private static string Flag
    {
        get
        {
            return TextPool.GetConcept(67);
        }
    }

    private static string Totem
    {
        get
        {
            return TextPool.GetConcept(68);
        }
    }

    private static string Title_Create
    {
        get
        {
            return TextPool.GetConcept(69);
        }
    }

    private static string Title_Modify
    {
        get
        {
            return TextPool.GetConcept(70);
        }
    }

    private static string Tip_Create
    {
        get
        {
            return TextPool.Get(550);
        }
    }

    private static string Tip_Modify
    {
        get
        {
            return TextPool.Get(551);
        }
    }

    private static string Gold_Create
    {
        get
        {
            return TextPool.GetConcept(71);
        }
    }

    private static string Gold_Modify
    {
        get
        {
            return TextPool.GetConcept(72);
        }
    }

    private static string Gem_Create
    {
        get
        {
            return TextPool.GetConcept(73);
        }
    }

    private static string Gem_Modify
    {
        get
        {
            return TextPool.GetConcept(74);
        }
    }

    /// <summary>
    /// This field is shared by every instance. render, OnEnable and both pay methods read it
    /// afresh, so it sets the mode each time the dialog is shown.
    /// </summary>
    [HideInInspector]
    public static Type type;

    /// <summary>
    /// Flag and icon choices are 1-based. render resets them to 1 when creating and loads the
    /// guild's current ones when modifying.
    /// </summary>
    int flagIndex = 1;
    int iconIndex = 1;

    public override void Awake()
    {
        base.Awake();
        // Both labels sit under fixed child paths. render later overwrites the texts set here with
        // the same prices.
        goldLabel = transform.Find("Gold/Label").GetComponent<UILabel>();
        gemLabel = transform.Find("Gem/Label").GetComponent<UILabel>();
        goldLabel.text = GoldCost.ToString();
        gemLabel.text = GemCost.ToString();
        UIEventListener.Get(flagPrev.gameObject).onClick += OnFlagPrev;
        UIEventListener.Get(flagNext.gameObject).onClick += OnFlagNext;
        UIEventListener.Get(iconPrev.gameObject).onClick += OnIconPrev;
        UIEventListener.Get(iconNext.gameObject).onClick += OnIconNext;
    }

    /// <summary>
    /// The first OnEnable runs before Start and skips render because started is still false. Start
    /// therefore renders once, and later re-enables render from OnEnable.
    /// </summary>
    public void Start()
    {
        started = true;

        render();
    }

    public void render()
    {
        switch (type)
        {
            case Type.Create:
                title.text = Title_Create;
                tip.text = Tip_Create;
                goldBtn.text = Gold_Create;
                gemBtn.text = Gem_Create;
                var price = GameData.instance.getPrice(12);
                gemLabel.text = price.gem.ToString();
                goldLabel.text = price.gold.ToString();
                goldLabel.lineWidth = 100;
                goldLabel.transform.localScale = new Vector3(22, 22, 1);
                guildNameLabel.gameObject.SetActive(true);
                guildName.gameObject.SetActive(true);
                // A fresh create starts with an empty, clickable name field drawn in black.
                guildName.text = string.Empty;
                guildName.collider.enabled = true;
                guildName.label.color = Color.black;
                guildName.activeColor = Color.black;
                flagIndex = 1;
                iconIndex = 1;
                break;
            case Type.Modify:
                title.text = Title_Modify;
                tip.text = Tip_Modify;
                goldBtn.text = Gold_Modify;
                gemBtn.text = Gem_Modify;
                price = GameData.instance.getPrice(13);
                gemLabel.text = price.gem.ToString();
                goldLabel.text = price.gold.ToString();
                // The name field is hidden but still holds the guild's current name, so the name
                // check in onGemCreate passes when modifying.
                guildName.text = SocietyManager.SocietyInfo.name;
                guildName.gameObject.SetActive(false);
                guildNameLabel.gameObject.SetActive(false);
                flagIndex = SocietyManager.SocietyInfo.flag;
                iconIndex = SocietyManager.SocietyInfo.icon;
                break;
        }
        // Both previews are refreshed for whichever indices the branch above chose.
        RenderIcon();
        RenderFlag();
    }

    public override void OnEnable()
    {
        base.OnEnable();
        // OnDisable removes this handler again, so only a visible dialog reacts to society
        // changes.
        SocietyManager.onSocietyChanged += onCreateResponse;

        // Prices the player cannot afford turn red. They are checked on every enable because money
        // and gems can change between showings.
        goldLabel.color = UserManager.GetMoney() >= GoldCost ? Color.white : Color.red;
        gemLabel.color = UserManager.GetGem() >= GemCost ? Color.white : Color.red;


        if (started)
        {
            render();
        }

        var platform = ThirdPartyDelegate.Instance.PlatForm;
        if (platform.Equals("$huwe"))
        {
            ((AndroidDelegate)ThirdPartyDelegate.Instance).OnLeaveMainUI();
        }
    }

    /// <summary>
    /// Any society change while the dialog is open closes it and forces the clan window open on its
    /// detail panel.
    /// </summary>
    private void onCreateResponse()
    {
        DialogMgr.Hide(this);

        ClanWindow.panelType = ClanWindow.PanelType.Detail;
        WindowMgr.LoadWindowForce("NewClanWindow");
    }

    /// <summary>
    /// Pays with gold. The trailing 0 passed to SocietyManager goes with the gold check, while
    /// onGemCreate passes 1 after checking gems. Modify hides the dialog at once, whereas Create
    /// waits for onSocietyChanged.
    /// </summary>
    public void onCreate()
    {
        if (string.IsNullOrEmpty(guildName.text))
        {
            Callboard.Show(guildName.defaultText);
            return;
        }

        if (UserManager.GetMoney() < GoldCost)
        {
            Callboard.Show(31);
            return;
        }

        if (type == Type.Create)
        {
            SocietyManager.Create(guildName.text, iconIndex, flagIndex, 0);
        }
        else if (type == Type.Modify)
        {
            SocietyManager.ChangeIcon(iconIndex, flagIndex, 0);
            DialogMgr.Hide(this);
        }
    }

    public void onGemCreate()
    {
        // Besides empty text, the placeholder text also counts as no name, and the placeholder
        // itself is shown as the message.
        if (string.IsNullOrEmpty(guildName.text) || guildName.text.Equals(guildName.defaultText))
        {
            Callboard.Show(guildName.defaultText);
            return;
        }

        if (UserManager.GetGem() < GemCost)
        {
            Callboard.Show(30);
            return;
        }

        if (type == Type.Create)
        {
            SocietyManager.Create(guildName.text, iconIndex, flagIndex, 1);
        }
        else if (type == Type.Modify)
        {
            SocietyManager.ChangeIcon(iconIndex, flagIndex, 1);
            DialogMgr.Hide(this);
        }
    }

    public override void OnDisable()
    {
        base.OnDisable();
        // Clears the previews so a later showing does not display old textures before the new ones
        // load.
        icon.mainTexture = null;
        flag.mainTexture = null;
        SocietyManager.onSocietyChanged -= onCreateResponse;

        var platform = ThirdPartyDelegate.Instance.PlatForm;
        if (platform.Equals("$huwe"))
        {
            ((AndroidDelegate)ThirdPartyDelegate.Instance).OnStartMainUI();
        }
    }

    /// <summary>
    /// Steps back through the flags and wraps from 1 to the last: with 8 flags, 1 goes to 8.
    /// </summary>
    void OnFlagPrev(GameObject go)
    {
        flagIndex--;
        if (flagIndex < 1)
        {
            flagIndex = CsGuildMgr.instance.mFalgs.Count;
        }
        RenderFlag();
    }

    /// <summary>
    /// Steps forward and wraps past the last back to 1: with 8 flags, 8 goes to 1.
    /// </summary>
    void OnFlagNext(GameObject go)
    {
        flagIndex++;
        if (flagIndex > CsGuildMgr.instance.mFalgs.Count)
        {
            flagIndex = 1;
        }
        RenderFlag();
    }

    /// <summary>
    /// Icons wrap the same way as flags, using the icon count.
    /// </summary>
    void OnIconPrev(GameObject go)
    {
        iconIndex--;
        if (iconIndex < 1)
        {
            iconIndex = CsGuildMgr.instance.mIcons.Count;
        }
        RenderIcon();
    }

    void OnIconNext(GameObject go)
    {
        iconIndex++;
        if (iconIndex > CsGuildMgr.instance.mIcons.Count)
        {
            iconIndex = 1;
        }
        RenderIcon();
    }

    private void RenderIcon()
    {
        // The label is the concept text followed by the number, for example the totem word plus 3
        // for the third icon.
        iconName.text = string.Format("{0}{1}", Totem, iconIndex);
        StartCoroutine(RenderTask(icon, CsGuildMgr.instance.GetIconPath(iconIndex)));
    }

    private void RenderFlag()
    {
        flagName.text = string.Format("{0}{1}", Flag, flagIndex);
        StartCoroutine(RenderTask(flag, CsGuildMgr.instance.GetFlagPath(flagIndex)));
    }
	/// <summary>
	/// Waits for the window's loader to finish loading the path, then takes the loaded texture from
	/// AssetLoader by that same path.
	/// </summary>
	private IEnumerator RenderTask(UITexture tex, string path)
	{
		yield return WindowMgr.current.loader.Load(path);
		tex.mainTexture = AssetLoader.getResource<Texture2D>(path);
	}
}
