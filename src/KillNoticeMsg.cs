/*
 * One kill-feed row, made of labels for the killer, the victim and the sketch type, a weapon
 * sprite and a headshot marker. It also holds the time it was shown, which KillNoticeMgr uses to
 * expire rows.
 */
using UnityEngine;
using DataPool = client.DataPool;

public class KillNoticeMsg : MonoBehaviour
{
    public UILabel killer;
    public UILabel deader;
    public UISprite weapon;
    public GameObject headshot;
    public UILabel sketchType;

    private Vector3 localScale = Vector3.zero;

    /// <summary>
    /// Held at MaxValue while hidden, so a hidden row never reaches the five-second expiry.
    /// </summary>
    [HideInInspector]
    public float time = float.MaxValue;

    public void Awake()
    {
        if (weapon != null)
        {
            weapon.transform.localScale = new Vector3(147.6f, 66.6f, 1);
        }
        // Base scale of the headshot marker; the pop animates down from three times this value.
        localScale = new Vector3(83f, 33f, 1);
    }

    public void Activate(bool enable, bool head = false)
    {
        time = enable ? Time.time : float.MaxValue;
        gameObject.SetActive(enable);
        headshot.SetActive(enable ? head : false);
        if (head)
        {
            TweenScale tween = TweenScale.Begin(headshot, 0.3f, localScale * 3, localScale);
            tween.method = UITweener.Method.EaseOut;
        }
        else
        {
            headshot.transform.localScale = localScale;
        }
    }

    /// <summary>
    /// Copies content and time from another row so that rows can shift without moving objects. The
    /// headshot state is copied without replaying the scale tween.
    /// </summary>
    public void Clone(KillNoticeMsg msg)
    {
        killer.text = msg.killer.text;
        deader.text = msg.deader.text;
        weapon.spriteName = msg.weapon.spriteName;
        weapon.MakePixelPerfect();
        sketchType.text = msg.sketchType.text;
        headshot.SetActive(msg.headshot.activeSelf);
        time = msg.time;
    }

    /// <summary>
    /// Sets content only; time and visibility come from Activate.
    /// </summary>
    public void Clone(string textkiller, string sprite, string textdeader, string type)
    {
        killer.text = textkiller;
        deader.text = textdeader;
        weapon.spriteName = sprite;
        weapon.MakePixelPerfect();
        sketchType.text = type;
    }
}
