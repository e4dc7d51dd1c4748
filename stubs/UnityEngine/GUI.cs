// Stand-in for UnityEngine (the Unity host is not available here): immediate-mode GUI and gizmos; drawing calls do nothing and controls return their input unchanged.
using System;

namespace UnityEngine
{
    public class GUIStyleState
    {
        public Color textColor { get; set; } = Color.black;
    }

    public class GUIStyle
    {
        public GUIStyle() { }

        public GUIStyleState normal { get; set; } = new GUIStyleState();
        public int fontSize { get; set; }
        public bool wordWrap { get; set; }

        // rough metrics: 7 px per character at 13 px, one line high
        internal Vector2 CalcSize(GUIContent content)
        {
            float size = fontSize > 0 ? fontSize : 13f;
            return new Vector2((content?.text?.Length ?? 0) * 7f * size / 13f, size + 3f);
        }
    }

    public class GUIContent
    {
        public GUIContent() { }
        public GUIContent(string text) { this.text = text; }

        public string text { get; set; } = "";
    }

    public sealed class GUISkin : Object
    {
        public GUIStyle label { get; set; } = new GUIStyle();
    }

    public sealed class GUILayoutOption { }

    public static class GUI
    {
        public static GUISkin skin { get; set; } = new GUISkin();
        public static Color color { get; set; } = Color.white;
        public static Color backgroundColor { get; set; } = Color.white;
        public static Color contentColor { get; set; } = Color.white;
        public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;

        public static void Label(Rect position, string text) { }
        public static void Box(Rect position, string text) { }
        public static bool Button(Rect position, string text) => false;
        public static void DrawTexture(Rect position, Texture image) { }
        /// <summary>
        /// Never reports a click in this stub and always returns false, unlike Unity, which returns
        /// true on the frame the button is clicked.
        /// </summary>
        public static string TextField(Rect position, string text) => text;
        public static bool Toggle(Rect position, bool value, string text) => value;
        public static int Toolbar(Rect position, int selected, string[] texts) => selected;
    }

    public static class GUILayout
    {
        public static GUILayoutOption MaxWidth(float maxWidth) => new GUILayoutOption();
        public static GUILayoutOption MaxHeight(float maxHeight) => new GUILayoutOption();

        public static void BeginArea(Rect screenRect) { }
        public static void EndArea() { }
        public static void BeginHorizontal(params GUILayoutOption[] options) { }
        public static void EndHorizontal() { }
        public static void BeginVertical(params GUILayoutOption[] options) { }
        public static void EndVertical() { }
        public static void FlexibleSpace() { }
        public static void Space(float pixels) { }

        public static void Label(string text, params GUILayoutOption[] options) { }
        public static void Label(string text, GUIStyle style, params GUILayoutOption[] options) { }
        public static bool Button(string text, params GUILayoutOption[] options) => false;
        public static float HorizontalSlider(float value, float leftValue, float rightValue, params GUILayoutOption[] options) => value;
        public static string TextField(string text, params GUILayoutOption[] options) => text;
        public static bool Toggle(bool value, string text, params GUILayoutOption[] options) => value;
        public static int Toolbar(int selected, string[] texts, params GUILayoutOption[] options) => selected;
    }

    public static class GUILayoutUtility
    {
        /// <summary>
        /// The rect always sits at the origin with a size estimated from the character count,
        /// whereas Unity places it by the current layout group and measures the real font.
        /// </summary>
        public static Rect GetRect(GUIContent content, GUIStyle style, params GUILayoutOption[] options)
        {
            var size = style != null ? style.CalcSize(content) : Vector2.zero;
            return new Rect(0f, 0f, size.x, size.y);
        }
    }

    public static class GUIUtility
    {
        public static void RotateAroundPivot(float angle, Vector2 pivotPoint)
        {
            var t = Matrix4x4.TRS(pivotPoint, Quaternion.Euler(0f, 0f, angle), Vector3.one) * Matrix4x4.TRS(-pivotPoint, Quaternion.identity, Vector3.one);
            GUI.matrix = t * GUI.matrix;
        }
        public static void ScaleAroundPivot(Vector2 scale, Vector2 pivotPoint)
        {
            var t = Matrix4x4.TRS(pivotPoint, Quaternion.identity, new Vector3(scale.x, scale.y, 1f)) * Matrix4x4.TRS(-pivotPoint, Quaternion.identity, Vector3.one);
            GUI.matrix = t * GUI.matrix;
        }
    }

    public class GUIElement : Behaviour
    {
    }

    public sealed class GUITexture : GUIElement
    {
        public Texture texture { get; set; }
        public Color color { get; set; } = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        public Rect pixelInset { get; set; }
    }

    public static class Gizmos
    {
        public static Color color { get; set; } = Color.white;
        public static void DrawLine(Vector3 from, Vector3 to) { }
        public static void DrawRay(Vector3 from, Vector3 direction) { }
        public static void DrawSphere(Vector3 center, float radius) { }
    }
}
