using System.Linq;
using UnityEngine;
using static Scenes;

public static partial class BattleLevel
{
    /// <summary>
    /// The tutorial's places in a level the tutorial is played on (assets/level/Depot.txt), on one
    /// object holding them (AGreenArgs) and the tutorial's run (GreenServer); they wait hidden while
    /// the level is played otherwise:
    ///   green hero x y z yaw    where the hero starts
    ///   green start x y z       where the escaping enemy starts; green stop x y z: where it runs to
    ///   green aim x y z         a target to look at (AAimObject), shown at the turning step
    ///   green arrow x y z       an arrow (AGuideArrow) shown at the pursuing step, leading to
    ///   green area x y z r      the area (AGuideArea) of radius r the hero is to reach
    ///   green enemy ID x y z    an enemy (a RobotDesc id) and the island it spawns on
    /// </summary>
    static void Green(string[] cells, float[] values, int count)
    {
        AGreenArgs args = Object.FindObjectOfType<AGreenArgs>();
        if (args == null)
        {
            var guide = new GameObject("Guide");
            args = guide.AddComponent<AGreenArgs>();
            guide.AddComponent<GreenServer>();
            args.aimObjects = new AAimObject[0];
            args.arrows = new GameObject[0];
            args.enemys = new int[0];
            args.bornIslands = new Transform[0];
        }
        float[] place = values.Skip(cells[1] == "enemy" ? 2 : 1).ToArray();
        var go = Child(args.gameObject, cells[1] + count, !new[] { "aim", "arrow", "area" }.Contains(cells[1]));
        go.transform.position = Position(place);
        switch (cells[1])
        {
            case "hero":
                go.transform.rotation = Quaternion.Euler(0f, place[3], 0f);
                args.heroBorn = go.transform;
                break;
            case "start":
                args.enemyStart = go.transform;
                break;
            case "stop":
                args.enemyStop = go.transform;
                break;
            case "aim":
                go.AddComponent<SphereCollider>().radius = 0.5f;
                args.aimObjects = args.aimObjects.Concat(new[] { go.AddComponent<AAimObject>() }).ToArray();
                break;
            case "arrow":
                go.AddComponent<AGuideArrow>();
                args.arrows = args.arrows.Concat(new[] { go }).ToArray();
                break;
            case "area":
                go.AddComponent<SphereCollider>().radius = place[3];
                args.arrowArea = go.AddComponent<AGuideArea>();
                break;
            case "enemy":
                args.enemys = args.enemys.Concat(new[] { (int)values[1] }).ToArray();
                args.bornIslands = args.bornIslands.Concat(new[] { go.transform }).ToArray();
                break;
        }
    }
}
