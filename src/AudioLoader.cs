/*
 * Exposes the last awakened instance as a static singleton, with an AssetLoader component it adds
 * to its own game object in Awake.
 */
using UnityEngine;

public class AudioLoader : MonoBehaviour
{
    public static AudioLoader Instance { get; private set; }

    private AssetLoader assetloader = null;
    public static AssetLoader Assetloader { get { return Instance.assetloader; } }

    public void Awake()
    {
        Instance = this;
        assetloader = this.gameObject.AddComponent<AssetLoader>();
    }

    public void OnDestroy() { Instance = null; }
}
