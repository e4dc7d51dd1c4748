/*
 * Holds the prefabs for targets and boxes, set in the inspector as name and resource pairs and
 * copied into name-keyed dictionaries at Awake. Lookups by resource name return the matching
 * prefab, or the first entry of the same array when the name is unknown.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class TargetParam {
    public string name;
    public UnityEngine.Object resource;
}

public class TargetHolder : MonoBehaviour {
    public static TargetHolder Instance { get; private set; }

    public TargetParam[] targetResources;
    public TargetParam[] boxResources;
    private readonly Dictionary<string, Object> targets;
    private readonly Dictionary<string, Object> boxs;

    public TargetHolder() {
        targets = new Dictionary<string, Object>();
        boxs = new Dictionary<string, Object>();
    }

    /// <summary>
    /// Dictionary.Add throws on a repeated name, so names must be unique within each array.
    /// </summary>
    private void Awake() {
        Instance = this;
        foreach (TargetParam target in targetResources) {
            targets.Add(target.name, target.resource);
        }
        foreach (TargetParam target in boxResources) {
            boxs.Add(target.name, target.resource);
        }
    }

    private void OnDestroy() {
        Instance = null;
    }

    /// <summary>
    /// The fallback needs at least one entry in targetResources, as GetBox needs one in
    /// boxResources.
    /// </summary>
    public Object GetTarget(string source) {
        Object target;
        if (targets.TryGetValue(source, out target)) {
            return target;
        }
        return targetResources[0].resource;
    }

    public Object GetBox(string source) {
        Object target;
        if (boxs.TryGetValue(source, out target)) {
            return target;
        }
        return boxResources[0].resource;
    }
}
