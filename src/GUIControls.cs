using UnityEngine;

public sealed class GUIControls {
	
	public static float WidthRatio {
		get { return 1F; }
	}
	
	/// <summary>
	/// Heights scale against a 400 px tall screen, while widths do not scale. On an 800 px screen
	/// the ratio is 2, so 40F * HeightRatio becomes 80.
	/// </summary>
	public static float HeightRatio {
		get { return Screen.height / 400f; }
	}
	
	/// <summary>
	/// A horizontal label.
	/// </summary>
	public static void HorizontalLabel(string label, float width = int.MaxValue, float height = 20f, int fontSize = 18) {
		GUIStyle style = new GUIStyle();
			style.normal.textColor = Color.white;
			style.fontSize = fontSize;
			GUILayout.Label(label, style, new GUILayoutOption[] {
				GUILayout.MaxWidth(width),
				GUILayout.MaxHeight(height)
			});
	}
	
	/// <summary>
	/// A horizontal label with slider.
	/// </summary>
	public static float HorizontalSlider(string label, float value, float leftValue, float rightValue) {
		// GUILayout UI here
		GUILayout.BeginHorizontal();
			HorizontalLabel(label, 80F * WidthRatio, 40F * HeightRatio);
			value = GUILayout.HorizontalSlider(value, leftValue, rightValue);
			HorizontalLabel(value.ToString("0.000"), 40F * WidthRatio, 40F * HeightRatio);
		GUILayout.EndHorizontal();
		return value;
	}
	
	/// <summary>
	/// a input contorl.
	/// with an "Apply" button.
	/// the value will never change except press the button.
	/// </summary>
	public static bool HorizontalGroup(string label, ref float value, ref string sValue) {
		bool ret = false;
		// GUILayout UI here
		GUILayout.BeginHorizontal();
			HorizontalLabel(label, 80F * WidthRatio);
			sValue = GUILayout.TextField( sValue, new GUILayoutOption[] { GUILayout.MaxWidth(160f * WidthRatio), GUILayout.MaxHeight(25f * HeightRatio) });	
			// The button shows "*" while the text differs from value.ToString(). Equal numbers
			// written differently, such as "1.0" against "1", also count as different.
			bool conflict = !sValue.Equals(value.ToString());	
			if(GUILayout.Button("Apply" + (conflict ? "*" : string.Empty), new GUILayoutOption[]{GUILayout.MaxWidth(60f * WidthRatio), GUILayout.MaxHeight(25f * HeightRatio)})) {
				// Because value is ref, a failed TryParse writes 0 into the caller's value and the
				// text is replaced by TextPool entry 2025. The method returns true only on the
				// frame Apply is pressed with parseable text.
				if(!float.TryParse(sValue, out value)) {
					sValue = TextPool.Get(2025);
				}
				else {
					ret = true;
				}
			}
		GUILayout.EndHorizontal();
		return ret;
	}
}
