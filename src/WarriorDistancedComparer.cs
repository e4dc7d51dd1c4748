using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sorts nearest first by squared distance, which avoids a square root and keeps the same order.
/// </summary>
public class WarriorDistancedComparer : IComparer<Warrior> {

    private readonly Vector3 pos;

    public WarriorDistancedComparer(Vector3 pos) {
        this.pos = pos;
    }

    public int Compare(Warrior x, Warrior y) {
        // A null on either side counts as equal, so nulls are left where they fall.
        if (x == null || y == null) {
            return 0;
        }
        // Equal distances return 0, so Compare(a,a) is 0 and swapped pairs agree.
        return (pos - x.trans.position).sqrMagnitude.CompareTo((pos - y.trans.position).sqrMagnitude);
    }
}
