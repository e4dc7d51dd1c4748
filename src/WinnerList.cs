/*
 * Holds a winner's name and reward text and draws them into a list row.
 */
using UnityEngine;
using System.Collections;

public class WinnerListData
{
	public string name;
	public string content;
	public WinnerListData (string name,string desc)
	{
		this.name = name;
		this.content = desc;
	}
}

public class WinnerListItem : BaseListItem<WinnerListData>
{
	public UILabel winnerName;
	public UILabel winnerReward;

	public override void ForceRender ()
	{
		winnerName.text = data.name;
		winnerReward.text = data.content;
	}

	/// <summary>
	/// Drawing happens at once, so no coroutine is started and null is returned, while RenderTask
	/// is sealed empty.
	/// </summary>
	public override Coroutine Render (MonoBehaviour coMgr)
	{
		ForceRender ();
		return null;
	}

	protected sealed override IEnumerator RenderTask ()
	{
		yield break;
	}
}

public class WinnerListMgr : ListComponent<WinnerListData>
{
			
}
