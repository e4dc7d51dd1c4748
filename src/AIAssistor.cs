using UnityEngine;

public class AIAssistor:MonoBehaviour
{
	bool expand=false;
	/// <summary>
	/// Screen.height is read once when the object starts, so the area does not follow later
	/// resizes.
	/// </summary>
	Rect AssistorRect;
	bool terrist = false;
	public void Start(){
		AssistorRect = new Rect(10,80,200,Screen.height-80);
	}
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
