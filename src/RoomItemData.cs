/*
 * Describes one room in a room list. Setting status copies its level, flags, member count and
 * owner into the public fields. Rooms sort by free places and compare equal by room id alone.
 */
using UnityEngine;
using System;
using com.syvanex.fight;

/// <summary>
/// Room item data.
/// </summary>
public class RoomItemData : IComparable<RoomItemData> {

	/// <summary>
	/// The id of the room.
	/// </summary>
	public int roomid;

	/// <summary>
	/// The line.
	/// </summary>
	public int line;

	public int levelid;
	public int autoBalance;
	public int memberCount;
	
	public string owner;
	public int map;
	public int playerLimit;
	public bool canJoin;
	public int rank;
	public bool locked;

	RoomStatus mStatus;
	public RoomStatus status {
		get {
			return this.mStatus;
		}
		// value is dereferenced, so status cannot be set to null. Flag bit 2 sets canJoin and bit
		// 16 sets locked, so flags 18 sets both; autoBalance keeps all the flags.
		set {
			this.mStatus = value;
			levelid = value.roominfo.levelid;
			autoBalance = value.roominfo.flags;
			memberCount = value.memberscount;

			owner = value.owner.name;
			rank = value.owner.rank;
			canJoin = (value.roominfo.flags & 2) > 0;
			locked = (value.roominfo.flags & 16) > 0;
		}
	}

	/// <summary>
	/// Compares the free places of the rooms.
	/// </summary>
	/// <param name="other">Other.</param>
	public int CompareTo(RoomItemData other) {
		// Free places are playerlimits minus memberCount, so both rooms need status set before
		// sorting.
		var rank1 = other.status.roominfo.playerlimits - other.memberCount;
		var rank2 = status.roominfo.playerlimits - memberCount;

		if (rank2 == rank1) {
			return 0;
		}
		else if (rank2 == 0) {
			return 1;
		}
		else if (rank1 == 0) {
			return -1;
		}
		else {
			return rank2 - rank1;
		}
	}

	public override bool Equals(object obj) {
		var other = obj as RoomItemData;
		return other != null && other.roomid == roomid;
	}

	public override int GetHashCode() {
		return roomid.GetHashCode();
	}
}
