/*
 * Adds captain actions to the member panel: appointing a duty, handing over captaincy and kicking
 * a member out. Selecting a member enables these buttons based on whether the local user owns the
 * society and on who is selected. Handover and kickout each open a yes/no ConfirmBox. Its callback
 * reads the selection again before calling SocietyManager.
 */
using System;
using UnityEngine;
using com.syvanex.society;

public class CaptainMemberPanel : BaseMemberPanel
{
	public UIButton appoint;
	public UIButton changeCaptain;
	public UIButton kickout;
	
	public CaptainMemberPanel()
	{
	}
	
	public override void Awake()
	{
		base.Awake();
		UIEventListener.Get(appoint.gameObject).onClick += OnAppoint;
		UIEventListener.Get(changeCaptain.gameObject).onClick += OnCaptain;
		UIEventListener.Get(kickout.gameObject).onClick += OnKickout;
		memberList.onItemSelected += OnMemberSelected;
	}
	
	/// <summary>
	/// Null when nothing is selected; the confirm callbacks read it again, so an action applies to
	/// the member selected when Yes is pressed.
	/// </summary>
	private SocietyRoleInfo SelectedData
	{
		get { 
			return memberList.selectedItem != null ?
				memberList.selectedItem.data : null;
		}
	}
	
	protected override void OnMemberSelected(BaseListItem<SocietyRoleInfo> item)
	{
		base.OnMemberSelected(item);
		
		if (item != null)
			Filter(item.data.roleid);
	}
	
	/// <summary>
	/// If the owner selects another member, all three buttons are enabled. If a non-owner selects
	/// an ordinary member, only kickout is enabled. If anyone selects themselves or the owner,
	/// kickout is disabled.
	/// </summary>
	private void Filter(int roleid)
	{
		var mine = UserManager.isOwner(roleid);
		var isCaptain = UserManager.isOwner(SocietyManager.SocietyInfo.owner);
		appoint.isEnabled = isCaptain && !mine;
		changeCaptain.isEnabled = isCaptain && !mine;
		kickout.isEnabled = !mine && (SocietyManager.SocietyInfo.owner != roleid);
	}
	
	private void OnAppoint(GameObject go)
	{
		var mem = SelectedData;
		if (mem == null) return;
		// The target is passed to the appoint dialog through a static field before the dialog
		// loads.
		JobAppointDlg.RoleId = mem.roleid;
		DialogMgr.Load("AppointJobs");
	}
	
	private void OnCaptain(GameObject go)
	{
		var mem = SelectedData;
		if (mem == null) return;
		
		var alert = (ConfirmBox) ModalMgr.Load("ConfirmBox");
		alert.Show(TextPool.Get(542, mem.name), null, ConfirmBox.Type.YesNo);
		// The answer arrives later through CaptainDone, which acts only on Yes.
		alert.Done = CaptainDone;
	}
	
	private void OnKickout(GameObject go)
	{
		var mem = SelectedData;
		if (mem == null) return;
		
		var alert = (ConfirmBox) ModalMgr.Load("ConfirmBox");
		alert.Show(TextPool.Get(543, mem.name), null, ConfirmBox.Type.YesNo);
		alert.Done = KickoutDone;
	}
	
	private void CaptainDone(ConfirmBox.Style style)
	{
		if (style == ConfirmBox.Style.Yes)
		{
			var mem = SelectedData;
			if (mem != null)
			{
				// Hands captaincy to the selected member using duty value 0.
				SocietyManager.SignDuty(mem.roleid, 0);
			}
		}
	}
	
	private void KickoutDone(ConfirmBox.Style style)
	{
		if (style == ConfirmBox.Style.Yes)
		{
			var mem = SelectedData;
			if (mem != null)
			{
				// The name is sent along with the role id.
				SocietyManager.Kickout(mem.roleid, mem.name);
			}
		}
	}
}
