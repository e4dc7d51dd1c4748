/*
 * Guide text box that finds its child "label" and the optional "bgMsg", "Skip" and "Next" children
 * by name in Awake; Next raises Click and Skip quits the current hero's role.
 */
using System;
using UnityEngine;

public class GuideLabel : MonoBehaviour
{
    private string text;

    [HideInInspector]
    public Transform cachedTrans;

    [HideInInspector]
    public UILabel label;
    [HideInInspector]
    public UISprite bgMsg;

    /// <summary>
    /// Raised by the Next button; owners subscribe in their own Awake.
    /// </summary>
    [HideInInspector]
    public Action Click;

    private UIButton skip;
    private UIButton next;

    /// <summary>
    /// Write-only. While the object is inactive the text is only cached, and OnEnable copies it to
    /// the label.
    /// </summary>
    public string Text
    {
        set
        {
            text = value;
            if (gameObject.activeSelf)
                label.text = text;
        }
    }

    protected virtual void Awake()
    {
        cachedTrans = transform;
        // The "label" child is required; if it is missing, GetComponent is called on null and
        // Awake throws.
        label = transform.FindChild("label").GetComponent<UILabel>();

        var bg = transform.FindChild("bgMsg");
        if (bg != null)
            bgMsg = bg.GetComponent<UISprite>();

        var ski = transform.FindChild("Skip");
        if (ski != null)
        {
            skip = ski.GetComponent<UIButton>();
            UIEventListener.Get(skip.gameObject).onClick += OnSkip;
        }

        var nex = transform.FindChild("Next");
        if (nex != null)
        {
            next = nex.GetComponent<UIButton>();
            UIEventListener.Get(next.gameObject).onClick += OnNext;
        }
    }

    protected virtual void OnEnable()
    {
        // Applies text that was set while the object was hidden.
        label.text = text;
    }

    void OnSkip(GameObject go)
    {
        ClientManager.RoleQuit(client.DataPool.HeroID);
    }

    void OnNext(GameObject go)
    {
        if (Click != null)
            Click();
    }
}
