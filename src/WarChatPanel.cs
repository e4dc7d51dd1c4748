/*
 * A battle chat overlay that shows the latest messages in one label, at most four of them. Push
 * prefixes each message with its channel name, formats it with a template chosen by channel and
 * member value, and stamps it to expire 15 seconds later. It then trims the oldest and rebuilds
 * the label. FixedUpdate expires the oldest message, but always leaves the last one. The channel
 * button sets the send channel used by OnSubmit.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using client;

public class WarChatPanel : MonoBehaviour
{
	public const int MaxMsgs = 4;
	public const int MsgTime = 15;

	public UILabel content;
	public UIInput input;
	public GameObject channel;
	public UISprite channelIcon;

	private readonly List<Msg> msgs = new List<Msg>();
	public static WarChatPanel Instance { get; private set; }

	private int channelId;

	public void Awake()
	{
		Instance = this;
		gameObject.SetActive(Status.online);
		Clear();

		OnChannel(null);

		UIEventListener.Get(channel).onClick += OnChannel;
	}

	public void OnDestroy()
	{
		Instance = null;
	}

	public void Push(int channelid, string tname, int member, string ttext)
	{
		var builder = new StringBuilder();
        int serverNotice = 525;
		// A member of 0 or less selects template 525, otherwise 524. Channel 3 overrides this with
		// 555 or 545 on the same rule.
		var fmt = member <= 0 ? serverNotice : 524;

		switch (channelid)
		{
			case 0: builder.Append(TextPool.GetConcept(56)); break; // 房间
			case 1: builder.Append(TextPool.GetConcept(57)); break; // 敌方
			case 2: builder.Append(TextPool.GetConcept(58)); break; // 裁判
			case 3: builder.Append(TextPool.GetConcept(64));	//公会
                int tmpid=member <= 0 ? 555 : 545;
                fmt=tmpid;
				break;
		}

        builder.Append(TextPool.Get(fmt, tname, ttext));
		msgs.Add(new Msg { text = builder.ToString(), time = Time.time + MsgTime });

		// Example: a fifth message pushes the count to 5, so the oldest is removed and four
		// remain.
		if (msgs.Count > MaxMsgs)
            msgs.RemoveAt(0);

		UpdateMsgs();
	}

	public void Clear()
	{
		msgs.Clear();
		content.text = string.Empty;
	}

	public void FixedUpdate()
	{
		// 第一条信息不算
		if (msgs.Count <= 1)
            return;

		// Messages are appended in time order, so the first has the earliest expiry. At most one
		// message expires per FixedUpdate step.
		if (msgs[0].time < Time.time)
		{
			msgs.RemoveAt(0);
			UpdateMsgs();
		}
	}

	struct Msg
	{
		public string text;
		public float time;
	}

	private void OnChannel(GameObject go)
	{
		// Observers are always put on channel 2. Players on both sides alternate between 0 and 1.
		// Anyone else keeps the current channel.
		if (DataPool.IsObserver)
		{
			UpdateChannel(2);
		}

		else if (DataPool.IsBothSides)
		{
			// channelId starts at 0, so the call from Awake already moves such a player to channel
			// 1.
			UpdateChannel((channelId + 1) % 2);
		}
	}

	private void UpdateChannel(int channelid)
	{
		this.channelId = channelid;
		switch (channelid)
		{
			case 0:
				channelIcon.spriteName = "BTN_RoomChannel";
				break;
			case 1: channelIcon.spriteName = "BTN_TeamChannel"; break;
			case 2: channelIcon.spriteName = "BTN_Ob"; break;
		}
	}

	private void UpdateMsgs()
	{
		StringBuilder builder = new StringBuilder();
		// Needs at least one message. Both callers make sure of this: Push has just added one, and
		// FixedUpdate removes only when more than one is left.
		builder.Append(msgs[0].text);
		for (int i = 1; i < msgs.Count; i++)
		{
			builder.Append("\n").Append(msgs[i].text);
		}

		content.text = builder.ToString();
	}

	public void OnSubmit()
	{
		// sspq的输入框竟然是null。。。
		if (input != null)
		{
            String userInput = input.text;
            if (!String.IsNullOrEmpty(userInput))
            {
                // Input longer than 30 characters is not sent. A notice is shown and the text
                // stays in the box.
                if(userInput.Length > 30) 
                {
                    Callboard.Show(480, 30);
                    return;
                }
				WarTalker.Send (channelId, userInput);
				input.text = string.Empty;
			}
		}
	}
}
