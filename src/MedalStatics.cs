using UnityEngine;

/// <summary>
/// The gold, silver and bronze medal counts of a player.
/// </summary>
public class MedalStatics : MonoBehaviour
{
    public UILabel gold;
    public UILabel silver;
    public UILabel tong;

    public void SetCount(MetalCount count)
    {
        gold.text = count.gold.ToString();
        silver.text = count.silver.ToString();
        tong.text = count.tong.ToString();
    }
}
