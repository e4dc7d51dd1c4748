using System.Linq;
using UnityEngine;
using com.syvanex.data;
using static Scenes;

/// <summary>
/// The parts of the upgrade screens: the weapon list's carousel pages and their part slots, the
/// promote window's research and promotion unit, the slot machine's reels, stakes and panels, and
/// the talent dialogs' rows.
/// </summary>
public static partial class MainUIScene
{
    /// <summary>
    /// A weapon of the upgrade list: its name, lock mark, star and the bars of its progress.
    /// </summary>
    const string PartSlotPrefab = @"
PartSlot: BoxCollider, TweenScale, PartItemSolt(partsName=@partsName, transformProccess=@transformProccess, bigProccess=@bigProccess)
  partsName: UILabel
  Lock: UISprite
  transformProccess: UISlider(foreground=@transformProccess/foreground)
    foreground: UISprite
  bigProccess: UISlider(foreground=@bigProccess/foreground)
    foreground: UISprite
";

    /// <summary>
    /// A tier of three talents, each with its icon and its levels ("1/3").
    /// </summary>
    const string TalentLayerPrefab = @"
TalentLayer: TalentLayerItem(left=@LeftTalent, middle=@MiddleTalent, right=@RightTalent)
  LeftTalent: BoxCollider, TalentListItem
    Icon: UITexture
    PointsVal: UILabel
  MiddleTalent: BoxCollider, TalentListItem
    Icon: UITexture
    PointsVal: UILabel
  RightTalent: BoxCollider, TalentListItem
    Icon: UITexture
    PointsVal: UILabel
";

    /// <summary>
    /// A row of four research talents.
    /// </summary>
    const string ResearchRowPrefab = @"
ResearchRow: EquipTalentLayer(item1=@Research1, item2=@Research2, item3=@Research3, item4=@Research4)
  Research1: BoxCollider, EquipTalentItem
  Research2: BoxCollider, EquipTalentItem
  Research3: BoxCollider, EquipTalentItem
  Research4: BoxCollider, EquipTalentItem
";

    /// <summary>
    /// The slot machine's stakes, each a tap selecting it with its check mark: honor stakes of one
    /// and ten, gem stakes of one, ten and a hundred.
    /// </summary>
    static readonly string[] stakes = { "stakeHonor", "stakeHonor10", "stakeGem1", "stakeGem10", "stakeGem100" };

    static void FurnishUpgrade(Component screen)
    {
        switch (screen)
        {
            case UpgradeListWindow upgrades:
                var pages = Holder(Holder(upgrades.gameObject, "parts", typeof(PartsCarousel)), "pages", typeof(DynamicListCarousel));
                var carousel = pages.GetComponent<DynamicListCarousel>();
                carousel.items = new GameObject[2];
                GameObject slot = Prefab.Parse(PartSlotPrefab);
                for (int i = 0; i < carousel.items.Length; i++)
                {
                    carousel.items[i] = Child(pages, "Page" + i, true);
                    var page = carousel.items[i].AddComponent<PartsCarouselItem>();
                    page.itemSlots = new PartItemSolt[12];
                    for (int j = 0; j < page.itemSlots.Length; j++)
                        page.itemSlots[j] = NGUITools.AddChild(carousel.items[i], slot).GetComponent<PartItemSolt>();
                }
                // a mark for each page of twelve weapons
                Indicator(carousel, 3);
                break;
            case PromoteWindow2 promote:
                // the research and promotion unit the window shows; the other two stay hidden
                var unit = Part(promote, "promoteDivision", typeof(PromoteUnit)).GetComponent<PromoteUnit>();
                // the research level's tip, and the piece mark on a holder the bar shows or hides
                var progress = Part(unit, "progress", typeof(PromoteProgress));
                Holder(progress, "RPLevel", typeof(BoxCollider));
                progress.GetComponent<PromoteProgress>().piece = Child(Child(progress, "pieces", true), "piece", true);
                break;
            case SlotForm slots:
                FurnishSlots(slots);
                break;
            case MultiBetDialog bet:
                bet.choices = new[] { Scenes.Button(bet.gameObject, "ten", "10 spins") };
                break;
            case TalentDlg talents:
                List(talents, "talentList", typeof(TalentLayerMgr));
                talents.talentList.listItemPrefab = Prefab.Parse(TalentLayerPrefab);
                break;
            case ResearchTalentDlg research:
                var rows = Holder(Child(research.gameObject, "Talents", true), "Panel", typeof(EquipTalentMgr)).GetComponent<EquipTalentMgr>();
                rows.equipTalentLayer = Prefab.Parse(ResearchRowPrefab);
                Part(rows, "table", typeof(UITable));
                break;
        }
    }

    /// <summary>
    /// The three reels and the extra one, each holding a cell for every symbol of the slot machine
    /// table in reel order; the stakes on the rate panel; the start and extra panels.
    /// </summary>
    static void FurnishSlots(SlotForm form)
    {
        var symbols = Config.getCfgData<SlotMachineMgr>().SlotMachine.Select(s => s.id).ToArray();
        form.slots = new TumbleSlot[3];
        for (int i = 0; i <= form.slots.Length; i++)
        {
            var reel = Holder(form.gameObject, i < form.slots.Length ? "slot" + i : "slotAdd", typeof(TumbleSlot)).GetComponent<TumbleSlot>();
            reel.slots = new SlotCell[symbols.Length];
            for (int j = 0; j < symbols.Length; j++)
            {
                var cell = Child(reel.gameObject, "Cell" + j, true);
                Child(cell, "Icon", true).AddComponent<UISprite>();
                reel.slots[j] = cell.AddComponent<SlotCell>();
                reel.slots[j].cardid = symbols[j];
            }
            if (i < form.slots.Length)
                form.slots[i] = reel;
            else
                form.slotAdd = reel;
        }
        var rates = Part(form, "ratePanel");
        foreach (string stake in stakes)
        {
            var go = Holder(rates, stake, typeof(BoxCollider), typeof(SlotStake));
            Child(go, "Checked", false);
            typeof(SlotForm).GetField(stake).SetValue(form, go.GetComponent<SlotStake>());
        }
    }
}
