/*
 * Reminder dialog with two modes chosen on each enable: Activity when any week or month card has
 * time left, otherwise WeekCard. The mode picks the title and content text, and OnDetail uses it
 * to open the week card window or the packs panel of the activity form.
 */
using UnityEngine;

public class Remainder : Dialog {
	public enum Type {
		WeekCard,
		Activity,
	}
	public GameObject close;
	public GameObject goTo;
	public UILabel title;
	public UILabel content;

	Type type;

	public override void Awake ()
	{
		UIEventListener.Get (close).onClick += this.OnClose;
		UIEventListener.Get (goTo).onClick += this.OnDetail;
	}

	public override void OnEnable ()
	{
		base.OnEnable ();

		type = Type.WeekCard;
		// Any remaining time above zero switches to Activity; zero or negative on all three keeps
		// WeekCard.
		if (ActivityManager.leftWeekCardATime () > 0
			|| ActivityManager.leftWeekCardBTime () > 0
			|| ActivityManager.leftMonthCardTime () > 0) {
			type = Type.Activity;
		}

		switch (type) {
		case Type.WeekCard:
			title.text = TextPool.GetConcept (81);
			content.text = TextPool.Get (20010);
			break;
		case Type.Activity:
			title.text = TextPool.GetConcept (82);
			content.text = TextPool.Get (20011);
			break;
		}
	}

	void OnClose(UnityEngine.GameObject go) {
		DialogMgr.Hide (this);
	}

	void OnDetail(UnityEngine.GameObject go) {
		DialogMgr.Hide (this);

		switch (type) {
		case Type.WeekCard:
			WindowMgr.LoadWindow ("WeekCardWindow");
			break;
		case Type.Activity:
			ActivityForm window = (ActivityForm)WindowMgr.GetWindow ("ActivityForm");
			if (window != null) {
				window.Render (ActivityForm.PanelType.Packs);
				WindowMgr.Show (window);
			}
			break;
		}
	}
}
