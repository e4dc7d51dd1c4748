/*
 * A list component for announcement cells; Awake only forwards to the base list setup.
 */
using UnityEngine;

public class AnnounceCellMgr : ListComponent<AnnounceCellData> {

	public override void Awake ()
	{
		base.Awake ();
	}
}
