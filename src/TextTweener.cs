/*
 * Draws a centred on-screen label in a fixed colour for a set time, then destroys its own object.
 * Create builds a new object with the component and fills in its text, colour and duration, and
 * Start records when timing begins.
 */
using UnityEngine;

public class TextTweener : MonoBehaviour
{
    Color color = Color.red;
    float duration = 1f;
    float fadeIn = 1f;
    int fontFrom = 24;
    int fontTo = 120;
    string label = string.Empty;
    float startTime;

    public void Start()
    {
        this.startTime = Time.time;
    }

    public void OnGUI()
    {
        float delta = Time.time - this.startTime;
        if (delta > this.duration)
        {
            Destroy(base.gameObject);
        }
        else
        {
            float fade = delta / this.fadeIn;
            if (fade > 1f)
            {
                fade = 1f;
            }
            // The shared skin label style is saved here and restored after drawing, so other OnGUI
            // code keeps its own settings.
            int fontSize = GUI.skin.label.fontSize;
            bool wordWrap = GUI.skin.label.wordWrap;
            Color color = GUI.skin.label.normal.textColor;
            // Uses the midpoint of the two sizes: (120 + 24) / 2 = 72.
            GUI.skin.label.fontSize = (this.fontTo + this.fontFrom) / 2;
            GUI.skin.label.wordWrap = false;
            GUI.skin.label.normal.textColor = this.color;
            Rect bounds = GUILayoutUtility.GetRect(new GUIContent(this.label), GUI.skin.label);
            bounds.x = (Screen.width - bounds.width) * 0.5f;
            bounds.y = (Screen.height - bounds.height) * 0.5f;
            GUI.Label(bounds, this.label);
            GUI.skin.label.fontSize = fontSize;
            GUI.skin.label.wordWrap = wordWrap;
            GUI.skin.label.normal.textColor = color;
        }
    }

    public static void Create(string content, Color color, float duration = 1.5f)
    {
        GameObject obj = new GameObject();
        TextTweener tweener = obj.AddComponent<TextTweener>();
        tweener.label = content;
        tweener.color = color;
        tweener.duration = duration;
    }
}
