/*
 * One row of Columns talent cells with an optional lock overlay. The overlay tracks spent research
 * points and is re-evaluated whenever research is added.
 */
using UnityEngine;

public class EquipTalentLayer : MonoBehaviour
{
	public const int Columns = 4;

	public EquipTalentItem item1;
	public EquipTalentItem item2;
	public EquipTalentItem item3;
	public EquipTalentItem item4;

	public GameObject lockObj;
	public UILabel lockLabel;

	protected void OnEnable()
	{
		TalentManager.ResearchAdded += OnResearchAdded;
	}

	protected void OnDisable()
	{
		TalentManager.ResearchAdded -= OnResearchAdded;
	}

	private void OnResearchAdded(int id, int point)
	{
		RefreshLockObj();
	}

	public void RefreshLockObj()
	{
		// Only rows whose first talent id has remainder 1 modulo 4 are checked; e.g. id 5 passes,
		// id 6 does not. item1.talent must be non-null here.
		if (lockObj != null && item1.talentid % 4 == 1)
		{
			bool locked = TalentManager.UsedResearchPoint < item1.talent.unlockPoints;
			lockObj.SetActive(locked);
			lockLabel.text = !locked ? string.Empty : TextPool.Get(357, item1.talent.unlockPoints);

			// Locking hides each cell's point label.
			item1.Lock(locked);
			item2.Lock(locked);
			item3.Lock(locked);
			item4.Lock(locked);
		}
	}
}
