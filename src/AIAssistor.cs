using UnityEngine;

public class AIAssistor:MonoBehaviour
{
	bool expand=false;
	/// <summary>
	/// Screen.height is read once when the object is made, so the area does not follow later
	/// resizes.
	/// </summary>
	readonly Rect AssistorRect = new Rect(10,80,200,Screen.height-80);
	bool terrist = false;
	/// <summary>
	/// The toggle scales with the screen through the GUIControls ratios.
	/// </summary>
	public void OnGUI(){
		expand = GUI.Toggle(new Rect(Screen.width-100*GUIControls.WidthRatio,40*GUIControls.HeightRatio,100*GUIControls.WidthRatio,30*GUIControls.HeightRatio), expand, "AI");
		
		if (!expand)
			return;
		if (Camera.main != null)
		{
			GUILayout.BeginArea(AssistorRect);
			terrist = GUILayout.Toggle(terrist, "是否反叛者");
			GUILayout.Space(10*GUIControls.HeightRatio);
			GUILayout.EndArea();
		}
	}
}
