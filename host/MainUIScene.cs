using System;
using System.Reflection;
using UnityEngine;
using static Scenes;

/// <summary>
/// The "MainUI" scene the login leads to: MainUI (the WindowMgr) with each window as a child named
/// by the key the code opens it by, its camera holding the chat box, the header and the bottom
/// toolbar; beside it the managers of the dialogs, modals and forms with their screens, and the
/// notice board. Screens are added by class name: a screen whose class is not in the build yet
/// stays a blank object of its name, and a window with no class of its own in the game
/// (BarrackWindow ...) is a plain Window holding the parts that belong to it. The designer's other
/// wiring is left to Engine.Wire's blank placeholders.
/// </summary>
public static partial class MainUIScene
{
    /// <summary>
    /// Window key and class; the first one is the top-level window shown at start, the others are
    /// child windows that GoBack returns from.
    /// </summary>
    static readonly string[,] windows =
    {
        { "MainWindow", "MainWindow" },
        { "BattleWindow", "BattleWindow" },
        { "ShopWindow", "ShopWindow" },
        { "EquipWindow", "EquipWindow" },
        { "TalentWindow", "TalentWindow" },
        { "RankingWindow", "RankingWindow" },
        { "PrizeWindow", "PrizeWindow" },
        { "GachaWindow", "GachaWindow" },
        { "QualifyingWindow", "QualifyingWindow" },
        { "RoomWindow", "RoomWindow" },
        { "LobbyWindow", "LobbyWindow" },
        { "LineWindow", "LineWindow" },
        { "MyCardWindow", "MyCardWindow" },
        { "WeekCardWindow", "WeekCardWindow" },
        { "UpgradeListWindow", "UpgradeListWindow" },
        { "ResearchWindow", "ResearchWindow" },
        { "RechargeWindow", "RechargeWindow" },
        { "ActivityForm", "ActivityForm" },
        { "DepotWindow", "DepotWindow" },
        { "NewClanWindow", "ClanWindow" },
        { "PromoteWindow", "PromoteWindow2" },
        { "NewPromoteWindow", "PromoteWindow2" },
        { "FriendWindow", "FriendWindow" },
        { "BarrackWindow", "Window" },
        { "RouletteWindow", "RoulettePanel" },
        { "OfflineWindow", "Window" },
        { "BotRoomWindow", "BotRoomWindow" },
        { "BotLevelWindow", "BotLevelWindow" },
    };

    static readonly string[,] dialogs =
    {
        { "GoRecharge", "GoRecharge" },
        { "Options", "OptionsDialog" },
        { "Annoncement", "AnnouceDialog" },
        { "ChangeName", "RenameDialog" },
        { "ChangeAvatar", "HeadIconSelectDialog" },
        { "ConfirmRecharge", "RechargePrompt" },
        { "FirstRechargeInfo", "FirstRechargeDialog" },
        { "CheckVip", "CheckVipDialog" },
        { "GoShop", "GoShop" },
        { "GetEquipBar", "GetEquipBar" },
        { "BulletPurchase", "PurChangeBullet" },
        { "TalentDialog", "TalentDlg" },
        { "ResetTalent", "TalentResetDlg" },
        { "ResearchTalent", "ResearchTalentDlg" },
        { "LevelUpDialog", "LevelUpDialog" },
        { "GetPrize", "AccountRewardDialog" },
        { "DailyPrizes", "DailyPrizeDialog" },
        { "RewardDialog", "RewardDialog" },
        { "RewardRobotDialog", "RewardRobotDialog" },
        { "ScoreDialog", "ScoreDialog" },
        { "EnhanceRecommender", "EnhanceRecommender" },
        { "Remainder", "Remainder" },
        { "GetItemDialog", "GetItemDialog" },
        { "GetMedalDialog", "GetMedalDialog" },
        { "GachaPrize", "GachaPrizeDialog" },
        { "GameInvitation", "GameInvitation" },
        { "RankMatch", "RankMatchDialog" },
        { "MatchResult", "MatchResultDlg" },
        { "MonthCardPrize", "MonthCardPrizeDlg" },
        { "VipLevelUp", "VipLevelUpDlg" },
        { "ExchangeDialog", "ExchangeDialog" },
        { "RedPack", "RedPackDialog" },
        { "SellParts", "SellPieceDialog" },
        { "10TimesResearch", "MultiBetDialog" },
        { "AppointJobs", "JobAppointDlg" },
        { "ModeSelect", "ModeSelectDialog" },
        { "BattleRoomDialog", "BattleRoomDialog" },
        { "GiftSelectPerson", "GiftPersonDialog" },
    };

