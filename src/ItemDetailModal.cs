/*
 * Shows the detail of either an item or a role portrait, toggling between two child panels.
 * ShowItem or ShowRole stores the target and renders at once if the modal is active. If it is not,
 * OnEnable renders the stored target later, so calling either order relative to ModalMgr.Load
 * works. OnDisable clears everything, and a click on the dimmed background hides the modal.
 */
using com.syvanex.data;
using System;
using System.Collections;
using UnityEngine;

public class ItemDetailModal : BaseModal
{
    public ItemDetailControl itemDetail;
    private Item item;
    public GameObject roleDetail;
    public UITexture roleTexture;
    public UILabel roleName;
    public UILabel roleDesc;
    private Role role;

    public override void Awake()
    {
        base.Awake();
        roleTexture.transform.localScale = new Vector3(559.5f, 474, 1f);
    }

    public void Clear()
    {
        item = null;
        role = null;

        roleTexture.mainTexture = null;
        roleName.text = String.Empty;
        roleDesc.text = String.Empty;
    }

    /// <summary>
    /// Clear runs first so that only one target is ever held. An earlier role is dropped before the
    /// item is stored.
    /// </summary>
    public void ShowItem(Item item)
    {
        Clear();

        this.item = item;
        itemDetail.gameObject.SetActive(true);
        roleDetail.gameObject.SetActive(false);

        if (gameObject.activeSelf)
        {
            itemDetail.Show(item);
        }
    }

    /// <summary>
    /// The role must be non-null, because its name is read straight away. The info text defaults to
    /// an empty description.
    /// </summary>
    public void ShowRole(Role role, String info = "")
    {
        Clear();

        this.role = role;
        roleName.text = role.name;
        roleDesc.text = info;
        itemDetail.gameObject.SetActive(false);
        roleDetail.gameObject.SetActive(true);

        if (gameObject.activeSelf)
        {
            StartCoroutine(RenderTask());
        }
    }

    public override void OnEnable()
    {
        base.OnEnable();

        if (item != null)
        {
            itemDetail.Show(item);
        }

        if (role != null)
        {
            StartCoroutine(RenderTask());
        }

        // The background-click handler is set on every enable and removed on disable. This ties it
        // to the time the modal is visible.
        ModalDimmer.instance.BackgroundClicked = OnBgClicked;
    }

    public override void OnDisable()
    {
        base.OnDisable();
        Clear();
        ModalDimmer.instance.BackgroundClicked = null;
    }

    /// <summary>
    /// Waits one frame, then loads the role's large bust asset and assigns the loaded texture. A
    /// Clear during the wait leaves the role null when the path is looked up.
    /// </summary>
    IEnumerator RenderTask()
    {
        yield return 0;
        String path = CsRoleMgr.instance.GetBigBustPath(role);
        yield return loader.Load(path, true);
        roleTexture.mainTexture = AssetLoader.getResource<Texture2D>(path);
    }

    private void OnBgClicked()
    {
        ModalMgr.Hide(this);
        ModalDimmer.instance.BackgroundClicked = null;
    }
}
