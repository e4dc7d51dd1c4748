/*
 * Drives a pre-battle window in which the player picks an equipment set from a paged carousel and
 * a character from a second carousel while a countdown runs. Render resets the two completion
 * flags, restarts the countdown, sizes both carousels and restores their saved positions. The
 * carousels' position callbacks then start coroutines that fill the page's slots and load the
 * character's full-body texture. Each page holds two sets, so set index = page * 2 + slot. A pick
 * highlights the slot and reports the set index through GameUIFacade.onPickEquip, and the enter
 * button commits the browsed role before calling GameUIFacade.onEnter.
 */
using System.Collections;
using UnityEngine;
using com.syvanex.data;
using com.syvanex.equip;
using com.syvanex.item;

public class BattleEquip : Window
{
    public DynamicListCarousel equipCarousel;
    public DynamicListCarousel roleCarousel;

    public Countdown countDown;
    public UIButton enterButton;

    /// <summary>
    /// Slot currently highlighted. It is null until the first pick and again after OnDisable, so
    /// the next pick is never skipped as a repeat.
    /// </summary>
    private BattleEquipItemSlot curItemSlot;
    /// <summary>
    /// Actor ids offered in the role carousel, indexed by carousel position. It is filled on the
    /// first Render only.
    /// </summary>
    private BetterList<int> availActors;

    /// <summary>
    /// equipTab is the equipment carousel page. selectEquip is which of that page's two slots (0 or
    /// 1) is picked.
    /// </summary>
    private int equipTab, selectEquip;
    /// <summary>
    /// roleIndex is the committed position in availActors, or -1 until Render finds the hero's
    /// current actor. tmpRoleIndex follows the role carousel and is copied into roleIndex only on
    /// entering the game.
    /// </summary>
    private int roleIndex, tmpRoleIndex;

    /// <summary>
    /// Whichever of the two loads finishes second clears IsRendering. Both flags are reset at the
    /// start of each Render.
    /// </summary>
    private bool equipRendered = false, roleRendered = false;

    /// <summary>
    /// Both indices start at -1 so that the first Render looks up the current actor's position.
    /// </summary>
    public BattleEquip()
    {
        roleIndex = -1;
        tmpRoleIndex = -1;
    }

    public override void Awake()
    {
        base.Awake();

        UIEventListener.Get(enterButton.gameObject).onClick += OnEnterGame;

        equipCarousel.onActivePosition += onEquipTabChanged;
        equipCarousel.onPreActivate += onPreActivateEquip;

        roleCarousel.onActivePosition += onRoleTabChanged;

        // 装備ボタン配置
        foreach (GameObject item in equipCarousel.items)
        {
            BattleEquipCarouselItem equipItem = item.GetComponent<BattleEquipCarouselItem>();
            foreach (BattleEquipItemSlot slot in equipItem.itemSlot)
            {
                UIEventListener.Get(slot.gameObject).onClick += onEquipPick;
            }
        }
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
    }

    #region equip carousel code

    private void onEquipTabChanged(GameObject previous, GameObject selectedItem, int position)
    {
        // Re-activating the same page, as Render does with equipTab, keeps the remembered slot,
        // but a new page starts on its left slot.
        if (equipTab != position)
        {
            selectEquip = 0;
            equipTab = position;
        }
        StartCoroutine(RenderEquipTab(selectedItem, position));
    }

    IEnumerator RenderEquipTab(GameObject selectedItem, int position)
    {
        BattleEquipCarouselItem carouselItem = selectedItem.GetComponent<BattleEquipCarouselItem>();
        if (carouselItem.itemSlot.Length > 0)
        {
            // Slots are filled before the pick below, so the pick sees each slot's new tab.
            yield return StartCoroutine(carouselItem.Render(position));
        }
        else
        {
            yield break;
        }
        // Falls back to the first slot when the page has fewer slots than the remembered index.
        if (carouselItem.itemSlot.Length <= selectEquip)
        {
            selectEquip = 0;
        }
        // Re-selects the remembered slot on the new page. onEquipPick ignores it if it is already
        // current or hidden.
        onEquipPick(carouselItem.itemSlot[selectEquip].gameObject);

        equipRendered = true;
        if (roleRendered)
        {
            IsRendering = false;
        }
    }

    /// <summary>
    /// Assigns set indices before the page shows: page 2 gets sets 4 and 5. With EquipCount 5, the
    /// check 5 &gt; 5 fails, so the right slot is hidden and gets tab -1.
    /// </summary>
    private void onPreActivateEquip(GameObject selectedItem, int tab)
    {
        BattleEquipCarouselItem item = selectedItem.GetComponent<BattleEquipCarouselItem>();
        item.itemSlot[0].tab = tab * 2;

        if (EquipManager.EquipCount > tab * 2 + 1)
        {
            item.itemSlot[1].tab = tab * 2 + 1;
            item.itemSlot[1].gameObject.SetActive(true);
        }
        else
        {
            item.itemSlot[1].tab = -1;
            item.itemSlot[1].gameObject.SetActive(false);
        }
    }

