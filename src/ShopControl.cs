/*
 * A popup that filters the enclosing ShopWindow's list by currency type. Each on* handler reads
 * the shops for the window's current item group from GameData and may keep only those passing one
 * ItemHelper test. It then hands the result to the window's list, starts the list render and hides
 * the popup. Show, Hide, ForceHide and Toggle are static and rely on the instance and tween that
 * Awake stores, so Awake must run before any of them. isVisible is the flag Toggle flips.
 */
using System.Collections.Generic;
using com.syvanex.data;
using UnityEngine;

public class ShopControl : IToolbar
{
    private static TweenTransform tweenTransform;
    private static bool isVisible;
    public static ShopControl instance { get; private set; }
    private ShopWindow window;

    public override void Awake()
    {
        base.Awake();
        instance = this;

        tweenTransform = gameObject.GetComponent<TweenTransform>();
        // The popup starts inactive until Show or Toggle turns it on.
        NGUITools.SetActive(gameObject, false);

        window = NGUITools.FindInParents<ShopWindow>(gameObject);
    }

    public void onAll()
    {
        LinkedList<Shop> shops = GameData.instance.getGroupItems(window.ItemGroup);
        Render(RechargeManager.SortItems(shops, window.ItemGroup));
    }

    public void onDiamond()
    {
        LinkedList<Shop> shops = GameData.instance.getGroupItems(window.ItemGroup);
        LinkedList<Shop> newShops = new LinkedList<Shop>();
        foreach (Shop shop in shops)
        {
            if (ItemHelper.isGem(shop))
            {
                newShops.AddLast(shop);
            }
        }
        Render(RechargeManager.SortItems(newShops, window.ItemGroup));
    }

    public void onHornor()
    {
        LinkedList<Shop> shops = GameData.instance.getGroupItems(window.ItemGroup);

        LinkedList<Shop> newShops = new LinkedList<Shop>();
        foreach (Shop shop in shops)
        {
            if (ItemHelper.isBloodGem(shop))
            {
                newShops.AddLast(shop);
            }
        }
        // Unlike onAll and onDiamond, this list and onGold's keep group order and skip
        // RechargeManager.SortItems.
        Render(newShops);
    }

    public void onGold()
    {
        LinkedList<Shop> shops = GameData.instance.getGroupItems(window.ItemGroup);

        LinkedList<Shop> newShops = new LinkedList<Shop>();
        foreach (Shop shop in shops)
        {
            if (ItemHelper.isVirtual(shop))
            {
                newShops.AddLast(shop);
            }
        }
        Render(newShops);
    }
    private void Render(LinkedList<Shop> shops)
    {
        window.list.SetDataSouce(shops);
        // The coroutine runs on the window, not on this object, so it keeps running after Hide
        // deactivates the popup.
        window.StartCoroutine(window.list.RenderTask());
        Hide();
    }

    public static void Show()
    {
        NGUITools.SetActive(instance.gameObject, true);
        tweenTransform.Play(true);
    }

    public static void Hide()
    {
        isVisible = false;

        tweenTransform.Play(false);
        // Deactivation waits for the reverse tween to finish; _Hide then unsubscribes itself so it
        // runs once per Hide.
        tweenTransform.onFinished += _Hide;
    }

    private static void _Hide(UITweener tweener)
    {
        NGUITools.SetActive(instance.gameObject, false);
        tweenTransform.onFinished -= _Hide;
    }

    public static void ForceHide()
    {
        isVisible = false;
        NGUITools.SetActive(instance.gameObject, false);
    }

    public static void Toggle()
    {
        isVisible = !isVisible;
        if (isVisible)
        {
            Show();
        }
        else
        {
            Hide();
        }
    }
}
