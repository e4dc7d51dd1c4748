using com.syvanex.data;
using UnityEngine;

/// <summary>
/// The buy buttons of the ammo purchase: one for the gem shop row and one for the gold shop row,
/// each showing the price of the chosen number of groups and buying that many.
/// </summary>
public class BulletBuyGroup : MonoBehaviour
{
    public GameObject gemBuy;
    public UILabel gemPrice;
    public GameObject goldBuy;
    public UILabel goldPrice;

    Shop gemShop;
    Shop goldShop;
    int countGroup = 1;

    public void Awake()
    {
        UIEventListener.Get(gemBuy).onClick += OnBuyGem;
        UIEventListener.Get(goldBuy).onClick += OnBuyGold;
    }

    /// <summary>
    /// Either shop row may be missing; its button is then hidden.
    /// </summary>
    public void SetAmmo(Shop gem, Shop gold)
    {
        gemShop = gem;
        goldShop = gold;
        NGUITools.SetActive(gemBuy, gemShop != null);
        NGUITools.SetActive(goldBuy, goldShop != null);
        Refresh();
    }

    public int CountGroup
    {
        set
        {
            countGroup = value;
            Refresh();
        }
    }

    void Refresh()
    {
        if (gemShop != null)
            gemPrice.text = (GameData.GetPrice(gemShop) * countGroup).ToString();
        if (goldShop != null)
            goldPrice.text = (GameData.GetPrice(goldShop) * countGroup).ToString();
    }

    void OnBuyGem(GameObject go)
    {
        Buy(gemShop);
    }

    void OnBuyGold(GameObject go)
    {
        Buy(goldShop);
    }

    void Buy(Shop shop)
    {
        if (shop != null && UserManager.CanBuy(shop, countGroup, false) >= 0)
            DepotManager.SendBuy(shop.id, countGroup);
    }
}
