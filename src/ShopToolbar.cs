/*
 * Tab buttons for ShopWindow. OnAction dispatches a click to "on" plus the sender's name. Each
 * handler sets the window's item group (1 weapon, 2 armor, 3 grenade, 4 ammo, 8 hot) and
 * re-renders the window.
 */
using UnityEngine;

public class ShopToolbar : TabToolbar
{
    private ShopWindow window;

    public override void Awake()
    {
        base.Awake();
        window = NGUITools.FindInParents<ShopWindow>(gameObject);
    }

    public void onAmmo()
    {
        window.ItemGroup = 4;
        StartCoroutine(window.Render());
    }

    public void onArmor()
    {
        window.ItemGroup = 2;
        StartCoroutine(window.Render());
    }

    public void onGrenade()
    {
        window.ItemGroup = 3;
        StartCoroutine(window.Render());
    }

    public void onHot()
    {
        window.ItemGroup = 8;
        StartCoroutine(window.Render());
    }

    public void onWeapon()
    {
        window.ItemGroup = 1;
        StartCoroutine(window.Render());
    }

    public override void OnAction(GameObject sender)
    {
        // A sender name with no matching handler is ignored because no receiver is required.
        base.SendMessage("on" + sender.name, SendMessageOptions.DontRequireReceiver);
    }
}
