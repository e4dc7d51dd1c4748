/*
 * Buttons that add and remove bot players on side 1 (alliance) and side 2 (rebel). Each side is
 * capped at four records and is never trimmed below one, with counts read from VirtualServer's
 * record lists. Adding takes a random prototype from OfflineAssist, registers it through
 * OfflineData.AddRobot, spawns it with FightServer and announces it on Callboard. Removing asks
 * FightServer for any robot on the side and announces the name it returns.
 */
using System;
using client;
using UnityEngine;

public class RobotOption : MonoBehaviour
{
    public GameObject addAlliance;
    public GameObject removeAlliance;
    public GameObject addRebel;
    public GameObject removeRebel;
    public GameObject addAll;

    public void Awake()
    {
        UIEventListener.Get(addAlliance.gameObject).onClick += AddAlliance;
        UIEventListener.Get(removeAlliance.gameObject).onClick += RemoveAlliance;
        UIEventListener.Get(addRebel.gameObject).onClick += AddRebel;
        UIEventListener.Get(removeRebel.gameObject).onClick += RemoveRebel;
        UIEventListener.Get(addAll.gameObject).onClick += AddAll;
    }

    /// <summary>
    /// A count under 4 allows one more robot. At 4 or more, the click does nothing.
    /// </summary>
    private void AddAlliance(GameObject go)
    {
        if (VirtualServer.allianceRecords.Count < 4)
        {
            AddRobot(1);
        }
    }

    private void RemoveAlliance(GameObject go)
    {
        // Keeps at least one record on the side. If RemoveAnyTime returns null, nothing is
        // announced.
        if (VirtualServer.allianceRecords.Count <= 1) return;
        var record = FightServer.Instance.RemoveAnyTime(1);
        if (record != null)
        {
            Callboard.Show(BoardText.ROBOT_QUIT_ALLIANCE, record.name);
        }
    }

    private void AddRebel(GameObject go)
    {
        if (VirtualServer.rebelRecords.Count < 4)
        {
            AddRobot(2);
        }
    }

    private void RemoveRebel(GameObject go)
    {
        if (VirtualServer.rebelRecords.Count <= 1) return;
        var record = FightServer.Instance.RemoveAnyTime(2);
        if (record != null)
        {
            Callboard.Show(BoardText.ROBOT_QUIT_REBEL, record.name);
        }
    }

    /// <summary>
    /// Tops each side up to four records. For example, 1 alliance and 3 rebel records give 3
    /// alliance robots and 1 rebel robot. A count above 4 makes the loop bound negative, so nothing
    /// is added.
    /// </summary>
    private void AddAll(GameObject go)
    {
        var allianceCount = 4 - VirtualServer.allianceRecords.Count;
        for (var i = 0; i < allianceCount; ++i)
        {
            AddRobot(1);
        }
        var rebelCount = 4 - VirtualServer.rebelRecords.Count;
        for (var i = 0; i < rebelCount; ++i)
        {
            AddRobot(2);
        }
    }

    /// <summary>
    /// Side 4 has a join message, but this class only passes 1 or 2. Any side other than 1, 2 or 4
    /// spawns a robot with no announcement.
    /// </summary>
    private void AddRobot(int side)
    {
        var prototype = OfflineAssist.RandomPrototype(side);
        var record = OfflineData.AddRobot(prototype, side);
        FightServer.Instance.BornAnyTime(record);
        switch (side)
        {
            case 1:
                {
                    Callboard.Show(BoardText.ROBOT_JOIN_ALLIANCE, record.name);
                    break;
                }
            case 2:
                {
                    Callboard.Show(BoardText.ROBOT_JOIN_REBEL, record.name);
                    break;
                }
            case 4:
                {
                    Callboard.Show(BoardText.ROBOT_JOIN_NEUTRAL, record.name);
                    break;
                }
        }
    }
}
