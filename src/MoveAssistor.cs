/*
 * On Start, sizes a rect from the screen dimensions and caches Walk and Run as strings.
 */
using UnityEngine;

public class MoveAssistor : MonoBehaviour 
{
	float Walk, Run;

    static bool expand;
    Rect AssistorRect;
    string sWalk;
    string sRun;

    public MoveAssistor()
    {
    }

    public void Start()
    {
        AssistorRect = new Rect(10, 80, Screen.width - 100, Screen.height - 80);
        sWalk = Walk.ToString();
        sRun = Run.ToString();
    }
}
