/*
 * Draws the player's name in green as a 20-point label, centred on a point 1.7 units above this
 * object as seen by the main camera. content is built once in Start and is used only to measure
 * the label.
 */
using UnityEngine;

class PlayerLabel : MonoBehaviour
{
    GUIContent content;

    public string playerName;

    public void Start()
    {
        content = new GUIContent(playerName);
    }

    public void OnGUI()
    {
        if (!enabled)
            return;

        GUI.skin.label.normal.textColor = Color.green;
        GUI.skin.label.fontSize = 20;
        GUI.skin.label.wordWrap = false;

        Vector3 screenPos = Camera.main.WorldToScreenPoint(transform.position + Vector3.up * 1.7f);
        // A negative z means the point is behind the camera, so no label is drawn.
        if (screenPos.z < 0)
            return;

        Rect pos = GUILayoutUtility.GetRect(content, GUI.skin.label);

        // Screen points count y from the bottom and GUI rects from the top, hence the flip.
        pos.Set(screenPos.x - pos.width / 2, Screen.height - screenPos.y - pos.height / 2, pos.width, pos.height + 4);

        GUI.Label(pos, playerName);
    }
}
