/*
 * Displays the monthly honor cap according to the month card. On enable, the icon is white and the
 * cap reads 3000 while card time remains; otherwise the icon is gray and the cap reads 300.
 */
using UnityEngine;
using System.Globalization;

public class HonorLimitMonth : MonoBehaviour
{
    public UISprite icon;
    public GameObject limit;
    public GameObject infinite;

    public UILabel honorLimit;
    public UILabel honorInfinite;

    public void Awake()
    {
        limit.SetActive(true);
        infinite.SetActive(false);

        honorInfinite.text = TextPool.Get(400);
    }

    public void OnEnable()
    {
        bool active = ActivityManager.leftMonthCardTime() > 0;
        icon.color = active ? Color.white : Color.gray;

        honorLimit.text = (active ? 3000 : 300).ToString(CultureInfo.InvariantCulture);
    }
}
