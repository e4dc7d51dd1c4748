/*
 * Holds a component, a target GameObject and a field of that component, so a later Connect call
 * fills the field with the target's component of the field's type.
 */
using System.Reflection;
using com.syvanex.data;
using UnityEngine;

class PostConnector
{
    public MonoBehaviour behaviour;
    public GameObject refObj;
    public FieldInfo fieldInfo;
    public PostConnector(MonoBehaviour comp, GameObject go, FieldInfo field)
    {
        behaviour = comp;
        refObj = go;
        fieldInfo = field;
    }
    public void Connect()
    {
        // If the target lacks such a component, GetComponent yields null and the field is set to
        // that.
        Component comp = refObj.GetComponent(fieldInfo.FieldType);
        fieldInfo.SetValue(behaviour, comp);
    }
}
