using UnityEngine;

/// <summary>
/// Grid layout for at most two parts: the first child is centred, or two children are placed half a
/// cell left and right of centre. Each placed child starts with its x and z scale at 0 and grows to
/// full size over 0.2 seconds. Before the grid has started, the layout is deferred.
/// </summary>
public class PartsGrid : UIGrid {
	public override void Reposition ()
	{
		if(false == mStarted) {
			repositionNow = true;
			return;
		}

		var t = transform;
		if(t.childCount == 0) return;

		if(t.childCount == 1) {
			Transform child = t.GetChild(0);
			child.localScale = Vector3.up;
			child.localPosition = new Vector3(0.0f, 0.0f, child.localPosition.z);
			TweenScale.Begin(child.gameObject, 0.2f, Vector3.one);
		} else {
			Transform child = t.GetChild(0);
			child.localPosition = new Vector3(-cellWidth / 2.0f, 0.0f, child.localPosition.z);
			child.localScale = Vector3.up;
			TweenScale.Begin(child.gameObject, 0.2f, Vector3.one);
			child = t.GetChild(1);
			child.localPosition = new Vector3(cellWidth / 2.0f, 0.0f, child.localPosition.z);
			child.localScale = Vector3.up;
			TweenScale.Begin(child.gameObject, 0.2f, Vector3.one);
		}
	}
}
