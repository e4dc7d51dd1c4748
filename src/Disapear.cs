/*
 * Fades the object's material tint alpha from 1 to 0 over disapearTime seconds, then destroys it;
 * with 2 seconds, the alpha is 0.75 after 0.5 seconds.
 */
using System;
using UnityEngine;

public class Disapear : MonoBehaviour
{
    public void Start()
    {
        this.bornTime = Time.time;
        this.color = Color.white;
        this.material = base.renderer.material;
    }

    public void Update()
    {
        this.color.a = 1f - (Time.time - this.bornTime) / this.disapearTime;
        // On the last frame the object is destroyed instead of receiving a non-positive alpha.
        if (this.color.a <= 0f)
        {
            UnityEngine.Object.Destroy(base.gameObject);
            return;
        }
        this.material.SetColor("Tint", this.color);
    }

    public float disapearTime;

    private float bornTime;

    private Color color;

    private Material material;
}
