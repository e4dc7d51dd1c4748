/*
 * Shows floating Message3D texts under whichever ATrophyMessage object most recently woke; Awake
 * records it as a static anchor and OnDestroy clears it. Every Show overload goes through Create,
 * which returns null when there is no anchor, so showing then does nothing.
 */
using UnityEngine;

public class ATrophyMessage : MonoBehaviour
{
    private static GameObject instance;
    public void Awake()
    {
        instance = gameObject;
    }
    public void OnDestroy()
    {
        instance = null;
    }

    public static void Show(string text)
    {
        Create(text);
    }

    public static void Show(string text, Color color)
    {
        Message3D msg = Create(text);
        if (msg != null)
        {
            msg.Color = color;
        }
    }

    public static void Show(string text, Color color, Vector3 position)
    {
        Message3D msg = Create(text);
        if (msg != null)
        {
            msg.Color = color;
            msg.Set(false, position);
        }
    }

    private static Message3D Create(string text)
    {
        if (instance == null)
        {
            return null;
        }

        GameObject prototype = ACache.GetPrototype("Message3D");
        // The new message is parented to the anchor with its local position, rotation and scale
        // reset, so it takes the anchor's placement.
        GameObject go = Spawner.Create(prototype, false, true);
        Transform t2 = go.transform;
        t2.parent = instance.transform;
        t2.localPosition = Vector3.zero;
        t2.localRotation = Quaternion.identity;
        t2.localScale = Vector3.one;
        Message3D msg = go.GetComponent<Message3D>();
        msg.Content = text;
        return msg;
    }
}
