using UnityEngine;
using static Scenes;

public static partial class MainUIScene
{
    /// <summary>
    /// The offline modes' window: its robot entry is a navigation button, which opens the window
    /// named by it ("BotLevel": the robot levels); its range entry sends the mode's event, as the
    /// battle window's tutorial entry sends "GreenMode".
    /// </summary>
    static void FurnishOffline(Window offline)
    {
        var modes = Child(offline.gameObject, "modes", true);
        modes.AddComponent<NavigationMgr>();
        Button(modes, "BotLevel");
        var range = Scenes.Button(offline.gameObject, OfflineEvents.RangeMode, "Shooting range");
        UIEventListener.Get(range).onClick += go => EventManager.Dispatch(OfflineEvents.RangeMode);
    }

    /// <summary>
    /// The robot levels' list with the entry it clones for each level, which shows the level's name,
    /// and the mark it puts on the one chosen.
    /// </summary>
    static void FurnishLevels(BotLevelWindow levels)
    {
        List(levels, "levelList", typeof(RobotLevelListMgr));
        var item = Child(levels.gameObject, "LevelItem", false);
        item.AddComponent<BoxCollider>();
        item.AddComponent<RobotLevelListItem>();
        levels.levelList.listItemPrefab = item;
        var highlight = Child(levels.gameObject, "Highlight", false);
        highlight.AddComponent<UISprite>();
        levels.levelList.highlightPrefab = highlight;
    }

    /// <summary>
    /// The robot room's start button.
    /// </summary>
    static void FurnishRoom(BotRoomWindow room)
    {
        room.start = Scenes.Button(room.gameObject, "start", "Start");
    }

    /// <summary>
    /// The robot fight's result: the list of each fighter's record with the row it clones, which
    /// shows the fighter's name, kills, deaths and score on its side's background.
    /// </summary>
    static void FurnishReward(RewardRobotDialog reward)
    {
        var records = (BattleRecordListMgr)List(reward.gameObject, "records", typeof(BattleRecordListMgr));
        records.listItemPrefab = RecordRow(reward.gameObject);
    }

    /// <summary>
    /// The row a fight's record list clones: the fighter's name, kills, deaths and score on his
    /// side's background, and the MVP badge.
    /// </summary>
    static GameObject RecordRow(GameObject parent)
    {
        var row = Child(parent, "RecordItem", false);
        Child(row, "bg", true).AddComponent<UISprite>();
        Child(row, "MVP", false).AddComponent<UISprite>().spriteName = "MVP";
        row.AddComponent<BattleRecordListItem>();
        return row;
    }
}