    static readonly string[,] modals =
    {
        { "ConfirmBox", "ConfirmBox" },
        { "GoToBuy", "GoToBuyModal" },
        { "Input", "InputModal" },
        { "PackItem", "ItemDetailModal" },
        { "Exhibition", "Exhibition" },
        { "OBWait", "OBWait" },
        { "Disconnect", "DisconnectModal" },
        { "FailedConnection", "FailedConnectionModal" },
        { "WinReward", "WinRewardModal" },
        { "HonorLimit", "HonorLimitModal" },
        { "Fusion", "GunFusionDialog" },
        { "Layout", "LayoutModal" },
    };

    /// <summary>
    /// The bottom toolbar's buttons: each opens the window named by the button plus "Window".
    /// </summary>
    static readonly string[] navigation = { "Main", "Battle", "Shop", "Equip", "Talent", "Ranking", "Prize" };

    /// <summary>
    /// The tabs of the social windows (SocialToolbar) and of the battle modes (BattleToolbar): each
    /// button calls the toolbar's "on" + its name.
    /// </summary>
    static readonly string[] socialTabs = { "Clan", "Friend", "MyCard", "Ranking" };
    static readonly string[] battleModes = { "Line", "Qualifying", "Offline", "Match" };

    public static void Build()
    {
        var root = new GameObject("MainUI");
        root.AddComponent<UIRoot>();
        Add(root, "MainUI");

        var camera = Child(root, "Camera", true);
        camera.AddComponent<Camera>();
        camera.AddComponent<UICamera>();

        var chat = Child(camera, "Chat", true);
        Add(chat, "ChatContainer");
        Child(Child(chat, "Button", true), "Button", true).AddComponent<UIButton>();

        // the header's purses and role card come before the header, so they are awake when its
        // OnEnable shows what the server sent, as they are in the designer's scene
        var headerBar = Child(camera, "HeaderBar", true);
        var counters = new CountAnimation[3];
        string[] purses = { "moneyCount", "goldCount", "diamondCount" };
        for (int i = 0; i < purses.Length; i++)
            counters[i] = Child(headerBar, purses[i], true).AddComponent<CountAnimation>();
        var card = Child(headerBar, "userInfo", true).AddComponent<UserInfo>();
        var header = headerBar.AddComponent<HeaderMgr>();
        header.moneyCount = counters[0];
        header.goldCount = counters[1];
        header.diamondCount = counters[2];
        header.userInfo = card;
        Part(header, "rollingLabel", typeof(UILabel), typeof(RollingLabel));

        // the beginner guide over the screens, with no steps of its own; it hides itself when the
        // role has finished it
        var guide = Child(camera, "GreenHandWizzard", true);
        guide.AddComponent<UIPanel>();
        guide.AddComponent<GreenHandWizzard>().wizzards = new WizzardInfo[0];

        var navigationBar = Child(camera, "WindowNavigation", true);
        Add(navigationBar, "NavigationMgr");
        foreach (string name in navigation)
            Button(navigationBar, name);

        for (int i = 0; i < windows.GetLength(0); i++)
        {
            var go = Child(root, windows[i, 0], i == 0);
            go.AddComponent<UIPanel>();
            // off until WindowMgr plays it
            ((Behaviour)Add(go, "WindowAnimator")).enabled = false;
            var window = Add(go, windows[i, 1]) as MonoBehaviour;
            SetField(window, "childWindow", i > 0);
            Furnish(window);
        }

        var dialogRoot = new GameObject("Dialogs");
        dialogRoot.AddComponent<UIRoot>();
        Add(dialogRoot, "DialogMgr");
        Screens(dialogRoot, dialogs);

        var modalRoot = new GameObject("Modals");
        modalRoot.AddComponent<UIRoot>();
        Add(modalRoot, "ModalMgr");
        Screens(modalRoot, modals);

        var formRoot = new GameObject("Forms");
        formRoot.AddComponent<UIRoot>();
        Add(formRoot, "FormMgr");
        Screens(formRoot, new[,] { { "SlotForm", "SlotForm" } });

        BuildSocial(chat, dialogRoot, modalRoot);
        BuildBoards(camera, dialogRoot, modalRoot);
        BuildGuild(dialogRoot, modalRoot);
        // on a root of its own, so the messages show over a form, which hides the MainUI
        Notices.Build(new GameObject("Notices"));
    }

