using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using static Scenes;

/// <summary>
/// A battle level's scene, built from the level's data (assets/level/NAME.txt, one object a line,
/// its kind, then its values): Level with its AssetLoader, which holds the battle UI's bundle
/// (GameUI) and the marks (team mate, bomb carrier, mother zombie) while the scene lasts; the server the map carries; the spawn points of each side under
/// SpawnPoints/police and SpawnPoints/terrist; the islands robots patrol between; the world's
/// solid boxes; the bomb sites (ABlastArea); the touch input (TouchManager); and the spectator camera "Seeker". Warriors and weapons come from their prefabs,
/// loaded by name when the game spawns them. A shooting range adds its hero's spawn point, the
/// holders of its targets' places (PanelNear ... PanelBoxOuter) and the targets' models
/// (BattleLevel.Range.cs); a level the tutorial is played on, the tutorial's places
/// (BattleLevel.Green.cs).
/// </summary>
public static partial class BattleLevel
{
    public static string DataPath(string level)
    {
        return Path.Combine(AssetLoader.resourceRoot, "level", level + ".txt");
    }

    public static void Build(string level)
    {
        var go = new GameObject("Level");
        var loader = go.AddComponent<AssetLoader>();
        loader.ManageResource("GameUI");
        loader.ManageResource(ACache.FriendMark);
        loader.ManageResource(ACache.C4Mark);
        loader.ManageResource(ACache.MatrixMark);
        go.AddComponent<Level>();

        new GameObject("TouchManager").AddComponent<TouchManager>();

        var seeker = new GameObject("Seeker");
        seeker.AddComponent<Camera>();
        seeker.AddComponent<ASeeker>();

        var spawnPoints = new GameObject("SpawnPoints");
        var police = Child(spawnPoints, "police", true);
        var terrist = Child(spawnPoints, "terrist", true);
        var world = new GameObject("World");
        int count = 0;
        foreach (string line in File.ReadAllLines(DataPath(level)).Where(l => l.Trim().Length > 0 && !l.StartsWith("#")))
        {
            string[] cells = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            float[] values = cells.Skip(1).Select(c => float.TryParse(c, NumberStyles.Float, CultureInfo.InvariantCulture, out float v) ? v : 0f).ToArray();
            switch (cells[0])
            {
                case "server":
                    go.AddComponent(System.Reflection.Assembly.Load("Game").GetType(cells[1]));
                    break;
                case "police":
                case "terrist":
                    var point = Child(cells[0] == "police" ? police : terrist, cells[0] + count++, true).transform;
                    point.position = Position(values);
                    point.rotation = Quaternion.Euler(0f, values[3], 0f);
                    break;
                case "island":
                    var island = Child(world, "island" + count++, true);
                    island.tag = "island";
                    island.transform.position = Position(values);
                    break;
                case "box":
                case "site":
                    var box = Child(world, cells[0] + count++, true);
                    box.transform.position = Position(values);
                    box.AddComponent<BoxCollider>().size = new Vector3(values[3], values[4], values[5]);
                    if (cells[0] == "site")
                        box.AddComponent<ABlastArea>();
                    break;
                case "spawn":
                case "panel":
                case "point":
                case "target":
                case "crate":
                    Range(world, cells, values, count++);
                    break;
                case "green":
                    Green(cells, values, count++);
                    break;
            }
        }
    }

    static Vector3 Position(float[] values)
    {
        return new Vector3(values[0], values[1], values[2]);
    }
}
