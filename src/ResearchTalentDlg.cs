/*
 * Dialog for spending research points. The live instance is published through Instance so talent
 * cells can report clicks. The selected id is kept until the dialog is disabled, and the add
 * button forwards it to TalentManager. The talent table is built in OnShowDialog, and the total
 * point label follows ResearchChanged while the dialog is enabled.
 */
using com.syvanex.data;
using UnityEngine;

public class ResearchTalentDlg : Dialog
{
	public UIButton btnAddPoint;
	public UIButton btnClose;
	public UILabel totalPoints;

	public UILabel talentName;
	public UILabel talentDesc;

	public GameObject highLight;

	public static ResearchTalentDlg Instance { get; private set; }

	/// <summary>
	/// -1 means nothing is selected; it is passed as is to GoAddResearchTalent if the button is
	/// pressed before any highlight.
	/// </summary>
	private int selectedTalentId = -1;
	private EquipTalentMgr equipTalentMgr;

	public override void Awake()
	{
		Instance = this;

		UIEventListener.Get(btnAddPoint.gameObject).onClick += OnAddPoint;
		UIEventListener.Get(btnClose.gameObject).onClick += OnClose;

		// The manager is expected at the child path Talents/Panel.
		equipTalentMgr = transform.Find("Talents/Panel").GetComponent<EquipTalentMgr>();
	}

	public void OnShowDialog()
	{
		equipTalentMgr.Show();
	}

	public override void OnEnable()
	{
		base.OnEnable();

		highLight.SetActive(false);
		totalPoints.text = TalentManager.researchPoint.ToString();
		TalentManager.ResearchChanged += OnResearchChanged;
	}

	public override void OnDisable()
	{
		base.OnDisable();

		selectedTalentId = -1;
		highLight.SetActive(false);
		TalentManager.ResearchChanged -= OnResearchChanged;
	}

	public void OnDestroy()
	{
		Instance = null;
	}

	public void Highlight(EquipTalentItem item)
	{
		selectedTalentId = item.talentid;
		ResearchTalent data = GameData.instance.GetResearchTalent(selectedTalentId);
		if (data != null)
		{
			talentName.text = data.name;
			talentDesc.text = data.info;
		}
		else
		{
			// Unknown talent ids clear both labels but still move the highlight.
			talentName.text = talentDesc.text = string.Empty;
		}

		highLight.SetActive(true);
		highLight.transform.position = item.transform.position;
		// Offsets the highlight from the cell's position by (-1, 1, -0.5) in local space.
		highLight.transform.localPosition += new Vector3(-1f, 1f, -0.5f);
	}

	private void OnResearchChanged(int point)
	{
		totalPoints.text = point.ToString();
	}

	private void OnAddPoint(GameObject go)
	{
		TalentManager.GoAddResearchTalent(selectedTalentId);
	}

	private void OnClose(GameObject go)
	{
		DialogMgr.Hide(this);
	}
}
