/*
 * Base form that owns an AssetLoader for its lifetime, releases loaded assets whenever it is
 * disabled, and holds one reference on FormDimmer while enabled.
 */
using UnityEngine;

public abstract class FForm : MonoBehaviour
{
    [HideInInspector]
    public AssetLoader loader;

    protected bool isShowed;

    #region MonoBehaviour functions
    public virtual void Awake()
    {
        loader = this.gameObject.GetComponent<AssetLoader>() ?? this.gameObject.AddComponent<AssetLoader>();
    }

    public virtual void OnDestroy()
    {
        this.loader.Release();
        this.loader = null;
    }

    public virtual void OnEnable()
    {
        FormDimmer.Show();
    }

    public virtual void OnDisable()
    {
        FormDimmer.Hide();
        // Assets are released on every disable, and isShowed stays false until TriggerShow runs
        // again.
        this.loader.Release();
        this.isShowed = false;
    }
    #endregion //MonoBehaviour functions

    public virtual void TriggerShow()
    {
        isShowed = true;
    }
}