    #endregion

    #region role carousel code
    // choose role window
    private void onRoleTabChanged(GameObject previous, GameObject selectedItem, int position)
    {
        UITexture roleIcon = selectedItem.GetComponent<UITexture>();
        // The previous role's texture is dropped, so only the visible role keeps its full-body
        // image.
        if (previous != null)
        {
            UITexture previousRole = previous.GetComponent<UITexture>();
            previousRole.mainTexture = null;
        }
        // Only the browsed index changes here; roleIndex is committed in OnEnterGame.
        tmpRoleIndex = position;
        StartCoroutine(LoadActor(roleIcon, availActors[position]));
    }
    #endregion

    // 装備選択
    public void onEquipPick(GameObject sender)
    {
        BattleEquipItemSlot slot = sender.GetComponent<BattleEquipItemSlot>();
        // Clicks on the current slot or on a hidden slot (tab -1) are ignored, so onPickEquip
        // fires only on a real change.
        if (curItemSlot == slot || slot.tab < 0)
        {
            return;
        }

        if (curItemSlot != null)
        {
            curItemSlot.ActiveHighlight(false);
        }
        curItemSlot = slot;
        // Even tabs are left slots and odd tabs are right slots; for example, tab 5 gives
        // selectEquip 1.
        selectEquip = slot.tab % 2;
        curItemSlot.ActiveHighlight(true);

        if (GameUIFacade.onPickEquip != null)
        {
            GameUIFacade.onPickEquip(slot.tab);
        }
    }

    private void onCountDownPrepare(GameEvent evt)
    {
        client.CountDown data = (client.CountDown) evt.data;
        // The running job is stopped before the event's duration replaces the time.
        countDown.StopJob();
        countDown.time = data.duration;
        countDown.StartJob();
    }

    private void OnEnterGame(GameObject go)
    {
        // The browsed role is committed only when an enter handler exists; otherwise the click
        // changes nothing.
        if (GameUIFacade.onEnter != null)
        {
            roleIndex = tmpRoleIndex;
            GameUIFacade.onEnter();
        }
    }

    public override IEnumerator Render()
    {
        IsRendering = true;
        equipRendered = false;
        roleRendered = false;

        countDown.StopJob();
        countDown.time = Status.PrepareRemainTime;
        countDown.StartJob();

        // Two sets per page, rounded up: 5 sets give (5 + 1) / 2 = 3 pages.
        equipCarousel.SetItemCount((EquipManager.EquipCount + 1) / 2);
        equipCarousel.SetActivePosition(equipTab, true);

        if (availActors == null)
        {
            int currentSide = client.DataPool.HeroSide;
            // Single-side matches and biochem mode request actors for the fixed side value 4
            // instead of the hero's side.
            if (!client.DataPool.IsBothSides || client.DataPool.IsBiochemMode)
            {
                currentSide = 4;
            }

            availActors = EquipManager.getAvailActor(currentSide);
        }

        // 初始化角色索引
        if (roleIndex == -1)
        {
            // Selects the position of the actor currently set for the hero's side. If that actor
            // is not in the list, roleIndex stays -1.
            int actorid = EquipManager.GetActorid(client.DataPool.HeroSide);

            for (int i = 0; i < availActors.size; i++)
            {
                if (availActors[i] == actorid)
                {
                    roleIndex = i;
                    break;
                }
            }
        }
        // Browsing restarts from the committed role, which drops any uncommitted browse from an
        // earlier showing.
        tmpRoleIndex = roleIndex;
        roleCarousel.SetItemCount(availActors.size);
        roleCarousel.SetActivePosition(roleIndex, true);
        yield break;
    }

    IEnumerator LoadActor(UITexture icon, int actorid)
    {
        // The actor choice is reported before the texture loads, so listeners hear it even when no
        // image path exists.
        if (GameUIFacade.onActor != null)
        {
            GameUIFacade.onActor(actorid);
        }

        Role data = CsRoleMgr.instance.GetRoleById(actorid);
        string path = CsRoleMgr.instance.GetFullBodyPath(data);
        if (path == null)
        {
            // Without a full-body path the coroutine ends here and leaves roleRendered unchanged.
            yield break;
        }

        AssetLoader loader = WindowMgr.current.loader;
        yield return loader.Load(path, true);

        Texture2D tex2d = AssetLoader.getResource<Texture2D>(path);
        icon.mainTexture = tex2d;
        // Places the image at the role's own offset less 36; for example, offsetX 10 gives x =
        // -26.
        icon.transform.localPosition = new Vector3(data.offsetX - 36, 0, 0);
        icon.uvRect = new Rect(0, 0, 1, 1);
        roleRendered = true;
        if (equipRendered)
        {
            IsRendering = false;
        }
    }

    public override void OnDisable()
    {
        base.OnDisable();

        // Clearing the reference means the first pick after reopening is not ignored as a repeat
        // of the old slot.
        if (curItemSlot != null)
        {
            curItemSlot.ActiveHighlight(false);
            curItemSlot = null;
        }
    }
}
