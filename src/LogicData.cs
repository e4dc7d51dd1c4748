/*
 * Editor helper that reads a hierarchy of marker objects. As gizmos, it draws each child's own
 * children as a coloured chain of spheres, with one built-in Color per child. GetBornInfo matches
 * each child to the BornPos field of the same name. It copies world positions and rotations into
 * Loc values: a single Loc from the child itself, or a list built from the child's children.
 */
using com.syvanex.data;
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class LogicData : MonoBehaviour
{
    public void OnDrawGizmos()
    {
        // Builds the palette from Color's public static properties and leaves out black.
        PropertyInfo[] infos = typeof(Color).GetProperties(BindingFlags.Static | BindingFlags.Public);
        List<Color> colors = new List<Color>();
        foreach (var info in infos)
        {
            var c = info.GetValue(null, null) == null ? Color.black : (Color)info.GetValue(null, null);
            if (c != Color.black) colors.Add(c);
        }
        for (int i = 0; i < transform.childCount; ++i)
        {
            // Children beyond the end of the palette all reuse its last colour. For example, with
            // 8 colours, children 8 and 9 both get colors[7].
            var color = colors[Math.Min(i,colors.Count - 1)];
            GameObject go = transform.GetChild(i).gameObject;
            if (go.transform.childCount == 0) continue;
            var t = go.transform.GetChild(0);
            Gizmos.color = color;
            Gizmos.DrawSphere(t.position, 0.1f);
            // Each sphere after the first is joined to the one before it, so the grandchildren
            // form an open polyline in sibling order.
            for (int j = 1; j < go.transform.childCount; ++j)
            {
                Gizmos.DrawSphere(go.transform.GetChild(j).position, 0.1f);
                Gizmos.DrawLine(go.transform.GetChild(j).position, go.transform.GetChild(j-1).position);
            }
        }
    }

    public LogicData() { }
    private void SetBornPosSet(FieldInfo field, BornPos bornPos, GameObject go)
    {
        IList<Loc> list = new List<Loc>();
        field.SetValue(bornPos, list);
        for (int j = 0; j < go.transform.childCount; ++j)
        {
            Loc loc = new Loc();
            Transform tr = (go.transform.GetChild(j));
            var tf = tr.transform;
            var p = tf.position;
            var q = tf.rotation;
            // Unity's Vector3 and Quaternion components are copied one by one into Vec3 and Vec4.
            loc.pos = new Vec3{x=p.x,y=p.y,z=p.z};
            loc.rot = new Vec4{x=q.x,y=q.y,z=q.z,w=q.w};
            list.Add(loc);
        }
    }

    private void SetBornPos(FieldInfo field, BornPos bornPos, GameObject go)
    {
        Loc loc = new Loc();
        var t = go.transform;
        var p = t.position;
        var q = t.rotation;
        loc.pos = new Vec3 {x=p.x,y=p.y,z=p.z};
        loc.rot = new Vec4 {x=q.x,y=q.y,z=q.z,w=q.w};
        field.SetValue(bornPos, loc);
    }
	
	public BornPos GetBornInfo()
	{
		BornPos info = new BornPos();
		Type type = info.GetType();
		
		Transform root = transform;
        foreach (var field in type.GetFields(BindingFlags.Public))
        {
            if (field.FieldType == typeof(IList<Loc>))
            {
                field.SetValue(info, new List<Loc>());
            }
            else if (field.FieldType == typeof(Loc))
            {
                field.SetValue(info, new Loc());
            }
        }
        // Children whose names match no field are skipped. Fields that are neither Loc nor
        // IList<Loc> are left alone.
        for (int i = 0; i < root.childCount; ++i)
        {
            GameObject go = root.GetChild(i).gameObject;
            string name = go.name;
            var field = type.GetField(name);
            if (field == null)
            {
                continue;
            }
            if (field.FieldType == typeof(IList<Loc>))
            {
                SetBornPosSet(field, info, go);
            }
            else if (field.FieldType == typeof(Loc))
            {
                SetBornPos(field, info, go);
            }
        }
		
		return info;
	}
}
