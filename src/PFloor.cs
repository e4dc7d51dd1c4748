/*
 * Caches the world height of the box's top face once, then sends it as a Floor message to the root
 * of anything touching it.
 */
using UnityEngine;

/////////////////
/// 地板碰撞体 ///
/////////////////
// 注意：该碰撞体需要保持水平，也就是其UP正方向应朝向(0, 1, 0)
[RequireComponent(typeof(BoxCollider))]
public class PFloor : MonoBehaviour
{
    // 该碰撞体垂直方向高度
    private float y;

    public void Awake()
    {
        // 获取碰撞体高度
        BoxCollider box = (BoxCollider)collider;
        // For example, position.y 0, center.y 0.5 and size.y 1 give a floor height of 1.
        this.y = this.transform.position.y + box.center.y + box.size.y * 0.5f;
    }

    public void OnCollisionEnter(Collision collision)
    {
        this.NotifyActivator(collision);
    }

    public void OnCollisionStay(Collision collision)
    {
        this.NotifyActivator(collision);
    }

    /******************** Private methods ********************/

    // 通知角色地板高度变阿华
    private void NotifyActivator(Collision collision)
    {
        GameObject go = NGUITools.GetRoot(collision.gameObject);
        // DontRequireReceiver avoids an error when the root has no Floor handler.
        go.SendMessage("Floor", this.y, SendMessageOptions.DontRequireReceiver);
    }
}
