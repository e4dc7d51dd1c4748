using System.Collections;
using System.Collections.Generic;
using com.syvanex.data;
using UnityEngine;

/// <summary>
/// The robot levels ("BotLevelWindow"): one entry per AILevel, passed below the level open to the
/// role (RobotLevelData.OpenID) and locked above it. Choosing one that is not locked selects it and
/// opens the robot room.
/// </summary>
public class BotLevelWindow : Window
{
    public RobotLevelListMgr levelList;

    public override void Awake()
    {
        base.Awake();
        levelList.onItemSelected += OnLevelSelected;
    }

    protected override IEnumerator RenderTask()
    {
        levelList.Reset();
        List<RobotLevelListData> levels = new List<RobotLevelListData>();
        foreach (AILevel level in RobotConfigs.Instance.aiLevels)
            levels.Add(RobotLevelListData.toData(level, level.id < RobotLevelData.OpenID, level.id > RobotLevelData.OpenID));
        levelList.SetDataSouce(levels);
        yield return StartCoroutine(levelList.RenderTask());
    }

    private void OnLevelSelected(BaseListItem<RobotLevelListData> item)
    {
        if (item.data.locked)
            return;
        RobotLevelData.SelectLevel(item.data.id);
        WindowMgr.LoadWindow("BotRoomWindow");
    }
}
