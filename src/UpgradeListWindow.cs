/*
 * Lists upgradeable parts in a carousel and shows the study point total, which updates while the
 * window is enabled. The first render splits each part group's first id into legend and common
 * lists. Every render sorts the commons and puts the legends in front only if legend chips or a
 * legend exist. The point and gacha buttons open other screens.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using com.syvanex.data;


public class UpgradeListWindow : Window {
    public UILabel points;
    public UIButton getPoint;
    public GameObject getByGacha;
    private PartsCarousel partsCarousel;    

	/// <summary>
	/// Set once the groups have been split, so later renders do not add the same ids again.
	/// </summary>
	protected bool parsed;
    protected readonly List<int> commons;
	protected readonly List<int> legends;
    protected readonly List<int> parts;

	public UpgradeListWindow() {
        commons = new List<int>();
        legends = new List<int>();
        parts = new List<int>();
    }
	public override void Awake() { 
		base.Awake();
		partsCarousel = GetComponentInChildren<PartsCarousel>();
		UIEventListener.Get(getPoint.gameObject).onClick += OnGetPoint;

		UIEventListener.Get(getByGacha).onClick += OnGetByGacha;
	
	}

    public void OnEnable()
	{
		// The current value is shown before subscribing so the label is right at once; OnDisable
		// unsubscribes.
		OnStudyPoint(Strengthener.studyPoint);
		Strengthener.StudyPoint += OnStudyPoint;
	}

	public override void OnDisable()
	{
		base.OnDisable();
		Strengthener.StudyPoint -= OnStudyPoint;
	}
    
	private void OnStudyPoint(int pointnum) {
       this.points.text = Formatter.ToMiriade(pointnum, 100000000);
    }

	private void OnGetPoint(GameObject go){
		FormMgr.Load("SlotForm");
	}

	private void OnGetByGacha(GameObject go) {
		WindowMgr.LoadWindow("GachaWindow");
	}

	protected override IEnumerator RenderTask() {
	    if (!parsed) {
           parsed= true;
	      foreach (var part in ResearchData.PartGroups) {
                	if (ResearchData.IsLegend(part.Key)) 
		               legends.Add(part.Value.buffer[0]);
		            else
		               commons.Add(part.Value.buffer[0]);
                }
           }
	
		parts.Clear();
		parts.AddRange(commons);
        parts.Sort(CompareWeapon);
		if (PromoteLegend.ChipNum > 0 || ResearchData.HasLegend()) {
			  parts.InsertRange(0, legends);
		}
		partsCarousel.Render(parts.ToArray());
		yield break;
	}
    
    /// <summary>
    /// Owned items come first. Within each group the order is higher family, then higher star, then
    /// lower id. For example, two owned items of equal family with stars 5 and 3 give diffStar 2,
    /// which returns -2 and puts the 5-star first.
    /// </summary>
    private static int CompareWeapon(int itemid1, int itemid2) {
		Item item1 = GetCurrentVersionItem(itemid1);
		Item item2 = GetCurrentVersionItem(itemid2);
		bool has1 = DepotManager.Contains(item1.id);
		bool has2 = DepotManager.Contains(item2.id);
		int diffFamily = item1.family - item2.family;
		int diffStar = item1.star - item2.star;
		if (has1 && has2) {
			if (diffFamily != 0) {
				return -1 * diffFamily;
			}
			if (diffStar != 0) {
			    return -1 * diffStar;
			}
			return item1.id - item2.id;
		}

		if (has1) {
			return -1;
		}

		if (has2) {
			return 1;
		}

		if (diffFamily != 0) {
			return -1 * diffFamily;
		}

		if (diffStar != 0) {
			return -1* diffStar;
		}

		return item1.id - item2.id;
	}

	/// <summary>
	/// Compares by the item of the version currently held for the model type, and falls back to the
	/// given id when no version is recorded.
	/// </summary>
	private static Item GetCurrentVersionItem(int itemid) {
		Item item = GameData.instance.getItem(itemid);
		ItemIdVersion currentVersion = DepotManager.GetVersion(item.modelType);
		return  currentVersion == null || currentVersion.id == itemid? item : GameData.instance.getItem(currentVersion.id);
	}
}
