/*
 * Shows one of three character poses with a speech bubble whose text comes from TextPool and
 * depends on the spin result. Awake must run first to record the bubble's rest position.
 */
using UnityEngine;

public class ShowGirls : MonoBehaviour
{
	public enum Style {
		Normal,
		Naughty,
		Shy
	}
	
	public enum State {
		Remind = 0,
		Group1 = 1,
		Group2 = 2,
		Group3 = 3,
		Add_Tell = 4,
		Add_Peak = 5
	}

	public GameObject normal;
	public GameObject naughty;
	public GameObject shy;

	public GameObject words;
	public UILabel content;

	private Vector3 fromPos;
	private Vector3 destPos;

	public void Awake()
	{
		destPos = words.transform.localPosition;
		fromPos = new Vector3(0, destPos.y, destPos.z);
	}

	public void Say(bool extra, int sames, int nowgain, int topgain)
	{
		// Zero or one match gives Normal, 2 gives Naughty, and 3 or more gives Shy. Without extra,
		// 1 to 3 matches map straight to Group1 to Group3. For example, sames 2 without extra
		// gives Naughty with Group2, which reads text id 375.
		Style st = sames <= 2 ? sames <= 1 ? Style.Normal : Style.Naughty : Style.Shy;		
		State state = State.Remind;
		if (extra) {
			state = nowgain != topgain ? State.Add_Tell : State.Add_Peak;
		} else if (0 < sames && sames < 4) {
			state = (State)sames;
		}
		Say(st, state, nowgain, topgain);
	}

	public void Say(Style style, State state, params object[] paras)
	{
		normal.SetActive(Style.Normal == style);
		naughty.SetActive(Style.Naughty == style);
		shy.SetActive(Style.Shy == style);

		if (!words.activeSelf) {
			words.SetActive(true);
		}
		content.text = TextPool.Get(373 + (int)state, paras);
		// The bubble pops in, scaling from zero to one while it slides from x 0 to its rest
		// position over half a second.
		words.transform.localScale = Vector3.zero;
		TweenPosition.Begin(words, 0.5f, fromPos, destPos);
		TweenScale.Begin(words, 0.5f, Vector3.one);
	}
}
