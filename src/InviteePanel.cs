/*
 * Holds one invited role's data and the list item that renders it. The id and level are formatted
 * through TextPool entries 451 and 452, and state toggles a marker object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using com.syvanex.user;

public class InviteeData
{
	public int roleid;
	public string rolename;
	public int level;
	public bool state;
}

public class InviteeItem : BaseListItem<InviteeData>
{
	public UILabel roleid;
	public UILabel rolename;
	public UILabel level;
	public GameObject state;

	protected override IEnumerator RenderTask ()
	{
		yield return 0;

		rolename.text = data.rolename;
		roleid.text = TextPool.Get (451, data.roleid);
		level.text = TextPool.Get (452, data.level);
		state.SetActive (data.state);
	}
}
