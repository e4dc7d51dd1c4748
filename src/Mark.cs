/*
 * Draws its children as a gizmo chain in MarkColor. When isRing is set, it closes the loop back to
 * the first child.
 */
using UnityEngine;

public class Mark : MonoBehaviour 
{
	public Color MarkColor = Color.yellow;
	public bool isRing;

    public void OnDrawGizmos()
    {
        if (transform.childCount > 0)
        {
            var t = transform.GetChild(0);
            Gizmos.color = MarkColor;
            Gizmos.DrawSphere(t.position, 0.1f);
            for (int j = 1; j < transform.childCount; ++j)
            {
                t = transform.GetChild(j);
                Gizmos.DrawSphere(t.position, 0.1f);
                Gizmos.DrawLine(t.position, transform.GetChild(j - 1).position);
            }
            // The closing line needs two points. With a single child it would join the child to
            // itself.
            if (isRing && transform.childCount > 1)
            {
                Gizmos.DrawLine(transform.GetChild(transform.childCount-1).position, transform.GetChild(0).position);
            }
        }
    }
}
