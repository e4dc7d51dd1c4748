/*
 * Pre-round zombie picker. On enable it starts the countdown from Status.PrepareRemainTime, fills
 * the role list once from CsRoleMgr's zombies and renders ZombieItemList. A pick of an owned
 * zombie before locking is reported through GameUIFacade.onActor and marked by the highlight.
 * Otherwise the list selection reverts to the last accepted item. Start sets DataPool.ActorLocked
 * and calls onEnter, and after that every pick reverts.
 */
using System.Collections.Generic;
using com.syvanex.data;
using UnityEngine;
using client;

public class ZombieSelectWindow : Window
{
    public UIButton start;
    public CountTimer timer;
    public ZombieItemList zombieList;
    public Transform highlight;
    private readonly List<Role> roles = new List<Role>();
    private BaseListItem<Role> selectedItem;

    public override void Awake()
    {
        base.Awake();
        UIEventListener.Get(start.gameObject).onClick += OnStartClicked;
        zombieList.onItemSelected += OnZombieSelected;
        highlight.gameObject.SetActive(false);
        // Widens the start button's hit area. A missing collider is skipped.
        var collider = (BoxCollider)start.collider;
        if (collider != null)
        {
            collider.size = new Vector3(220, 64, 1);
        }
    }

    private void OnStartClicked(GameObject go)
    {
        DataPool.ActorLocked = true;
        if (GameUIFacade.onEnter != null)
        {
            GameUIFacade.onEnter();
        }
    }

    private void OnZombieSelected(BaseListItem<Role> item)
    {
        if (zombieList.selectedItem != null)
        {
            // While locked, or when the role is not owned, the previous accepted item is
            // reselected. With no earlier choice, nothing is restored and onActor is not called.
            if (DataPool.ActorLocked || !EquipManager.Contain(zombieList.selectedItem.data.id))
            {
                if (selectedItem != null)
                {
                    zombieList.SetSelectedItem(selectedItem.data);
                }
            }
            else
            {
                selectedItem = item;
                if (GameUIFacade.onActor != null)
                {
                    GameUIFacade.onActor(zombieList.selectedItem.data.id);
                }
                highlight.gameObject.SetActive(true);
                // The highlight sits at the grid's offset plus the item's offset, shifted 2 units
                // along negative z.
                highlight.localPosition = zombieList.grid.transform.localPosition + selectedItem.transform.localPosition + 2 * Vector3.back;
            }
        }
    }

    public void OnEnable()
    {
        timer.Setup(Status.PrepareRemainTime);
        // Clearing the accepted item means a pick refused after re-entering has no earlier choice
        // to fall back to.
        selectedItem = null;
        // The roles are filled only on the first enable, and later enables reuse the same list.
        if (roles.Count < 1)
        {
            roles.Clear();
            foreach (var role in CsRoleMgr.instance.zombies)
            {
                roles.Add(role);
            }
        }
        zombieList.SetDataSouce(roles);
        StartCoroutine(zombieList.RenderTask());
    }

    public override void OnDisable()
    {
        base.OnDisable();
        highlight.gameObject.SetActive(false);
    }
}
