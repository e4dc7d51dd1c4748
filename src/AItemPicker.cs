/*
 * A dropped item in the scene, whose behaviour depends on its type. Guns and honors spawn as
 * falling physics bodies one unit above their position; after their first collision, they turn
 * into kinematic triggers after a delay. Every other type is at once a static trigger. Trigger
 * entry reacts only to a living, user-controlled Warrior: it sends pickup or bomb requests to
 * RoomServer, or sets the Operations pick state, and trigger exit undoes the pick or bomb panel.
 * SetParams stores the DropInfo. If its time is positive, FixedUpdate counts down, blinks the
 * children during the last five seconds and destroys the object at zero.
 */
using System.Collections;
using com.syvanex.gclient;
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class AItemPicker : MonoBehaviour
{
	/// <summary>
	/// Trigger box shapes added once an item has settled. Guns use GunCenter and GunSize; every
	/// other type uses DropCenter and DropSize.
	/// </summary>
	private static readonly Vector3 GunCenter = new Vector3(0.4f, 0, 0);
    private static readonly Vector3 GunSize = new Vector3(1f, 3.2f, 3.2f);

    private static readonly Vector3 DropCenter = new Vector3(0, 0.25f, 0);
    private static readonly Vector3 DropSize = new Vector3(3, 0.5f, 3);

    public ItemType type;

    private DropInfo info = new DropInfo();
    /// <summary>
    /// Seconds left before the item is destroyed. While started is false no countdown runs, so the
    /// -1 default never expires anything.
    /// </summary>
    private float timeout = -1f;
    private bool started = false;
    /// <summary>
    /// Makes only the first collision schedule Dropping.
    /// </summary>
    private bool collisioned = false;

    /// <summary>
    /// Current visibility of the children, kept so that SetActive is called only when the blink
    /// state flips.
    /// </summary>
    private bool actived = true;
    private Transform[] subTrans;

    public int id
    {
        get { return info.dropid; }
    }

    public int itemid
    {
        get { return info.itemid; }
    }

    /// <summary>
    /// OnEnable reads para as a player id for orientation, and the bomb logic compares it with -1.
    /// Its meaning therefore depends on the type.
    /// </summary>
    public int para
    {
        get { return info.para; }
        set
        {
            info.para = value;
        }
    }

    public void OnEnable()
    {
        if (type == ItemType.Gun || type == ItemType.Honor)
        {
            // Layer 13 and layer 2 are fixed layer indices. Layer 2 is Unity's built-in Ignore
            // Raycast layer.
            NGUITools.SetLayer(gameObject, 13);
            Transform cacheTrans = transform;

            // Lifting the item by one unit lets it fall onto the ground under physics.
            Vector3 localPosition = cacheTrans.position;
            localPosition.y += 1;
            cacheTrans.position = localPosition;

            Warrior warriror = ClientManager.GetPlayer(para);
            if (warriror!=null)
            {
                // Faces the owner's view: the main camera rotation for the local user, otherwise
                // the warrior's transform rotation. It is then rolled 90 degrees about z.
                cacheTrans.rotation = warriror.isUser ? Camera.main.transform.rotation : warriror.trans.rotation;
                cacheTrans.Rotate(0, 0, 90);
            }
            else
            {
                // With no owner found, the item gets a random yaw with the same 90 degree roll.
                cacheTrans.Rotate(0, Random.Range(0, 360), 90);
            }

            if (type == ItemType.Honor)
            {
                // An honor drops the rotation set above and freezes all rotation, so it falls
                // without tipping.
                cacheTrans.localRotation = Quaternion.identity;
                rigidbody.constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY |
                                        RigidbodyConstraints.FreezeRotationZ;
            }

            // Continuous collision detection keeps the falling body from passing through thin
            // floors between physics steps.
            rigidbody.isKinematic = false;
            rigidbody.collisionDetectionMode = CollisionDetectionMode.Continuous;
            collider.enabled = true;
        }
        else
        {
            NGUITools.SetLayer(gameObject, 2);
            BoxCollider box = gameObject.GetComponent<BoxCollider>();
            if (null == box)
            {
                box = gameObject.AddComponent<BoxCollider>();
            }
            box.center = DropCenter;
            box.size = DropSize;
            box.isTrigger = true;
        
            // The rigidbody property is read again after AddComponent, so the settings below apply
            // to the newly added body as well.
            if (null == rigidbody)
            {
                gameObject.AddComponent<Rigidbody>();
            }
            if (null != rigidbody)
            {
                rigidbody.useGravity = false;
                rigidbody.isKinematic = true;
                rigidbody.constraints = RigidbodyConstraints.FreezeAll;
            }
        }
    }

    public void OnCollisionEnter(Collision collision)
    {
        if (!collisioned)
        {
            if (type == ItemType.Gun || type == ItemType.Honor)
            {
                collisioned = true;

                // Guns wait 1.5 seconds after landing before freezing, honors 1.0 second.
                StartCoroutine(Dropping(type == ItemType.Gun ? 1.5f : 1.0f));
            }
        }
    }

    /// <summary>
    /// After the delay, physics is stopped and a trigger box sized for the type is added. Every
    /// collider, including the required BoxCollider, then becomes a trigger. The item stops
    /// colliding physically but still raises OnTriggerEnter for players.
    /// </summary>
    private IEnumerator Dropping(float delay)
    {
        yield return new WaitForSeconds(delay);
        Rigidbody rigid = rigidbody;
        if (null != rigid)
        {
            rigid.useGravity = false;
            rigidbody.isKinematic = true;

            BoxCollider box = gameObject.AddComponent<BoxCollider>();
            if (type == ItemType.Gun)
            {
                box.center = GunCenter;
                box.size = GunSize;
            }
            else
            {
                box.center = DropCenter;
                box.size = DropSize;
            }
            box.isTrigger = true;
        }
        
        NGUITools.SetLayer(gameObject, 2);

        Collider[] colliders = gameObject.GetComponents<Collider>();
        foreach (Collider c in colliders)
        {
            c.isTrigger = true;
        }
    }

    protected void OnTriggerEnter(Collider tCollider)
    {
        // Null unless the collider belongs to a living Warrior controlled by the user, so other
        // players and bots never trigger anything here.
        Warrior p = GetActivator(tCollider);
        if (null != p)
        {
            switch (type)
            {
                // For bombs, para is tested against -1. Side 2 sends operation 7 only while para
                // is -1, and side 1 opens the demine panel only when para is not -1. OnTriggerExit
                // hides that panel under the same side-1 rule.
                case ItemType.Bomb:
                {
                    
                    //拆弹105c
                    if (p.side == 2)
                    {
                        if (para == -1)
                        {//请求安装
                            RoomServer.Instance.Send(new CsBombOper(p.roleid, 7));
                        }
                    }
                    else if (p.side == 1)
                    {
                        if (para != -1)
                        { //拆弹
                            BombPanel.Instance.ShowDemine(true);
                        }
                    }
                }
                    break;
                case ItemType.Gold:
                case ItemType.Honor:
                case ItemType.Box:
                {
                    RoomServer.Instance.Send(new CsPickupItem(p.roleid, id));
                }
                    break;
                // Ammo boxes can be picked up only by non-zombies, and biochem boxes only by
                // zombies.
                case ItemType.AmmoBox:
                {
                    if (!p.isZombie)
                    {
                        RoomServer.Instance.Send(new CsPickupItem(p.roleid, id));
                    }
                }
                    break;
                case ItemType.BiochemBox:
                {
                    //拾取解毒剂 108s
                    if (p.isZombie)
                    {
                        RoomServer.Instance.Send(new CsPickupItem(p.roleid, id));
                    }
                }
                    break;
                case ItemType.Gun:
                {//拾取物 107s
                    if (p.isZombie)
                    {
                        return;//选中添加 手动拾取
                    }
                    // Both ids must be set, since DropInfo leaves them at -1 by default.
                    if (id != -1 && itemid != -1)
                    {
                        Operations.Instance.SetPick(true, id, itemid);
                    }
                }
                    break;
                default:
                {
                    break;
                }
            }
        }
    }

    protected void OnTriggerExit(Collider tCollider)
    {
        Warrior p = GetActivator(tCollider);
        if (null != p)
        {
            if (type == ItemType.Gun)
            {//拾取武器
                // Leaving a gun clears the pick selection and passes -1 as the item id.
                Operations.Instance.SetPick(false, id, -1);
            }
            else if (type == ItemType.Bomb && p.side == 1 && para != -1)
            {//拆弹
                BombPanel.Instance.Hide();
            }
        }
    }

    private Warrior GetActivator(Collider c)
    {
        Warrior player = c.gameObject.GetComponent<Warrior>();
        if (null != player && player.alive && player.isUser)
        {
            return player;
        }
        return null;
    }

    /// <summary>
    /// The child list is captured here, so blinking affects only children present when the params
    /// are set. With time 0 or less the item never expires.
    /// </summary>
    public void SetParams(DropInfo info)
    {
        this.info = info;
        if (info.time > 0)
        {
            timeout = info.time;
            started = true;

            Transform cacheTrans = transform;
            subTrans = new Transform[cacheTrans.childCount];
            for (int i = 0; i < subTrans.Length; i++)
            {
                subTrans[i] = cacheTrans.GetChild(i).transform;
            }
        }
    }

    public void FixedUpdate()
    {
        if (started)
        {
            // Inside FixedUpdate, Unity returns the fixed step for Time.deltaTime, so the
            // countdown advances once per physics step.
            timeout -= Time.deltaTime;
            if (timeout < 0)
            {
                // Destroy takes effect at the end of the frame, so the pick selection can still be
                // cleared with this item's id.
                Destroy(gameObject);
                if (type == ItemType.Gun && null != Operations.Instance)
                {
                    Operations.Instance.SetPick(false, id, -1);
                }
                return;
            }

            if (timeout <= 5f)
            {
                // The visibility toggles every third of a second. At timeout 4.9, 14.7 truncates
                // to 14, which is even, so the children are hidden. At 4.6, 13.8 truncates to 13,
                // which is odd, so they are shown.
                bool active = ((int) (timeout*3f)) % 2 != 0;
                if (actived != active)
                {
                    actived = active;
                    for (int i = 0; i < subTrans.Length; i++)
                    {
                        subTrans[i].gameObject.SetActive(actived);
                    }
                }
            }
        }
    }
}
