/*
 * Base class for modal MonoBehaviours. Awake makes sure the GameObject has an AssetLoader.
 * Enabling shows the shared dimmer, and disabling hides it and releases loaded assets. onClose
 * passes the modal to ModalMgr.Hide.
 */
using UnityEngine;

public abstract class BaseModal : MonoBehaviour {

    [HideInInspector]
    public AssetLoader loader;

    public virtual void Awake () {
        loader = gameObject.GetComponent<AssetLoader>() ?? gameObject.AddComponent<AssetLoader>();
    }

    public virtual void OnDestroy () {
        loader.Release();
        loader = null;
    }

    public virtual void onClose () {
        ModalMgr.Hide(this);
    }

    public virtual void OnEnable () {
        ModalDimmer dimmer = ModalDimmer.instance;
        if (dimmer != null) dimmer.Show(false, true);
    }

    public virtual void OnDisable () {
        // Assets loaded while the modal was shown are released on every disable, not only on
        // destroy.
        loader.Release();

        ModalDimmer dimmer = ModalDimmer.instance;
        if (dimmer != null) dimmer.Hide();
    }
}
