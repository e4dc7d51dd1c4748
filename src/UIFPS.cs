/*
 * Counts frames in Update and, once a second, copies the count into the static fps and resets it,
 * while OnGUI draws the value in red at the top left.
 */
using System.Collections;
using UnityEngine;

public class UIFPS : MonoBehaviour
{
    private int mFrames;

    public static int fps;

    public void Start()
    {
        StartCoroutine(UpdateFPS());
    }

    private IEnumerator UpdateFPS()
    {
        while (true)
        {
            yield return new WaitForSeconds(1f);
            fps = mFrames;
            mFrames = 0;
        }
    }

    public void Update()
    {
        // Frames at a timeScale of 0.01 or below are not counted.
        if (Time.timeScale > 0.01f)
            ++mFrames;
    }

    public void OnGUI()
    {
        GUI.contentColor = Color.red;
        GUI.skin.label.fontSize = 20;
        GUI.Label(new Rect(10f, 10f, 50f, 50f), fps.ToString());
    }
}
