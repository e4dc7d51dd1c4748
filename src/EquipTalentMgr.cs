/*
 * Builds the research talent table one row at a time from the game data, then destroys the rows
 * when disabled.
 */
using System.Collections.Generic;
using com.syvanex.data;
using UnityEngine;

public class EquipTalentMgr : MonoBehaviour
{
	public GameObject equipTalentLayer;
	public UITable table;

	private readonly List<GameObject> talentItems = new List<GameObject>();

	public void Show()
	{
		List<int> tmp = new List<int>();
		// Ids are grouped into chunks of Columns in dictionary enumeration order; e.g. 10 talents
		// give two rows, and the last 2 ids get no row.
		foreach (KeyValuePair<int, ResearchTalent> pair in GameData.instance.ResearchTalents)
		{
			tmp.Add(pair.Key);
			if (tmp.Count >= EquipTalentLayer.Columns)
			{
				GameObject obj = NGUITools.AddChild(table.gameObject, equipTalentLayer);
				talentItems.Add(obj);

				EquipTalentLayer layer = obj.GetComponent<EquipTalentLayer>();
				layer.item1.talentid = tmp[0];
				layer.item2.talentid = tmp[1];
				layer.item3.talentid = tmp[2];
				layer.item4.talentid = tmp[3];
				// Icons load asynchronously, while the row's lock state is set right away.
				StartCoroutine(layer.item1.RenderTask());
				StartCoroutine(layer.item2.RenderTask());
				StartCoroutine(layer.item3.RenderTask());
				StartCoroutine(layer.item4.RenderTask());
				layer.RefreshLockObj();

				tmp.Clear();
				continue;
			}
		}

		table.Reposition();
	}

	public void OnDisable()
	{
		// Because rows are destroyed here, each Show after re-enabling rebuilds from an empty
		// table.
		for (int i = 0; i < talentItems.Count; i++)
		{
			Destroy(talentItems[i]);
		}
		talentItems.Clear();
	}
}
