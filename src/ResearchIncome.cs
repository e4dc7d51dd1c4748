/*
 * Shows one research type's name, income and progress slider. It refreshes on enable and when a
 * talent of the same type gains research.
 */
using com.syvanex.data;
using UnityEngine;

public class ResearchIncome : MonoBehaviour
{
	public int type = 1;
	private UILabel value;
	private UISlider slider;

	public void Awake()
	{
		// Requires children named Value and Slider.
		value = transform.FindChild("Value").GetComponent<UILabel>();
		slider = transform.FindChild("Slider").GetComponent<UISlider>();
	}

	public void OnEnable()
	{
		Refresh();
		TalentManager.ResearchAdded += OnResearchAdded;
	}

	public void OnDisable()
	{
		TalentManager.ResearchAdded -= OnResearchAdded;
	}

	public void Refresh()
	{
		value.text = string.Format("{0}+{1}", TalentManager.GetResearchName(type), TalentManager.GetResearchIncome(type));
		slider.sliderValue = TalentManager.ResearchTalentProgress(type);
	}

	private void OnResearchAdded(int talentid, int point)
	{
		// Events for talents of other types or unknown ids are ignored.
		ResearchTalent data = GameData.instance.GetResearchTalent(talentid);
		if (data != null && data.type == type)
		{
			Refresh();
		}
	}
}
