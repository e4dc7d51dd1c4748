/*
 * Copies the public alpha into the alpha of the renderer's shared material color, only on frames
 * where it changed.
 */
using UnityEngine;

public class AlphaController : MonoBehaviour
{

    public float alpha;

    private float storedAlpha;

    private MeshRenderer meshRenderer;

    public void Awake()
    {
        meshRenderer = this.GetComponent<MeshRenderer>();
    }

    public void Update()
    {
        if (this.alpha != this.storedAlpha)
        {
            Color color = this.meshRenderer.sharedMaterial.color;
            color.a = this.storedAlpha = this.alpha;
            this.meshRenderer.sharedMaterial.color = color;
        }
    }
}
