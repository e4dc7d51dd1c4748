/*
 * Lays out a part's upgrade chain across a fixed array of TransformLevel slots and tracks the
 * selected slot, the version in use and the highest researched version. Render fills slots from
 * the part's model-type group and hides unused ones. Selection forwards the chosen part id to the
 * UpgradeWindow's detail panel, and OnTransformSuccess moves markers after a transform. Version
 * numbers double as slot indexes throughout.
 */
using UnityEngine;
using com.syvanex.data;
using System.Collections;
using System.Collections.Generic;

public class TransformLevelMgr : MonoBehaviour {
	private int partid;
	public TransformLevel[] transformLevels;
	public UpgradeWindow upgradeWindow;
	private TransformLevel selected;
	public GameObject highlight;

	private UIDraggablePanel dragPannel;
	private int currentUsedVersion;
	private int maxResearchedVersion;
	private int lastVersion;

	public void Awake() {
		upgradeWindow = NGUITools.FindInParents<UpgradeWindow>(gameObject);
	    dragPannel = GetComponentInChildren<UIDraggablePanel>();
	}

	/// <summary>
	/// Reselecting the same part does nothing; otherwise the old slot is unhighlighted and the new
	/// one highlighted.
	/// </summary>
	public void OnLevelSelected(TransformLevel level) {
		if (selected != null) {
			if (selected.GetDataSource() == level.GetDataSource()) {
				return;
			}

			selected.SetSelected(false);
		}

		selected = level;
		selected.SetSelected(true);
		upgradeWindow.SetTransformDetail(level.GetDataSource());
	}
	
	public TransformLevel GetSelectedLevel() {
		return selected;
	}

	public void SetDataSource(int pid) {
		partid = pid;
	}

	/// <summary>
	/// Slots 0 through maxResearchedVersion render enabled, but only when a version is in use; one
	/// more slot is enabled as the next step, and the rest render disabled. For example, with a
	/// group of 5 and a researched maximum of 1, slots 0 to 2 are enabled, 3 and 4 are disabled,
	/// and extra slots are hidden. With no version in use, only slot 0 is enabled.
	/// </summary>
	public IEnumerator Render() {
		Part part = ResearchData.GetPart(partid);
		BetterList<int> parts = ResearchData.GetGroup(part.modelType);
		int count = parts.size;
		this.maxResearchedVersion = ResearchManager.GetMaxVersion(part.modelType);
		currentUsedVersion = DepotManager.GetCurrentVersion(part.modelType);
		lastVersion = count - 1;
		int index = 0;
		if (currentUsedVersion != -1) {
			while (index <= maxResearchedVersion) {
				TransformLevel level = transformLevels[index];
				NGUITools.SetActive(level.gameObject, true);
				level.SetDataSource(parts[index]);
				StartCoroutine(level.Render(maxResearchedVersion));
				// Every slot except the last in the chain shows an arrow to the next one.
				level.arrow.gameObject.SetActive(lastVersion != index);
				index++;
			}
		}


		if (index < count) {
			TransformLevel level = transformLevels[index];
			NGUITools.SetActive(level.gameObject, true);
			level.SetDataSource(parts[index]);
			StartCoroutine(level.Render(maxResearchedVersion));
			level.arrow.gameObject.SetActive(lastVersion != index);
			index++;
		}

		while (index < count) {
			TransformLevel level = transformLevels[index];
			NGUITools.SetActive(level.gameObject, true);
			level.SetDataSource(parts[index]);
			StartCoroutine(level.Render(maxResearchedVersion, false));
			level.arrow.gameObject.SetActive(lastVersion != index);
			index++;
		}

		while (index < transformLevels.Length) {
			NGUITools.SetActive(transformLevels[index].gameObject, false);
			index++;
		}

        if (currentUsedVersion >= 0) {
			transformLevels[currentUsedVersion].SetAsCurrent();
		}

		OnLevelSelected(transformLevels[0]);
		// OnLevelSelected returns early when slot 0's part is already selected, so the detail
		// panel is refreshed explicitly here.
		upgradeWindow.SetTransformDetail(transformLevels[0].GetDataSource());
		dragPannel.ResetPosition();
		yield break;
	}

	public void OnDisable() {
		for (int i=0; i<transformLevels.Length; i++) {
			NGUITools.SetActive(transformLevels[i].gameObject,false);
		}
	}

	public void OnEnable() {
	}

	public void onTransform(TransformLevel level) {
		upgradeWindow.onTransform(level);
	}
    
	public void OnTransformSuccess(int gunId, int curVersion, int maxVersion) {

		// Moves the current-version marker only when the version in use changes.
		if (currentUsedVersion != curVersion) {
			if (currentUsedVersion >= 0) {
				transformLevels[currentUsedVersion].ClearCurrent();
			}
			currentUsedVersion = curVersion;
			transformLevels[currentUsedVersion].SetAsCurrent();
	    }

		// A new research maximum marks that slot finished and unlocks the following slot if the
		// chain has one. For example, a maximum going from 1 to 2 finishes slot 2 and enables slot
		// 3.
		if (maxVersion > maxResearchedVersion) {
			int index = maxVersion;
			TransformLevel level = transformLevels[index];
			level.setFinished();
			index++;
			if (index <= lastVersion)
			{
			  level = transformLevels[index];
			  level.setEnabled(true);
			}
			

			maxResearchedVersion = maxVersion;

		}
	}
}
