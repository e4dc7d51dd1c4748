/*
 * While enabled, flips every listed light 180 degrees about its local Z axis once every gap
 * seconds.
 */
using UnityEngine;

public class LightGroup : MonoBehaviour
{
    public Transform[] lights;
    public float gap = 0.5f;

    private float elapse;

    public void OnEnable()
    {
        elapse = 0f;
    }
    
	public void Update ()
    {
        elapse += Time.deltaTime;

        if (elapse >= gap)
        {
            // Subtracting gap keeps the overshoot: with gap 0.5 and elapse 0.6, the next flip
            // comes 0.4 s later.
            elapse -= gap;
            for (int i = 0; i < lights.Length; ++i)
            {
                lights[i].Rotate(0, 0, 180, Space.Self);
            }
        }
    }
}
