/*
 * Shows one talent type's name and point total. It refreshes on enable and when a talent of that
 * type is added.
 */
using com.syvanex.data;
using UnityEngine;

public class TalentIncome : MonoBehaviour
{
	public int type = 1;
	private UILabel value;

	public void Awake()
	{
		// Requires a child named Value.
		value = transform.FindChild("Value").GetComponent<UILabel>();
	}

	public void OnEnable()
	{
		Refresh();
		TalentManager.TalentAdded += OnTalentAdded;
	}

	public void OnDisable()
	{
		TalentManager.TalentAdded -= OnTalentAdded;
	}

	public void Refresh()
	{
		value.text = string.Format("{0}+{1}", GameData.instance.GetTalentName(type), TalentManager.GetTalentPoints(type));
	}

	private void OnTalentAdded(int id, int point)
	{
		// Talents of other types and unknown ids are ignored.
		Talent data = GameData.instance.GetTalent(id);
		if (data != null && data.type == type)
		{
			Refresh();
		}
	}
}
