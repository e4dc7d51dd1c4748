/*
 * Shows an equipment set's star score and its def, fire and move bars from
 * EquipManager.getEquipScore. It zeroes them when disabled so old values do not remain.
 */
using System.Globalization;
using UnityEngine;

public class BattleEquipDetail : MonoBehaviour {
	public UILabel starScore;
	public UISlider defbar;
	public UISlider firebar;
	public UISlider movebar;

	public void Render(int tab)
	{
		EquipManager.EquipScore score = EquipManager.getEquipScore (tab);

		starScore.text = score.score.ToString(CultureInfo.InvariantCulture);

		defbar.sliderValue = score.def;
		firebar.sliderValue = score.fire;
		movebar.sliderValue = score.move;
	}

	public void OnDisable()
	{
		starScore.text = "0";

		defbar.sliderValue = 0;
		firebar.sliderValue = 0;
		movebar.sliderValue = 0;
	}
}
