/*
 * Keeps up to three kill lines, built from text 75 with the killer, the weapon icon path and the
 * victim, and stacks them downward under this object. Each kill adds a line, and all lines are
 * destroyed two seconds after the latest kill. It listens to the Notice_Kill event from Awake
 * until OnDestroy.
 */
using client;
using client.data;
using com.syvanex.data;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class KillMessage : MonoBehaviour
{

    public readonly LinkedList<GameObject> messageItems;
    public GameObject prefab;
    /// <summary>
    /// Vertical spacing between lines: slot n sits at -itemHeight*n.
    /// </summary>
    public int itemHeight;

    public KillMessage()
    {
        messageItems = new LinkedList<GameObject>();
        itemHeight = 35;
    }

    public void Awake()
    {
        EventManager.AddListener(BattleEvent.Notice_Kill, onBattleKill);
    }

    private void onBattleKill(GameEvent evt)
    {
        KillNotice data = (KillNotice)evt.data;
        StopAllCoroutines();
        PlayerData killerdata = DataPool.GetPlayerData(data.killerid);
        // A player without data shows as an empty name.
        string killer = killerdata != null ? killerdata.name : string.Empty;
        PlayerData deaddata = DataPool.GetPlayerData(data.deadid);
        string deadder = deaddata != null ? deaddata.name : string.Empty;

        string message;
        Item item = GameData.instance.getItem(data.weaponid);
        message = TextPool.Get(75, killer, GameData.instance.GetIconStretchPath(item), deadder);
        AddMessageItem(message);
        // Stopping before restarting resets the two-second clear timer, so lines stay while kills
        // keep coming.
        StopAllCoroutines();
        StartCoroutine(ClearMessages());
    }

    void OnEnable()
    {
        // Deactivation stops coroutines, so leftover lines are scheduled for clearing again when
        // the object is re-enabled.
        if (messageItems.Count > 0)
        {
            StartCoroutine(ClearMessages());
        }
    }

    void AddMessageItem(string content)
    {
        if (messageItems.Count < 3)
        {
            GameObject obj = NGUITools.AddChild(gameObject, prefab);
            obj.GetComponent<NGUIHTML>().html = content;
            obj.transform.localPosition = new Vector3(0, -itemHeight * messageItems.Count, 0);
            messageItems.AddLast(obj);
        }
        else
        {
            // With three lines, each line takes the position of the one above it. The top, oldest
            // line then moves to the bottom slot, gets the new text and is moved to the end of the
            // list, so the list order matches the screen order.
            LinkedListNode<GameObject> last = messageItems.Last, current;
            GameObject itemBody;
            while ((current = last.Previous) != null)// place current item last. then get last item first
            {
                itemBody = last.Value;
                itemBody.transform.localPosition = current.Value.transform.localPosition;
                last = current;
            }
            itemBody = last.Value;
            itemBody.transform.localPosition = new Vector3(0, -itemHeight * 2, 0);
            itemBody.GetComponent<NGUIHTML>().html = content;

            messageItems.Remove(last);
            messageItems.AddLast(last);
        }
    }

    IEnumerator ClearMessages()
    {
        yield return new WaitForSeconds(2.0f);

        foreach (GameObject item in messageItems)
        {
            if (item != null)
            {
                Destroy(item);
            }
        }
        // Emptying the list lets the next AddMessageItem start again at slot 0.
        messageItems.Clear();
    }

    public void OnDestroy()
    {
        EventManager.RemoveListener(BattleEvent.Notice_Kill, onBattleKill);
    }
}
