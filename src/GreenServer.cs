using System.Collections;
using client;
using gcode;
using UnityEngine;

/// <summary>
/// The tutorial's run in its level, on the object of its places (AGreenArgs), while the fight's
/// server waits for it (FightServer): the hero spawns at the tutorial's place, then each step of
/// the guide table, from the welcome on by its next, shows on the guide panel (GreenPanel) until it
/// is completed. The turning step shows the targets to look at (AAimObject); the pursuing step
/// spawns the enemies, the first escaping, and shows the arrows to the area (AGuideArea); a
/// killing step waits for the hero's kills. After the last step the tutorial's enemies leave, the
/// tutorial is done and reported, and the fight begins.
/// </summary>
[RequireComponent(typeof(AGreenArgs))]
public class GreenServer : MonoBehaviour
{
    private IEnumerator Start()
    {
        AGreenArgs args = GetComponent<AGreenArgs>();
        if (AGreenGuider.IsDone)
            yield break;
        while (GreenPanel.Instance == null)
            yield return null;
        Born(ClientManager.BornHero(-1), args.heroBorn);
        for (int id = AGreenGuider.TextWelcome; id > 0; id = AGreenGuider.NextGuideID(id))
        {
            AGreenGuider.CurrentID = id;
            GreenPanel.Instance.Show(id);
            yield return StartCoroutine(Task(args, id));
            GreenPanel.Instance.Encourage(id);
        }
        for (int i = 0; i < args.enemys.Length; i++)
        {
            ClientManager.Die(AGreenArgs.Enemy_Base - i);
            VirtualServer.Remove(AGreenArgs.Enemy_Base - i);
        }
        AGreenGuider.Done();
        RobotLevelData.GuideReward();
    }

    /// <summary>
    /// Runs a step until it is completed.
    /// </summary>
    private IEnumerator Task(AGreenArgs args, int id)
    {
        if (id == AGreenGuider.TaskRotate)
            args.ShowAims();
        if (id == AGreenGuider.TaskPursue)
        {
            yield return StartCoroutine(BornEnemies(args));
            args.ShowArrows(true);
        }
        int kills = id == AGreenGuider.TaskFirstKill ? AGreenGuider.FirstKills
            : id == AGreenGuider.TaskMassKill ? AGreenGuider.MassKills
            : id == AGreenGuider.TaskFinalKill ? AGreenGuider.FinalKills : 0;
        int before = HeroKills;
        while (AGreenGuider.GuideTask(id))
        {
            if (kills > 0 && HeroKills - before >= kills)
                AGreenGuider.TaskComplete();
            yield return null;
        }
        if (id == AGreenGuider.TaskPursue)
            args.ShowArrows(false);
    }

    /// <summary>
    /// The enemies (AGreenArgs.enemys, robot prototypes) spawn on their islands, the first at the
    /// escape's start, which it runs from once it holds its weapon.
    /// </summary>
    private IEnumerator BornEnemies(AGreenArgs args)
    {
        for (int i = 0; i < args.enemys.Length; i++)
        {
            int roleid = AGreenArgs.Enemy_Base - i;
            Born(ClientManager.BornRobot(new RobotData(roleid, args.enemys[i], 2), -1), args.GetTransform(i == 0 ? AGreenArgs.EnemyStart : roleid));
        }
        Robot runner = null;
        while (runner == null || !runner.navMeshAgent.enabled)
        {
            Warrior warrior = ClientManager.GetPlayer(AGreenArgs.Enemy1_ID);
            runner = warrior != null ? warrior.GetComponent<Robot>() : null;
            yield return null;
        }
        runner.Escape();
    }

    private static void Born(BornData bdata, Transform place)
    {
        bdata.pos = place.position;
        bdata.quat = place.rotation;
        VirtualServer.Add(bdata);
    }

    private static int HeroKills
    {
        get
        {
            PlayerRecord record = VirtualServer.Get(DataPool.HeroID);
            return record != null ? record.kills : 0;
        }
    }
}
