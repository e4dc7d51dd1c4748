using UnityEngine;
using com.dorsalio.billing;
using com.dorsalio.billing.usercenter;
using com.syvanex.login;
using com.syvanex.csutility;

/// <summary>
/// A list component over InviteeData with nothing of its own added.
/// </summary>
public class DORSALIOInviteeMgr : ListComponent<InviteeData> {

}
