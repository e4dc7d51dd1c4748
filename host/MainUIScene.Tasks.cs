using UnityEngine;
using static Scenes;

/// <summary>
/// The parts of the prize window (daily tasks with the liveness chest, the online and daily login
/// rewards), of the reward and notice dialogs, of the gacha, the roulette, the exchange and the red
/// packet prompt, and the board bar under the header (running notices and red packets), as the
/// designer put them: each list with the item prefab it clones, each button a caption to click.
/// </summary>
public static partial class MainUIScene
{
    /// <summary>
    /// A daily task: its name, the rewards (up to the five kinds SetIconAmounts shows) and the
    /// claim button, shown while the task is done and not claimed, so "click Claim" takes it.
    /// </summary>
    const string TaskEntryPrefab = @"
TaskEntry: BoxCollider, TaskEntry(title=@title, icons=[@r0, @r1, @r2, @r3, @r4], amounts=[@r0/amount, @r1/amount, @r2/amount, @r3/amount, @r4/amount], obtain=@obtain)
  title: UILabel
  r0: UISprite
    amount: UILabel
  r1: UISprite
    amount: UILabel
  r2: UISprite
    amount: UILabel
  r3: UISprite
    amount: UILabel
  r4: UISprite
    amount: UILabel
  obtain: BoxCollider
    Label: UILabel(text=Claim)
";

    /// <summary>
    /// A day of the login rewards, with the button taking today's.
    /// </summary>
    const string DailyPrizePrefab = @"
DailyPrizeGetItem: BoxCollider, DailyPrizeGetItem(get=@get)
  get: BoxCollider
    Label: UILabel(text=Take)
";

    const string RewardItemPrefab = "OnlinePrizeItem: OnlinePrizeItem";

    /// <summary>
    /// A notice of the announcement list: its name on a background that marks the one selected.
    /// </summary>
    const string AnnounceCellPrefab = @"
AnnounceCellItem: BoxCollider, AnnounceCellItem(title=@title)
  Background: UISprite
  title: UILabel
";

    /// <summary>
    /// The liveness levels the chest has (TaskWindow's marks).
    /// </summary>
    const int LiveLevels = 4;

    /// <summary>
    /// The packs a page of the gift carousel shows, and the kinds of packs it turns through.
    /// </summary>
    const int GiftSlots = 3;

    /// <summary>
    /// An item a gift pack holds: its name, or how many for ammo.
    /// </summary>
    const string PrizeCellPrefab = @"
PrizeCell: BoxCollider, PrizeCell(desc=@desc)
  desc: UILabel
";

    /// <summary>
    /// The cells of a roulette wheel.
    /// </summary>
    const int RouletteCells = 8;

