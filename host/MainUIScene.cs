using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The "MainUI" scene the login leads to: MainUI (the WindowMgr) with each window as a child named
/// by the key the code opens it by, its camera holding the chat box, the header and the bottom
/// toolbar; and beside it the managers of the dialogs, modals and forms with their screens.
/// Screens are added by class name: a screen whose class is not in the build yet stays a blank
/// object of its name, and a window with no class of its own in the game (FriendWindow ...) is a
/// plain Window. The designer's other wiring is left to Engine.Wire's blank placeholders.
/// </summary>
public static class MainUIScene
{
    /// <summary>
    /// Window key and class; the first one is the top-level window shown at start, the others are
    /// child windows that GoBack returns from.
    /// </summary>
    static readonly string[,] windows =
    {
        { "MainWindow", "MainWindow" },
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
        { "FriendWindow", "Window" },
        { "BarrackWindow", "Window" },
        { "RouletteWindow", "RoulettePanel" },
        { "OfflineWindow", "Window" },
        { "BotRoomWindow", "Window" },
        { "BotLevelWindow", "Window" },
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
    };

    /// <summary>
    /// The bottom toolbar's buttons: each opens the window named by the button plus "Window".
    /// </summary>
    static readonly string[] navigation = { "Main", "Shop", "Equip", "Talent", "Ranking", "Prize" };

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

        Add(Child(camera, "HeaderBar", true), "HeaderMgr");

        var navigationBar = Child(camera, "WindowNavigation", true);
        Add(navigationBar, "NavigationMgr");
        foreach (string name in navigation)
            Button(navigationBar, name);

        for (int i = 0; i < windows.GetLength(0); i++)
        {
            var go = Child(root, windows[i, 0], i == 0);
            go.AddComponent<UIPanel>();
            Add(go, "WindowAnimator");
            var window = Add(go, windows[i, 1]) as MonoBehaviour;
            SetField(window, "childWindow", i > 0);
        }

        var dialogRoot = new GameObject("Dialogs");
        dialogRoot.AddComponent<UIRoot>();
        Add(dialogRoot, "DialogMgr");
        for (int i = 0; i < dialogs.GetLength(0); i++)
        {
            var go = Child(dialogRoot, dialogs[i, 0], false);
            go.AddComponent<UIPanel>();
            Add(go, dialogs[i, 1]);
        }

        var modalRoot = new GameObject("Modals");
        modalRoot.AddComponent<UIRoot>();
        Add(modalRoot, "ModalMgr");
        for (int i = 0; i < modals.GetLength(0); i++)
        {
            var go = Child(modalRoot, modals[i, 0], false);
            go.AddComponent<UIPanel>();
            Add(go, modals[i, 1]);
        }

        var formRoot = new GameObject("Forms");
        formRoot.AddComponent<UIRoot>();
        Add(formRoot, "FormMgr");
        var slotForm = Child(formRoot, "SlotForm", false);
        slotForm.AddComponent<UIPanel>();
        Add(slotForm, "SlotForm");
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

    static GameObject Child(GameObject parent, string name, bool active)
    {
        var go = new GameObject(name);
        go.transform.parent = parent.transform;
        go.SetActive(active);
        return go;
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
