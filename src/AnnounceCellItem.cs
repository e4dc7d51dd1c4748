/*
 * Renders one announcement row in a list, after a one-frame delay: the board's name goes into the
 * title, and its numeric type and state codes become sprite names. Selection swaps the background
 * sprite and the title outline colour. Awake finds the Background child and starts the row
 * deselected.
 */
using UnityEngine;
using System.Collections;
using com.syvanex.data;

public class AnnounceCellItem : BaseListItem<AnnounceCellData> 
{
	public const string Activity = "AW_Activity";
	public const string Announce = "AW_Annoncement";

	public const string Hot = "AW_Hot";
	public const string New = "AW_New";
	public const string Buy = "AW_Buy";
	public const string Now = "AW_Now";
	
	public UILabel title;
	public UISprite type;
	public UISprite state;

	UISprite bg;
	/// <summary>
	/// The colour channels are 0-255 values divided as floats, for example 75/255 ≈ 0.29.
	/// </summary>
	static readonly Color OutlineSelect = new Color(0f,(float)75/255,(float)100/255);
	static readonly Color OutlineNormal = new Color((float)198/255,(float)96/255,(float)29/255);
	public override void Awake ()
	{
		base.Awake();
		bg = transform.FindChild("Background").GetComponent<UISprite>();
		title.effectDistance = Vector2.one;
		SetSelected(false);
	}

	public void SetSelected(bool focus){
		bg.spriteName = focus ? "BTN_Friend" : "BTN_Friend2";
		title.effectColor = focus ? OutlineSelect :  OutlineNormal;
	}

	protected override IEnumerator RenderTask ()
	{
		yield return 0;
		var board = data.board;
		title.text = board.name;
		type.spriteName = Type(board.type);
		state.spriteName = State(board.state);
	}

	/// <summary>
	/// Type 0 maps to the announcement sprite. Type 1, and any other value, falls back to the
	/// activity sprite.
	/// </summary>
	static string Type(int type){
		switch (type) {
		case 0:
			return Announce;
		case 1:
			return Activity;
		default:
			return Activity;
		}
	}

	/// <summary>
	/// The state codes are 0 New, 1 Hot, 2 Now and 3 Buy. An unknown code, such as 7, shows AW_Hot.
	/// </summary>
	static string State(int state){
		switch (state) {
		case 0:
			return New;
		case 1:
			return Hot;
		case 2:
			return Now;
		case 3:
			return Buy;
		default:
			return Hot;
		}
	}

}
