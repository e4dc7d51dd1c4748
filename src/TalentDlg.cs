/*
 * Dialog for spending talent points. On enable it clears the selection and shows the visible point
 * total; OnShowDialog then fills the list with layers built from the unlock table. Clicked items
 * call Highlight through the static Instance, and the add button sends the focused talent to
 * TalentManager. On disable, the one-shot Closed callback learns whether any talent change
 * happened while the dialog was open.
 */
using System.Collections;
using System.Collections.Generic;
using com.syvanex.data;
using UnityEngine;

public class TalentDlg : Dialog
{
	public UIButton btnAddPoint;
	public UIButton btnClose;
	public UILabel totalPoints;

	public UILabel talentName;
	public UILabel talentDesc;

	public GameObject highLight;

	public TalentLayerMgr talentList;

	public static TalentDlg Instance { get; private set; }

	private TalentListItem focusItem;
	/// <summary>
	/// Invoked once with whether TalentChanged fired, then cleared, so callers must set it again
	/// each time the dialog opens.
	/// </summary>
	public System.Action<bool> Closed;
	private bool changed;

	public override void Awake()
	{
		Instance = this;

		UIEventListener.Get(btnAddPoint.gameObject).onClick += OnAddPoint;
		UIEventListener.Get(btnClose.gameObject).onClick += OnClose;

		// The list can be assigned in the inspector; otherwise the child named List is used.
		if (talentList == null)
		{
			talentList = transform.FindChild("List").GetComponent<TalentLayerMgr>();
		}
	}

	public void OnDestroy()
	{
		Instance = null;
	}

	public override void OnEnable()
	{
		base.OnEnable();
		Clear();
		totalPoints.text = TalentManager.VisibleTalentPoint.ToString();
		TalentManager.TalentChanged += OnTalentChanged;
	}

	public void OnShowDialog()
	{
		if (talentList != null)
		{
			StartCoroutine(RenderListTask());
		}
	}

	public override void OnDisable()
	{
		base.OnDisable();
		TalentManager.TalentChanged -= OnTalentChanged;

		// invoke callback
		if (Closed != null)
		{
			Closed(changed);
			Closed = null;
		}
	}

	public void Highlight(TalentListItem item)
	{
		focusItem = item;
		highLight.SetActive(true);
		highLight.transform.position = item.transform.position;
		// Zeroing z before adding the offset puts the highlight at local depth -0.5 regardless of
		// the item's depth.
		Vector3 pos = highLight.transform.localPosition;
		pos.z = 0f;
		highLight.transform.localPosition = pos + new Vector3(-2f, 2f, -0.5f);

		Talent data = GameData.instance.GetTalent(item.talentid);
		if (data != null)
		{
			talentName.text = data.name;
			talentDesc.text = data.info;
		}
	}

	private void Clear()
	{
		highLight.SetActive(false);
		changed = false;
		focusItem = null;
		talentName.text = string.Empty;
		talentDesc.text = string.Empty;
	}

	private void OnTalentChanged(int point)
	{
		changed = true;
		totalPoints.text = point.ToString();
	}

	private void OnAddPoint(GameObject go)
	{
		// Sends -1 when no item is focused.
		TalentManager.GoAddTalent(focusItem == null ? -1 : focusItem.talentid);
	}

	private void OnClose(GameObject go)
	{
		DialogMgr.Hide(this);
	}

	private IEnumerator RenderListTask()
	{
		List<TalentLayerData> list = new List<TalentLayerData>();
		Dictionary<int, List<int>> dic = GameData.instance.UnlockTalents;
		foreach (KeyValuePair<int, List<int>> pair in dic)
		{
			// Skips levels with no talents, and levels whose first talent is missing or needs more
			// unlock points than TalentPointMax.
			if (pair.Value.Count > 0)
			{
				Talent data = GameData.instance.GetTalent(pair.Value[0]);
				if (data == null || data.unlockPoints > GameData.instance.TalentPointMax)
				{
					continue;
				}

				TalentLayerData layerData = new TalentLayerData();
				layerData.Init(pair.Key, pair.Value);
				list.Add(layerData);
			}
		}

		talentList.SetDataSouce(list);
		// Waits for the list to finish rendering.
		yield return StartCoroutine(talentList.RenderTask());
	}
}
