/*
 * Shows a kill notice of the killer name, the word KILL and the killed name, centred in a 600 by
 * 60 area. The area slides from just above mid-screen to the top over disapearTime seconds, then
 * the notice destroys its own object. Start records the spawn time that OnGUI measures against.
 */
using UnityEngine;

public class KillPrompt : MonoBehaviour
{
    public float disapearTime;

    public string killedName;
    public string killerName;

    float startTime;

    // Use this for initialization
    public void Start()
    {
        startTime = Time.time;
    }

    public void OnGUI()
    {
        float selectorHeight = Screen.height / 2f - 30f;
        // Fraction of the lifetime elapsed; with disapearTime 2 and 1 second gone, delta is 0.5
        // and the area sits halfway between selectorHeight and the top.
        float delta = (Time.time - startTime) / disapearTime;
        if (delta > 1)
        {
            Destroy(this.gameObject);
            return;
        }
        float selectorY = Mathf.Lerp(selectorHeight, 0, delta);

        GUILayout.BeginArea(new Rect(Screen.width / 2f - 300f, selectorY, 600, 60));
        GUI.skin.label.fontSize = 16;
        GUI.skin.label.wordWrap = false;
        GUILayout.BeginHorizontal();
        // The shared skin label colour is changed for each label, so the original is saved here
        // and restored after the last label.
        Color defaultColor = GUI.skin.label.normal.textColor;
        GUILayout.FlexibleSpace();

        GUI.skin.label.normal.textColor = Color.cyan;
        GUILayout.Label(killerName);

        GUILayout.Space(5);
        GUI.skin.label.normal.textColor = Color.black;
        GUILayout.Label("KILL");

        GUILayout.Space(5);
        GUI.skin.label.normal.textColor = Color.magenta;
        GUILayout.Label(killedName);

        GUI.skin.label.normal.textColor = defaultColor;
        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal();
        GUILayout.EndArea();
    }
}
