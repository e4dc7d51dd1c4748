/*
 * Stacks the active children of this object in a vertical column one cell apart, going up or down.
 * Children are collected once, sorted by name and cached. Reposition does nothing until Start has
 * run, and Start runs it once.
 */
using System.Collections.Generic;
using UnityEngine;

public class GunLayout : MonoBehaviour
{
    public enum Direction
    {
        Down,

        Up
    }

    public GunLayout.Direction direction;
    public float cellWidth;
    public float cellHeight;
    private bool started;
    private readonly List<Transform> children;

    public GunLayout()
    {
        cellWidth = 200f;
        cellHeight = 100f;
        children = new List<Transform>();
    }

    public static int SortByName(Transform a, Transform b)
    {
        return string.Compare(a.name, b.name);
    }

    /// <summary>
    /// The list is rebuilt only while it is empty, so children added or removed after the first
    /// read are not picked up.
    /// </summary>
    public List<Transform> Children
    {
        get
        {
            if (children.Count == 0)
            {
                Transform parent = transform;
                children.Clear();
                for (int i = 0; i < parent.childCount; i++)
                {
                    Transform transform = parent.GetChild(i);
                    children.Add(transform);
                }
                // The name order decides the stacking order, using string.Compare's
                // culture-sensitive comparison.
                children.Sort(new System.Comparison<Transform>(GunLayout.SortByName));
            }
            return children;
        }
    }

    public void Start()
    {
        started = true;
        Reposition();
    }

    public void Reposition()
    {
        if (started)
        {
            Vector3 cellPos = Vector3.zero;
            // The first cell's centre sits half a cell from the origin. Example: Up with
            // cellHeight 100 places active children at y 50, 150 and 250.
            cellPos.y += (direction == Direction.Up ? cellHeight : -cellHeight) * 0.5f;

            for (int i = 0, c = Children.Count; i < c; ++i)
            {
                // Inactive children take no slot. activeSelf checks only the child itself, not its
                // parents.
                if (children[i].gameObject.activeSelf)
                {
                    children[i].transform.localPosition = cellPos;
                    cellPos.y += (direction == Direction.Up ? cellHeight : -cellHeight);
                }
            }
        }
    }
}
