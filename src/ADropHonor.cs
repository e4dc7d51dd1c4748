/*
 * Shows a dropped honor item at one of three visual tiers and, when it can be picked up, attaches
 * a fresh effect instance. The tier comes from the amount and the current game reward's game type.
 */
using client;
using com.syvanex.data;
using UnityEngine;

public class ADropHonor : MonoBehaviour
{
    public enum HonorTag
    {
        Gold, Silver, Copper
    }

    public GameObject effect;
    public Transform effectPos;

    public GameObject gold;
    public GameObject silver;
    public GameObject copper;


    /// <summary>
    /// The effect instance this component created. It is destroyed before any replacement, so
    /// repeated Set calls keep at most one.
    /// </summary>
    private GameObject effectObj;



    public void Set(int amount, bool pickable)
    {
        // Exactly one of the three tier objects ends up active.
        HonorTag tag = CalcHonorLevel(amount);
        gold.SetActive(tag == HonorTag.Gold);
        silver.SetActive(tag == HonorTag.Silver);
        copper.SetActive(tag == HonorTag.Copper);

        if (effectObj != null)
        {
            Destroy(effectObj);
            effectObj = null;
        }

        if (pickable)
        {
            effectObj = (GameObject)Instantiate(effect);
            Transform trans = effectObj.transform;
            trans.parent = effectPos;
            trans.localPosition = Vector3.zero;
            trans.localRotation = Quaternion.identity;
        }
    }

    public static HonorTag CalcHonorLevel(int amount)
    {
        GameReward reward = DataPool.CurrentGameReward;
        if (reward != null)
        {
            // Game type 0 gives Copper up to 3, Silver at 4 and Gold from 5. Any other type gives
            // Copper up to 7, Silver at 8 to 9 and Gold from 10. For example, amount 8 gives Gold
            // in type 0 and Silver otherwise. Without a reward, every amount gives Copper.
            if (reward.gameType == 0)
                return amount < 5 ? (amount <= 3 ? HonorTag.Copper : HonorTag.Silver) : HonorTag.Gold;
            else
                return amount < 10 ? (amount <= 7 ? HonorTag.Copper : HonorTag.Silver) : HonorTag.Gold;
        }

        return HonorTag.Copper;
    }
}
