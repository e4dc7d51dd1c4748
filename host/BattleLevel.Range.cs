using System.IO;
using System.Linq;
using UnityEngine;
using static Scenes;

public static partial class BattleLevel
{
    /// <summary>
    /// A shooting range's object (assets/level/Range.txt):
    ///   spawn x y z yaw    the point (tag Respawn) its hero steps on
    ///   panel NAME x y z   a holder of target places (PanelNear, PanelMiddle, PanelFar, PanelBox, PanelBoxOuter)
    ///   point NAME x y z   a place under that holder, at that offset from it
    ///   target NAME        a target's model (assets/model/range/NAME.prefab) under the name its table row gives
    ///   crate NAME         a box's model, the same way
    /// The models are kept by the scene's TargetHolder.
    /// </summary>
    static void Range(GameObject world, string[] cells, float[] values, int count)
    {
        float[] place = values.Skip(1).ToArray();
        switch (cells[0])
        {
            case "spawn":
                var spawn = Child(world, "spawn" + count, true);
                spawn.tag = "Respawn";
                spawn.transform.position = Position(values);
                spawn.transform.rotation = Quaternion.Euler(0f, values[3], 0f);
                break;
            case "panel":
                new GameObject(cells[1]).transform.position = Position(place);
                break;
            case "point":
                Child(GameObject.Find(cells[1]), "point" + count, true).transform.localPosition = Position(place);
                break;
            default:
                var holder = Object.FindObjectOfType<TargetHolder>() ?? new GameObject("Targets").AddComponent<TargetHolder>();
                var model = new TargetParam { name = cells[1], resource = Prefab.Load(Path.Combine(AssetLoader.resourceRoot, "model", "range", cells[1] + ".prefab")) };
                holder.targetResources = (holder.targetResources ?? new TargetParam[0]).Concat(cells[0] == "target" ? new[] { model } : new TargetParam[0]).ToArray();
                holder.boxResources = (holder.boxResources ?? new TargetParam[0]).Concat(cells[0] == "crate" ? new[] { model } : new TargetParam[0]).ToArray();
                break;
        }
    }
}
