using UnityEngine;

public class MoveAssistor : MonoBehaviour 
{
	float Walk, Run;

    static bool expand;
    readonly Rect AssistorRect;
    string sWalk;
    string sRun;

    public MoveAssistor()
    {
        AssistorRect = new Rect(10, 80, Screen.width - 100, Screen.height - 80);
    }

    public void Start()
    {
        sWalk = Walk.ToString();
        sRun = Run.ToString();
    }
}
