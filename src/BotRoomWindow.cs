using System.Collections;
using System.Collections.Generic;
using System.Text;
using com.syvanex.data;
using UnityEngine;

/// <summary>
/// The robot room ("BotRoomWindow"): the robot level chosen (RobotLevelData.SelectedID), its map,
/// and the fighters of each side: the user on his, and the level's robots of each side drawn
/// through OfflineAssist into OfflineData. Its start enters the map offline against them, in
/// "RobotMode".
/// </summary>
public class BotRoomWindow : Window
{
    public UILabel levelName;
    public UILabel mapName;
    public UILabel alliance;
    public UILabel rebel;
    public GameObject start;

    private AILevel level;

    public override void Awake()
    {
        base.Awake();
        UIEventListener.Get(start).onClick += OnStart;
    }

    protected override IEnumerator RenderTask()
    {
        level = RobotConfigs.Instance.GetAILevel(RobotLevelData.SelectedID);
        OfflineData.Enlist(level);

        levelName.text = level.name;
        mapName.text = CsGameRuleMgr.instance.getMap(level.mapId).name;
        alliance.text = Names(OfflineData.GetPolices());
        rebel.text = Names(OfflineData.GetTerrists());
        yield break;
    }

    private static string Names(List<int> roleids)
    {
        StringBuilder names = new StringBuilder();
        foreach (int roleid in roleids)
        {
            if (names.Length > 0)
                names.Append(", ");
            names.Append(roleid == OfflineData.HeroID ? UserManager.UserName : OfflineData.GetRobot(roleid).name);
        }
        return names.ToString();
    }

    private void OnStart(GameObject go)
    {
        if (level == null)
            return;
        CurrentRoom.instance.mapid = level.mapId;
        Status.mode = OfflineEvents.RobotMode;
        ClientManager.LoadLevelAsync(false);
    }
}
