/*
 * List component for InviteeData items; adds nothing to its ListComponent base.
 */
using UnityEngine;
using com.syvanex.login;

public class DORSALIOInviteeMgr : ListComponent<InviteeData> {

}
