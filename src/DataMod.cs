/*
 * Plain data holders for chat messages and chat partners, plus integer id constants for talents
 * and research; a partner is built by copying fields from a received message.
 */
using System;

using UnityEngine;

#region 聊天
public class TalkMessage {
	public TalkChannel channel;
	public int roleid;
	public string rolename;
	public int gender;
	public int vip;
	public string content;
	public int type;
	public int goalid;
	public bool readed;
    public int recvtime;
    public int monthcard;
    public int icon;
    public int rank;
    public int clanRank;

	public TalkMessage () {
		channel = TalkChannel.World;
		rolename = string.Empty;
		gender = 1;
		content = string.Empty;
		readed = true;
        icon = -1;
        rank = 1;
        // The time is taken from local DateTime.Now when the object is built, so it stays at
        // construction time unless the caller overwrites recvtime.
        recvtime = CalendarUtil.diffTimeFromBase(DateTime.Now);
	}
}

public class TalkPartner {
	public int roleid;
	public string name;
	public int vip;
	public int gender;
    public int monthcard;
    public int icon;

	public TalkPartner () {
		name = string.Empty;
		gender = 1;
	}

	/// <summary>
	/// Copies id, name, vip, gender and icon; monthcard is not copied, so the new partner's
	/// monthcard stays 0.
	/// </summary>
	public static TalkPartner From(TalkMessage msg){
		TalkPartner tp = new TalkPartner();
		tp.roleid = msg.roleid;
		tp.name = msg.rolename;
		tp.vip = msg.vip;
        tp.gender = msg.gender;
        tp.icon = msg.icon;

		return tp;
	}
}
#endregion

#region 天赋
public sealed class TalentType {
	public const int TalentHP = 1;
	public const int TalentSpeed = 2;
	public const int TalentAC = 3;
	public const int TalentMelee = 4;
	public const int TalentReload = 5;
}
#endregion

#region 研究

/// <summary>
/// The ids are listed out of numeric order but cover 1 through 10, with each value used once.
/// </summary>
public sealed class ResearchType{
	public const int BlastProtect = 9;
	public const int BulletProtect = 4;
	public const int Grenader = 10;
	public const int Accuraty = 8;
	public const int Sniper = 5;
	public const int Pistol = 3;
	public const int Shotgun = 7;
	public const int Submachinegun = 2;
	public const int AssaultRifle = 1;
	public const int Machinegun = 6;

}

#endregion