    static void FurnishTasks(Component screen)
    {
        switch (screen)
        {
            case PrizeWindow prize:
                Part(prize, "prizePanel", typeof(OnlinePrizePanel));
                // the list on the panel itself, ahead of it, so it is awake when the panel fills it
                var panel = Part(prize, "taskPanel", typeof(UIPanel), typeof(UIDraggablePanel), typeof(TaskEntryMgr), typeof(TaskPanel));
                var tasks = panel.GetComponent<TaskPanel>();
                tasks.entryMgr = panel.GetComponent<TaskEntryMgr>();
                Part(tasks.entryMgr, "grid", typeof(UIGrid));
                Items(tasks.entryMgr, TaskEntryPrefab);
                var chest = Holder(tasks.gameObject, "liveness", typeof(TaskWindow)).GetComponent<TaskWindow>();
                chest.owned = new GameObject[LiveLevels];
                for (int i = 0; i < LiveLevels; i++)
                    chest.owned[i] = Child(chest.gameObject, "owned" + i, false);
                break;
            case AccountRewardDialog reward:
                List(reward, "prizeItemMgr", typeof(OnlinePrizeItemMgr));
                Items(reward.prizeItemMgr, RewardItemPrefab);
                reward.confirm = Scenes.Button(reward.gameObject, "confirm", "Got it");
                break;
            case DailyPrizeDialog daily:
                List(daily, "prizesMgr", typeof(DailyPrizeGetItemMgr));
                Items(daily.prizesMgr, DailyPrizePrefab);
                break;
            case AnnouceDialog announce:
                Items(announce.cellMgr, AnnounceCellPrefab);
                break;
            case GachaWindow gacha:
                foreach (string draw in gachaButtons)
                    typeof(GachaWindow).GetField(draw).SetValue(gacha, DrawButton(gacha.gameObject, draw, draw));
                // the capsule pages: the grid the pages turn on, and the big pool's capsule
                var pages = Holder(gacha.gameObject, "dragPanelTrans", typeof(UIPanel), typeof(UIDraggablePanel));
                gacha.dragPanelTrans = pages.transform;
                Child(pages, "Grid", true).AddComponent<UIGrid>();
                Child(Child(pages, "Table", true), "Capsule3", true);
                Child(Part(gacha, "bigGachaEffect", typeof(BigGachaEffect)), "ArtWords", true);
                break;
            case GachaPrizeDialog prizes:
                prizes.confirm = DrawButton(prizes.gameObject, "confirm", "OK");
                prizes.again = DrawButton(prizes.gameObject, "again", "Again");
                prizes.itemOnly = Child(prizes.gameObject, "itemOnly", true).AddComponent<GachaItem>();
                prizes.itemPanel = Child(prizes.gameObject, "itemPanel", true);
                prizes.itemGroup = new GachaItem[10];
                for (int i = 0; i < prizes.itemGroup.Length; i++)
                    prizes.itemGroup[i] = Child(prizes.itemPanel, "Prize" + i, true).AddComponent<GachaItem>();
                break;
            case ExchangeDialog exchange:
                var list = Holder(exchange.gameObject, "Panel", typeof(ExchangePrizeMgr)).GetComponent<ExchangePrizeMgr>();
                list.table = Child(list.gameObject, "table", true).AddComponent<UITable>();
                list.equipTalentItem = Prefab.Parse(ExchangePrizePrefab);
                exchange.confirm = DrawButton(exchange.gameObject, "confirm", "Exchange").GetComponent<UIButton>();
                break;
            case RedPackDialog redPack:
                redPack.confirm = Scenes.Button(redPack.gameObject, "confirm", "To the exchange");
                break;
            case ActivityForm activity:
                var packs = Part(activity, "packsPanel", typeof(PackPanel)).GetComponent<PackPanel>();
                List(packs, "weaponList", typeof(PrizeCellMgr));
                Items(packs.weaponList, PrizeCellPrefab);
                List(packs, "prizeList", typeof(PrizeCellMgr));
                Items(packs.prizeList, PrizeCellPrefab);
                // the carousel of the pack kinds: the page shown and the one filled off screen,
                // each with the packs of its kind, and a mark for each kind
                var gifts = Part(packs, "carousel", typeof(GiftCarousel)).GetComponent<GiftCarousel>();
                gifts.packPanel = packs;
                gifts.carousel = Holder(gifts.gameObject, "pages", typeof(DynamicListCarousel)).GetComponent<DynamicListCarousel>();
                gifts.carousel.items = new GameObject[2];
                for (int i = 0; i < gifts.carousel.items.Length; i++)
                {
                    gifts.carousel.items[i] = Child(gifts.carousel.gameObject, "Page" + i, true);
                    var page = gifts.carousel.items[i].AddComponent<GiftCarouselItem>();
                    page.packs = new GiftCarouselItemPack[GiftSlots];
                    for (int j = 0; j < GiftSlots; j++)
                        page.packs[j] = Holder(page.gameObject, "Pack" + j, typeof(BoxCollider), typeof(GiftCarouselItemPack)).GetComponent<GiftCarouselItemPack>();
                }
                Indicator(gifts.carousel, GiftSlots);
                break;
            case RoulettePanel roulette:
                var plate = Holder(roulette.gameObject, "NormalPlate", typeof(RoulettePlate)).GetComponent<RoulettePlate>();
                plate.type = RoulettePlate.Type.Normal;
                plate.machine = Holder(plate.gameObject, "machine", typeof(RouletteMachine)).GetComponent<RouletteMachine>();
                plate.machine.cells = new RouletteCell[RouletteCells];
                for (int i = 0; i < RouletteCells; i++)
                    plate.machine.cells[i] = Child(plate.machine.gameObject, "Cell" + i, true).AddComponent<RouletteCell>();
                var spin = DrawButton(roulette.gameObject, "spin", "Spin");
                roulette.plates = new[] { plate };
                roulette.spins = new[] { spin };
                roulette.prices = new[] { Label(spin, "price", null) };
                break;
        }
    }

    /// <summary>
    /// The gacha window's draw buttons: the pool's prize list (Check), one draw and ten draws of the
    /// common (honor), super (gems) and big (VIP) pools.
    /// </summary>
    static readonly string[] gachaButtons = { "commonCheck", "commonDraw", "commonDraw10", "superCheck", "superDraw1", "superDraw10", "bigDraw1", "bigDraw10" };

    /// <summary>
    /// A prize of the exchange list: what it gives and the tickets it costs; clicking it picks it.
    /// </summary>
    const string ExchangePrizePrefab = @"
ExchangePrizeItem: BoxCollider, ExchangePrizeItem(label=@label, score=@score)
  label: UILabel
  score: UILabel
";

    /// <summary>
    /// The item prefab a list clones for each entry, and the highlight it puts on the entry picked.
    /// </summary>
    static void Items(Component list, string prefab)
    {
        var type = list.GetType();
        type.GetField("listItemPrefab").SetValue(list, Prefab.Parse(prefab));
        type.GetField("highlightPrefab").SetValue(list, Prefab.Parse(HighlightPrefab));
    }

    /// <summary>
    /// A button the code enables and disables, with its caption on the child "Label".
    /// </summary>
    static GameObject DrawButton(GameObject parent, string name, string caption)
    {
        var go = Scenes.Button(parent, name, caption);
        go.AddComponent<UIButton>();
        return go;
    }

    /// <summary>
    /// The dimmers behind the dialogs and the modals, and the board bar under the header: the
    /// rolling board of the running notices and the red packet banner, both hidden until they have
    /// something to show.
    /// </summary>
    static void BuildBoards(GameObject camera, GameObject dialogRoot, GameObject modalRoot)
    {
        var dimmer = Child(dialogRoot, "Dimmer", true).AddComponent<UIDimmer>();
        dimmer.background = Child(dimmer.gameObject, "background", true);
        dimmer.background.AddComponent<UISprite>();
        // the dimmer behind the modals, whose background tap closes the chat line's modal
        Child(modalRoot, "ModalDimmer", true).AddComponent<ModalDimmer>();

        var bar = Child(camera, "BoardBar", true);
        var board = bar.AddComponent<BoardBar>();
        board.rollingBoard = Child(bar, "rollingBoard", false).AddComponent<NoticeBoard>();
        var packet = Child(bar, "redPacket", false);
        board.redPacket = packet.AddComponent<RedPacketBoard>();
        board.redPacket.grab = Scenes.Button(packet, "grab", "Grab");
    }
}
