/*
 * Inspector-facing holder for a camera, a material and a background object, with private render
 * texture and child fields alongside.
 */
using UnityEngine;

public class WindowRenderStorer : MonoBehaviour
{
    RenderTexture texture;

    public Camera cameraForStore;
    public Material material;
    public GameObject background;

    GameObject child;

    void Awake()
    {
    }

    public void Store()
    {
    }

    public void Clear()
    {
    }

    public void OnDisable()
    {
    }
}
