/*
 * Renders the four decoration slots of EquipManager.purchasingActor. Each slot's item id is looked
 * up with the same position codes DecorationItem.Position uses, and each slot's RenderTask runs as
 * a coroutine on this component, so the four loads interleave.
 */
using UnityEngine;

public class Decorations : MonoBehaviour
{
    public DecorationItem head;
    public DecorationItem face;
    public DecorationItem Spine;
    public DecorationItem Pelvis;

    public void Render(int textid)
    {
        var itemid = DepotManager.GetSubjoin(EquipManager.purchasingActor.id, 101);
        StartCoroutine(head.RenderTask(itemid, textid));
        itemid = DepotManager.GetSubjoin(EquipManager.purchasingActor.id, 104);
        StartCoroutine(face.RenderTask(itemid, textid));
        itemid = DepotManager.GetSubjoin(EquipManager.purchasingActor.id, 102);
        StartCoroutine(Spine.RenderTask(itemid, textid));
        itemid = DepotManager.GetSubjoin(EquipManager.purchasingActor.id, 103);
        StartCoroutine(Pelvis.RenderTask(itemid, textid));
    }
}