    /// <summary>
    /// The parts the designer put under a screen that its code needs beyond a blank placeholder of
    /// each Inspector reference (a list's grid inside its scroll panel, a tab bar's buttons, a
    /// carousel's pages, a mesh to draw on); the rest stays to Engine.Wire.
    /// </summary>
    static void Furnish(Component screen)
    {
        FurnishRank(screen);
        FurnishUpgrade(screen);
        switch (screen)
        {
            case ShopWindow shop:
                List(shop, "list", typeof(ShopListMgr));
                var tabs = Part(shop, "shopToolbar", typeof(ShopToolbar));
                foreach (string tab in new[] { "Hot", "Weapon", "Armor", "Grenade", "Ammo" })
                    Button(tabs, tab);
                FurnishShop(shop);
                break;
            case EquipWindow equip:
                var pages = Part(equip, "mEquipCarousel", typeof(DynamicListCarousel), typeof(EquipCarousel));
                var carousel = pages.GetComponent<DynamicListCarousel>();
                // the two pages it turns: the one shown and the one filled off screen
                carousel.items = new GameObject[2];
                for (int i = 0; i < carousel.items.Length; i++)
                {
                    carousel.items[i] = Child(pages, "Page" + i, true);
                    carousel.items[i].AddComponent<EquipCarouselItemSlot>();
                }
                // a mark for each of the ten loadouts a role can have
                Indicator(carousel, 10);
                FurnishEquip(equip, carousel);
                break;
            case DepotWindow depot:
                FurnishDepot(depot);
                break;
            case GetItemDialog got:
                FurnishGetItem(got);
                break;
            case TalentWindow talent:
                Part(talent, "talentGraph", typeof(MeshFilter), typeof(MeshRenderer), typeof(TalentGraph));
                break;
            case FailedConnectionModal failed:
                Button(failed.gameObject, "Comfirm");
                failed.contentFailedGs = "The connection to the server was lost.";
                failed.contentFailedRoom = "The connection to the battle server was lost.";
                break;
            case OptionsDialog options:
                FurnishOptions(options);
                break;
            case LayoutModal layout:
                FurnishLayout(layout);
                break;
            case AnnouceDialog announce:
                List(announce, "cellMgr", typeof(AnnounceCellMgr));
                break;
            case BattleWindow battle:
                Toolbar(battle, "battleToolbar", typeof(BattleToolbar), battleModes);
                battle.greenWizzard = Scenes.Button(battle.gameObject, "greenWizzard", "Tutorial");
                break;
            case LobbyWindow lobby:
                List(lobby, "list", typeof(LobbyListMgr));
                break;
            case BotLevelWindow levels:
                FurnishLevels(levels);
                break;
            case BotRoomWindow room:
                FurnishRoom(room);
                break;
            case RewardRobotDialog reward:
                FurnishReward(reward);
                break;
            case RewardDialog result:
                FurnishFightResult(result);
                break;
            case RankingWindow _:
            case MyCardWindow _:
            case ClanWindow _:
                Toolbar(screen, "socialToolbar", typeof(SocialToolbar), socialTabs);
                break;
            case Component recharge when FurnishRecharge(recharge):
                break;
            // the windows that have no class of their own, by the name the code opens them by
            case Window plain when plain.GetType() == typeof(Window):
                switch (plain.name)
                {
                    case "BarrackWindow":
                        List(plain.gameObject, "roleList", typeof(RoleListMgr));
                        break;
                    case "OfflineWindow":
                        FurnishOffline(plain);
                        break;
                }
                break;
        }
        FurnishRooms(screen);
        FurnishSocial(screen);
        FurnishTasks(screen);
        FurnishGuild(screen);
    }

