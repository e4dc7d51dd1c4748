/*
 * A toggle-opened panel picks one of four ways to turn a mouse offset into a rotation sensitivity
 * and tunes their settings with sliders. The settings are static, so the static CalcSensitivity,
 * which takes an offset, uses whatever the panel last set. It also stores that offset for the
 * panel to display. The panel draws only while a main camera exists.
 */
using UnityEngine;

public class RotateAssistor : MonoBehaviour
{

	private static int toolbarSelect = 0;
	private static string[] toolbars = new string[] { "线性式", "阶梯式", "指数式", "斜率式" };

	private readonly Rect AssistorRect = new Rect(10, 60, 600, 400);

	private static float sensitivity = 40f; //总灵敏度

	private static float Ladder_1 = 5f; //阶梯式第一阶梯
	private static float Value_1 = 1f; //阶梯1的值

	private static float Ladder_2 = 10f;  //阶梯式第二阶梯
	private static float Value_2 = 1.5f;

	private static float Ladder_3 = 20f;  //阶梯式第三阶梯
	private static float Value_3 = 2f;

	private static float power = 0.5f;  //指数式用
	private static float ratio = 0.1f;
	private static float gradient = 1f;  //斜率式

	private static float magnitude = 0;  //鼠标偏移量
	private bool expand;

	/// <summary>
	/// With the default settings, offset 7 in mode 1 falls in the second step and gives 1.5 × 40 =
	/// 60. Offset 16 in mode 2 gives 0.1 × 4 × 40 = 16. Modes 0 and 3 ignore the offset.
	/// </summary>
	public static float CalcSensitivity(float offset)
	{
		magnitude = offset;
		switch (toolbarSelect)
		{
			case 0:
				return sensitivity;

			//阶梯式：按偏移量所在区间乘以对应倍数，超出最后区间则为2倍
			case 1:
				if (offset <= Ladder_1)
					return Value_1 * sensitivity;
				else if (offset <= Ladder_2)
					return Value_2 * sensitivity;
				else if (offset <= Ladder_3)
					return Value_3 * sensitivity;
				else
					return 2.0f * sensitivity;

			//指数式
			case 2:
				return ratio * Mathf.Pow(offset,power) * sensitivity;

			//斜率式
			case 3:
				return gradient * sensitivity;
		}

		// Reached only when toolbarSelect is outside 0–3.
		return sensitivity;
	}

	public void OnGUI()
	{
		expand = GUI.Toggle(new Rect(Screen.width - 100, 50, 100, 30), expand, "旋转");
		if (!expand) return;

		if (Camera.main != null)
		{
			GUILayout.BeginArea(AssistorRect);
			toolbarSelect = GUILayout.Toolbar(toolbarSelect, toolbars);
			GUILayout.Label("Offset:" + magnitude);
			sensitivity = HorizontalSlider("速度:", sensitivity, 0f, 200f);
			GUILayout.Space(30);

			if (toolbarSelect == 0)
			{

			}
			//阶梯式
			else if (toolbarSelect == 1)
			{

				GUILayout.Label("阶梯式：");
				// Each step bound is held at least 1 away from its neighbours, and each multiplier
				// stays between its neighbours, so the steps never reverse order. Value_3 is
				// capped at 2, the factor used beyond the last step.
				Ladder_1 = HorizontalSlider("区间1",Ladder_1, 0, Ladder_2 - 1);
				GUILayout.Space(5);
				Value_1 = HorizontalSlider("倍数1",Value_1, 0f, Value_2);
				GUILayout.Space(10);
				
				Ladder_2 = HorizontalSlider("区间2",Ladder_2, Ladder_1 + 1, Ladder_3 - 1);
				GUILayout.Space(5);
				Value_2 = HorizontalSlider("倍数2",Value_2, Value_1, Value_3);
				GUILayout.Space(10);

				Ladder_3 = HorizontalSlider("区间3",Ladder_3, Ladder_2 + 1, 500f);
				GUILayout.Space(5);
				Value_3 = HorizontalSlider("倍数3",Value_3, Value_2, 2f);
			}
			//指数式
			else if (toolbarSelect == 2)
			{
				GUILayout.Label("指数式：");
				power = HorizontalSlider("指数:",power, 0.1f, 1);
				ratio = HorizontalSlider("倍数:",ratio, 0.01f, 0.5f);
			}
			//斜率式
			else if (toolbarSelect == 3)
			{
				GUILayout.Label("斜率式：");
				gradient = HorizontalSlider("斜率:",gradient, 0.5f, 2);
			}

			GUILayout.EndArea();
		}
	}

	/// <summary>
	/// Draws one row with a label, a slider and the value to three decimals. It returns the
	/// slider's value, which the caller must store back.
	/// </summary>
	static float HorizontalSlider(string label, float value, float leftValue, float rightValue)
	{
		GUILayout.BeginHorizontal();
		GUIStyle style = new GUIStyle();
		style.normal.textColor = Color.white;
		style.fontSize = 16;
		GUILayout.Label(label, style, GUILayout.MaxWidth(30f));
		value = GUILayout.HorizontalSlider(value, leftValue, rightValue);
		GUILayout.Label(value.ToString("0.000"), style, GUILayout.MaxWidth(40f));
		GUILayout.EndHorizontal();

		return value;
	}
}
