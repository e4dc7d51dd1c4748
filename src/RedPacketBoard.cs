using System.Collections;
using com.syvanex.shop;
using UnityEngine;

/// <summary>
/// The red packet banner: offers a packet with its message until it runs out; a click grabs it,
/// and the result's message shows a moment before the banner hides.
/// </summary>
public class RedPacketBoard : MonoBehaviour
{
    /// <summary>
    /// Seconds the result stays shown.
    /// </summary>
    const float ResultTime = 3f;

    public UILabel message;
    public GameObject grab;

    /// <summary>
    /// Shown while the packet was grabbed, and while it was missed.
    /// </summary>
    public GameObject got;
    public GameObject missed;

    int hongbaoid;
    int showing;

    public void Awake()
    {
        UIEventListener.Get(grab).onClick += OnGrab;
    }

    public void Startup(int id, string text, float remain)
    {
        hongbaoid = id;
        message.text = text;
        NGUITools.SetActive(gameObject, true);
        NGUITools.SetActive(grab, true);
        NGUITools.SetActive(got, false);
        NGUITools.SetActive(missed, false);
        StartCoroutine(HideAfter(remain));
    }

    public void Finish(string text, bool gained)
    {
        message.text = text;
        NGUITools.SetActive(grab, false);
        NGUITools.SetActive(got, gained);
        NGUITools.SetActive(missed, !gained);
        StartCoroutine(HideAfter(ResultTime));
    }

    void OnGrab(GameObject go)
    {
        NGUITools.SetActive(grab, false);
        GsServer.Instance.Send(new CsGetHongbao(hongbaoid));
    }

    /// <summary>
    /// Hides the banner after a while unless something else was shown on it meanwhile.
    /// </summary>
    IEnumerator HideAfter(float seconds)
    {
        int shown = ++showing;
        yield return new WaitForSeconds(seconds);
        if (shown == showing)
            NGUITools.SetActive(gameObject, false);
    }
}