    /// <summary>
    /// A dialog, modal or form of each key and class under its manager's root, hidden until opened.
    /// </summary>
    static void Screens(GameObject root, string[,] screens)
    {
        for (int i = 0; i < screens.GetLength(0); i++)
        {
            // the reconnecting notice is left active: it hides itself when it wakes, and only then
            // does it listen to the connection
            var go = Child(root, screens[i, 0], screens[i, 0] == "Disconnect");
            go.AddComponent<UIPanel>();
            Furnish(Add(go, screens[i, 1]));
        }
    }

    /// <summary>
    /// A toolbar of that class on a child of the screen, with one button for each action.
    /// </summary>
    static void Toolbar(Component screen, string name, Type toolbar, string[] buttons)
    {
        var go = Child(screen.gameObject, name, true);
        go.AddComponent(toolbar);
        foreach (string button in buttons)
            Button(go, button);
    }

    /// <summary>
    /// A child named after the owner's field, holding these components, set into the field (the
    /// child itself for a GameObject field, else its component of the field's type).
    /// </summary>
    static GameObject Part(Component owner, string field, params Type[] components)
    {
        var go = Holder(owner.gameObject, field, components);
        var info = owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        info.SetValue(owner, info.FieldType == typeof(GameObject) ? (object)go : go.GetComponent(info.FieldType));
        return go;
    }

    /// <summary>
    /// The carousel's indicator, with that many marks.
    /// </summary>
    static void Indicator(DynamicListCarousel carousel, int marks)
    {
        var indicator = Part(carousel, "indicator", typeof(StaticIndicator)).GetComponent<StaticIndicator>();
        indicator.carousel = carousel;
        indicator.indicators = new UISprite[marks];
        for (int i = 0; i < marks; i++)
            indicator.indicators[i] = Child(indicator.gameObject, "Indicator" + i, true).AddComponent<UISprite>();
    }

    /// <summary>
    /// A list: its component, returned, on a scroll panel (UIDraggablePanel) holding the grid.
    /// </summary>
    static Component List(Component owner, string field, Type list)
    {
        var go = Part(owner, field, typeof(UIPanel), typeof(UIDraggablePanel), list);
        Part(go.GetComponent(list), "grid", typeof(UIGrid));
        return go.GetComponent(list);
    }

    /// <summary>
    /// A list that no field of the screen holds, on a child of that name; its component.
    /// </summary>
    static Component List(GameObject screen, string name, Type list)
    {
        var go = Holder(screen, name, typeof(UIPanel), typeof(UIDraggablePanel), list);
        Part(go.GetComponent(list), "grid", typeof(UIGrid));
        return go.GetComponent(list);
    }

    /// <summary>
    /// A child of that name holding these components.
    /// </summary>
    static GameObject Holder(GameObject parent, string name, params Type[] components)
    {
        var go = Child(parent, name, true);
        foreach (Type type in components)
            go.AddComponent(type);
        return go;
    }

    /// <summary>
    /// Adds the game's component of that class name; null when the class is not in the build.
    /// </summary>
    static Component Add(GameObject go, string className)
    {
        Type type = Assembly.Load("Game").GetType(className);
        return type != null && typeof(Component).IsAssignableFrom(type) && !type.IsAbstract ? go.AddComponent(type) : null;
    }

    static void SetField(MonoBehaviour script, string field, object value)
    {
        if (script == null)
            return;
        var info = script.GetType().GetField(field);
        if (info != null)
            info.SetValue(script, value);
    }

    static void Button(GameObject parent, string name)
    {
        var button = Child(parent, name, true);
        button.AddComponent<BoxCollider>();
        var sprite = Child(button, "Background", true).AddComponent<UISprite>();
        var image = button.AddComponent<UIImageButton>();
        image.target = sprite;
        image.normalSprite = name;
        image.pressedSprite = name + "Pressed";
    }
}
