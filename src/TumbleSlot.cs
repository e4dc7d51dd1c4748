/*
 * Animates one slot reel. Startup records the target card and a delay, and Update then scrolls the
 * cells upward with wrap-around, speeding up, for 2.7 seconds. It then snaps the target cell into
 * place and raises Completed half a second later. IsStartup stays true from Startup until that
 * notification, and Restore or disabling returns the cells to name order at index 0.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class TumbleSlot : MonoBehaviour
{
	public int slotSize = 128;
	public SlotCell[] slots;
	public GameObject empty;
	public GameObject effectFocus;

	private GameObject effectObj;

	private float size;
	private float time;
	private float speed;
	private bool startup;
	private int focusid = -1;
	private int focusIndex;
	private float delay;
	private bool fixing;

	public event Action Completed;

    public bool IsStartup
    {
        get { return startup; }
    }

    public void Awake()
	{
		// Total height of the loop; a cell that passes one cell's height moves down by this
		// amount.
		size = slots.Length * slotSize;
        Restore(true);
	}

	public void OnDisable()
    {
        Focus(0, true);
		if (effectObj != null) {
			Destroy(effectObj);
			effectObj = null;
		}
    }

	public void Update()
	{
		if (!startup || fixing)
			return;

		if (delay > 0)
		{
			delay -= Time.deltaTime;
			return;
		}

		if (startup)
            UnFocus();

		// 滚动所有的格子
		if (speed < 1000) {
			// Speeds up at 1000 units per second per second and caps at 1000, so it reaches full
			// speed after one second.
			speed += 1000 * Time.deltaTime;
			if (speed > 1000)
				speed = 1000;
		}

        float step = speed * Time.deltaTime;

        for (int i = 0; i < slots.Length; i++)
		{
		    // 向上滚动，滚动速度使用换算值
		    float y = slots[i].transform.localPosition.y + step;
		    // For example, with 8 cells of 128 (size 1024), a cell moving from 120 to 130 wraps to
		    // -894.
		    if (y >= slotSize) // 超前
		        y -= size;
		    slots[i].transform.localPosition = Vector3.up*y;
		}

		time += Time.deltaTime;
		if (time >= 2.7f)
		{
			Focus(focusIndex, false);
			// fixing stops further scrolling during the half second before NotifyComplete.
			fixing = true;
			AudioTools.PlayAudio(46);
			Invoke("NotifyComplete", 0.5f);
		}
	}

	public void Startup(int id, float wait)
	{
		time = 0;
		speed = 0;
		focusid = id;

	    TweenPosition.Begin(empty, 0.3f, Vector3.left*100);
		
		focusIndex = GetFocus(focusid);
		// The extra 0.3 s matches the tween that slides the empty object aside.
		delay = wait + 0.3f;

		startup = true;
		fixing = false;
	}

    public void Restore(bool tween = true)
    {
		focusid = -1;
        Sort(0, true);
        if (tween)
        {
            TweenPosition.Begin(empty, 0.25f, Vector3.zero);
        }
        else
        {
            empty.transform.localPosition = Vector3.zero;
        }
		
		if (effectObj != null) {
			Destroy(effectObj);
			effectObj = null;
		}
    }
	
	public void Focus()
	{
		// The highlight effect is created once, and kept only for a positive card id that
		// Strengthener reports as paired.
		if(focusid > 0 && Strengthener.HasPair(focusid)) {
			if(null == effectObj) {
				effectObj = (GameObject)Instantiate(effectFocus, transform.position, transform.rotation);
				effectObj.transform.parent = transform;
				effectObj.transform.localPosition = Vector3.back;
			}
		} else {
			UnFocus();
		}
	}

	private void UnFocus()
	{
		if (effectObj != null) {
			Destroy(effectObj);
			effectObj = null;
		}
	}
	
	
	private void Focus(int index, bool forceAbort)
	{
		Sort(index);
		if (forceAbort)
			startup = false;
	}

    /// <summary>
    /// 找到指定牌的队列位置
    /// </summary>
    /// <param name="id">牌ID</param>
    /// <returns>队列位置</returns>
    private int GetFocus(int id)
	{
		for (int i = 0; i < slots.Length; i++)
		{
		    if (id == slots[i].cardid)
		        return i;
		}

		return -1;
	}

	/// <summary>
	/// 滚动结束
	/// </summary>
	private void NotifyComplete()
	{
		startup = false;
		fixing = false;
		if (Completed != null)
			Completed();
	}

	/// <summary>
	/// 格子重新排序，index 是指定定格的索引值
	/// </summary>
	/// <param name="index"></param>
	/// <param name="visible"></param>
	private void Sort(int index = 0, bool visible = false)
	{
		// Cells are first reordered by name, so index always refers to the name order.
		Array.Sort(slots, SlotCellSorter.Instance);

		for (int i = 0; i < slots.Length; i++)
		{
            // The cell at index lands at y 0 and earlier cells go below. For example, with index
            // 3, slotSize 128 and 8 cells, cell 4 is at -128, while cell 2 computes 128 and wraps
            // to -896.
            float y = (index - i)*slotSize;
		    if (y >= slotSize) // 超前
		        y -= size;
		    slots[i].transform.localPosition = Vector3.up*y;
            if (visible)
                slots[i].gameObject.SetActive(true);
		}
	}
}

public class SlotCellSorter : IComparer<SlotCell>
{
	public static SlotCellSorter Instance = new SlotCellSorter();
	
	public int Compare(SlotCell x, SlotCell y)
	{
		// Compares object names case-insensitively with the invariant culture.
		return string.Compare(x.name, y.name, true, CultureInfo.InvariantCulture);
	}
}
