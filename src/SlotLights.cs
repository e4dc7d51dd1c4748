/*
 * Every half second, flips each light's z rotation by 180 degrees (for example 30 to 210 and back)
 * until the component is disabled.
 */
using System.Collections;
using UnityEngine;

public class SlotLights : MonoBehaviour
{
    public Transform[] lights;

    public void OnEnable()
    {
        StartCoroutine(Moving());
    }

    private IEnumerator Moving()
    {
        while (enabled)
        {
            yield return new WaitForSeconds(0.5f);
            foreach (Transform light in lights)
            {
                Vector3 v3 = light.localEulerAngles;
                v3.z = ((int)v3.z + 180) % 360;
                light.localEulerAngles = v3;
            }
        }
    }
}
