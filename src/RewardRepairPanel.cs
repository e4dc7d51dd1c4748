/*
 * Shows the total repair cost of the last fight as an animated count and keeps it in step with
 * repairs while enabled. Render seeds the animation's start value from the fight detail. Repairing
 * the last equipment drives the count to zero. Repairing one item subtracts that item's cost from
 * the stored total.
 */
using UnityEngine;
using System.Collections;
using com.syvanex.data;
using com.syvanex.fight;

public class RewardRepairPanel : MonoBehaviour
{
    public CountAnimation repairCost;

    public IEnumerator Render()
    {
        ScSelfFightDetail info = CurrentRoom.selfFightDetail;
        if (info == null) yield break;

        repairCost.startValue = info.reparecost;
    }

    public void OnEnable()
    {
        FightManager.onRepairLastEquip += onLastEquipRepaired;
        EquipManager.onEquipItemRepaired += onEquipItemRepair;
    }

    public void OnDisable()
    {
        FightManager.onRepairLastEquip -= onLastEquipRepaired;
        EquipManager.onEquipItemRepaired -= onEquipItemRepair;
    }

    void onLastEquipRepaired()
    {
        repairCost.valueToChange = 0;
    }

    void onEquipItemRepair(int itemid)
    {
        ScSelfFightDetail repair = CurrentRoom.selfFightDetail;
        if (repair == null) return;

        int loss;
        repair.durableloss.TryGetValue(itemid, out loss);
        Item data = GameData.instance.getItem(itemid);
        if (data == null) return;
        
        int cost = 0;
        if (CurrentRoom.equipRepairCost.TryGetValue(itemid, out cost) && cost > 0)
        {
            repair.reparecost -= cost;
            // The total is clamped at zero, so a total of 50 minus a cost of 80 leaves 0, not -30.
            if (repair.reparecost < 0) repair.reparecost = 0;

            repairCost.valueToChange = repair.reparecost;

            // Removing the entry stops a repeat event for the same item from subtracting its cost
            // twice.
            CurrentRoom.equipRepairCost.Remove(itemid);
        }
    }
}
