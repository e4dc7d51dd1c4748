/*
 * One research-talent cell that shows its points over max level and its icon. Clicking it
 * highlights the cell in the research dialog, and points added to its talent play a sound and
 * attach an effect. talentid must be set before RenderTask runs, since the task reads the talent.
 */
using System.Collections;
using com.syvanex.data;
using UnityEngine;

public class EquipTalentItem : MonoBehaviour
{
	public ResearchTalent talent { get; private set; }
	public int talentid
	{
		get { return talent == null ? 0 : talent.id; }
		// Setting the id looks the talent up; an unknown id leaves talent null, so the getter
		// returns 0.
		set { talent = GameData.instance.GetResearchTalent(value); }
	}

	public UITexture icon;
	public UILabel points;

	private EffectCharger effectAdded;
	
	public void Awake()
	{
		effectAdded = GetComponent<EffectCharger>();
		UIEventListener.Get(gameObject).onClick += OnClicked;
	}

	public void OnEnable()
	{
		TalentManager.ResearchAdded += OnTalentAdded;
	}

	public void OnDisable()
	{
		// Detaches any effect attached by OnTalentAdded.
		if (effectAdded != null) 
		{
			effectAdded.Detach();
		}
		TalentManager.ResearchAdded -= OnTalentAdded;
	}

	public void Lock(bool locked)
	{
		points.gameObject.SetActive(!locked);
	}

	public IEnumerator RenderTask()
	{
		// Waits one frame before rendering.
		yield return 0;

		if (talent != null)
		{
			points.text = string.Format("{0}/{1}", TalentManager.GetResearchTalentPoint(talentid), talent.maxLevel);

			AssetLoader loader = WindowMgr.current.loader;
			string icon_path = string.Format("UI/Images/Icon/Talent/{0}", talent.icon);
			// The icon is loaded through the current window's loader, then read back by the same
			// path once loading finishes.
			yield return loader.Load(icon_path, true);
			icon.mainTexture = AssetLoader.getResource<Texture2D>(icon_path);
		}
	}

	private void OnClicked(GameObject go)
	{
		if (ResearchTalentDlg.Instance != null)
		{
			ResearchTalentDlg.Instance.Highlight(this);
		}
	}

	private void OnTalentAdded(int id, int point)
	{
		if (id == talentid)
		{
			if (talent != null)
			{
				// Uses the point count carried by the event rather than querying TalentManager.
				points.text = string.Format("{0}/{1}", point, talent.maxLevel);
			}

			AudioTools.PlayAudio(41);

			if (effectAdded != null) 
			{
				effectAdded.Attach();
			}
		}
	}
}
