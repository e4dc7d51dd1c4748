/*
 * Lists the possible prizes for the static type: Common shows type-1 gachas, and Super shows
 * type-3 gachas followed by type-2 gachas. OnShowDialog hands the list to prizes and starts their
 * render, and close hides the dialog.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using com.syvanex.data;

public class GachaListDialog : Dialog
{
    public enum Type
    {
        Common,
        Super,
    }
    /// <summary>
    /// Static and shared by every instance, so it must be set before OnShowDialog runs.
    /// </summary>
    public static Type type;
	public GameObject close;
	public GachPrizeMgr prizes;

    public override void Awake()
    {
        UIEventListener.Get(close).onClick += OnClose;
    }

    void OnClose(GameObject go)
    {
        DialogMgr.Hide(this, false);
    }

    public void OnShowDialog()
    {
        var list = new LinkedList<GemGacha>();
        switch (type)
        {
            case Type.Common:
                list = GameData.instance.GetTypeGachas(1);
                break;
            case Type.Super:
                // Type-3 entries are appended first so they lead the Super list.
                var hero = GameData.instance.GetTypeGachas(3);
                foreach (var gacha in hero)
                    list.AddLast(gacha);
                var curical = GameData.instance.GetTypeGachas(2);
                foreach (var gacha in curical)
                    list.AddLast(gacha);
                break;
        }
        prizes.SetDataSouce(list);
        StartCoroutine(prizes.RenderTask());
    }
}
