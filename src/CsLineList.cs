/*
 * Holds the room count of one server line and renders it as a row with a styled line label, a load
 * bar and a load text. Render calls ForceRender synchronously, so RenderTask is empty.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using com.syvanex.data;

/// <summary>
/// 战报中，分线列表的信息数据
/// </summary>
public class LineItemData {
	/// <summary>
	/// 分线
	/// </summary>
	public int line;

	/// <summary>
	/// 统计数据的房间
	/// </summary>
	public int roomCount;

	public int maxRoom;

	/// <summary>
	/// 分线的名称
	/// </summary>
	public string name;
}

/// <summary>
/// 战报中，分线列表的内容显示类
/// </summary>
public class LineListItem : BaseListItem<LineItemData> {

	/// <summary>
	/// 状态显示条
	/// </summary>
	public UISlider statusBar;
	public UILabel lineId;
	public UILabel statusLabel;
	public UISprite statusSprite;

	public override void ForceRender() {

		if (data.line == 0) {
			lineId.text = TextPool.Get(189);
			lineId.color = new Color(0, 1, 1);
		}
		else if (data.line == 1) {
			lineId.text = TextPool.GetConcept(95);
			lineId.color = new Color(0xf0 / 255f, 0xa0 / 255f, 0x28 / 255f);
			lineId.effectStyle = UILabel.Effect.Outline;
			lineId.effectColor =  new Color(0xa0 / 255f, 0x64 / 255f, 0x14 / 255f);
		}
		else {
			lineId.text = TextPool.Get(175, data.line); 
		}

		// rate is roomCount over maxRoom; for example, 30 of 80 gives 0.375, which falls in the
		// middle band. Because the division is in float, a maxRoom of 0 does not throw.
		float rate = (((float)data.roomCount) / ((float)data.maxRoom));
		statusBar.sliderValue = rate;
		string name;

		// Below 0.25 picks text 78, from 0.25 up to 0.5 picks 79, and 0.5 or more (or NaN) picks
		// 80.
		if (rate < 0.25) {
			name = TextPool.Get(78);
		}
		else if(0.25 <= rate && rate < 0.5) {
			name = TextPool.Get(79);
		}
		else {
			name = TextPool.Get(80);
		}

		statusLabel.text = name;
	}

	public override Coroutine Render(MonoBehaviour coMgr) {
		this.ForceRender();
		return null;
	}

	#region IRenderWork implementation
	sealed override protected IEnumerator RenderTask () {
		yield break;
	}
	#endregion
}
