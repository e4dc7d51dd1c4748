/*
 * Carries in-battle chat. Send filters text and sends it to the server only when online. Voice
 * posts a local line through Recv. The Recv overloads show messages on the chat panel or room
 * notice, but only if that UI is alive.
 */
using UnityEngine;
using com.syvanex.chat;

public static class WarTalker {
	public static void Send(int channelid, string content)
	{
			if(string.IsNullOrEmpty(content)){
				return;
			}
			if(Status.online){
				content = Formatter.Filter (content);
				GsServer.Instance.Send( new CsChatMessageInFight( CurrentRoom.instance.id , channelid , content ) );
			}
	}

	public static void Voice(int roleid, string content){
		// Channel 1 is used when IsBothSides is set, otherwise channel 0.
		int channelid = client.DataPool.IsBothSides ? 1 : 0;
		WarTalker.Recv (CurrentRoom.instance.id, channelid, roleid, content);
	}

	public static void Recv(int roomid,int channelid,int roleid,string content)
	{
		// Messages for any other room are dropped.
		if (roomid != CurrentRoom.instance.id)
			return;
		// The cast uses Unity's null test, so a destroyed panel counts as null.
		if ((UnityEngine.Object)WarChatPanel.Instance != null) {
            BattleSidePlayer pi = CurrentRoom.instance.getUserInfo(roleid);
            if (pi == null)
                return;
            WarChatPanel.Instance.Push (channelid, pi.playerInfo.prop.name, pi.playerInfo.prop.monthcard, content);
		}
	}

	public static void Recv(int roomid, int roleid, string name, string content, int member, int vip){
		// This overload filters content before showing it; the chat-panel overload above does not.
		if (CurrentRoom.instance.id == roomid && (UnityEngine.Object)RoomNotice.Instance != null){
			content = Formatter.Filter(content);
			RoomNotice.Instance.Push (roleid, name, content, member, vip);
		}
	}

	public static void Recv(int roleid, string name, int member, int vip, int online){
		// Needs no room match, only being online.
		if (Status.online && (UnityEngine.Object)RoomNotice.Instance != null){
			RoomNotice.Instance.Push (roleid, name, member, vip, online);
		}
	}
}
