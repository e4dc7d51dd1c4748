using UnityEngine;

/// <summary>
/// Static helpers for drawing lines in immediate-mode GUI by stretching and rotating one shared 1x1
/// texture.
/// </summary>
public class Drawing{	
		//Re-usable texture for drawing lines
		public static   Texture2D lineTex;

	#region GuiDrawing
		//Drawing using GUI functions
		public static void DrawLine(Rect rect) {
			DrawLine(rect, GUI.contentColor, 1.0f);
		}
		public static void DrawLine(Rect rect, Color color) {
			DrawLine(rect, color, 1.0f);
		}
		public static void DrawLine(Rect rect, float width) {
			DrawLine(rect, GUI.contentColor, width);
		}
		public static void DrawLine(Rect rect, Color color, float width) {
			DrawLine(new Vector2(rect.x, rect.y), new Vector2(rect.x + rect.width, rect.y + rect.height), color, width);
		}
		public static void DrawLine(Vector2 pointA, Vector2 pointB) {
			DrawLine(pointA, pointB, GUI.contentColor, 1.0f);
		}
		public static void DrawLine(Vector2 pointA, Vector2 pointB, Color color) {
			DrawLine(pointA, pointB, color, 1.0f);
		}
		public static void DrawLine(Vector2 pointA, Vector2 pointB, float width) {
			DrawLine(pointA, pointB, GUI.contentColor, width);
		}
		public static void DrawLine(Vector2 pointA, Vector2 pointB, Color color, float width) {
			// Save the current GUI matrix, since we're going to make changes to it.
			Matrix4x4 matrix = GUI.matrix;
					
			// Generate a single pixel texture if it doesn't exist
			if (!lineTex) { 
				// The texture is created once and shared by every call. It is white so that
				// GUI.color alone sets the line colour.
				lineTex = new Texture2D(1, 1); 
				lineTex.SetPixel(0, 0, Color.white); 
				lineTex.Apply(); 
			}
			
			// Store current GUI color, so we can switch it back later,
			// and set the GUI color to the color parameter
			Color savedColor = GUI.color;
			GUI.color = color;
			
			// Vector3.Angle never returns a negative value (0..180). GUI y grows downward, so the
			// sign is flipped for upward lines. For example, A(0,10) to B(10,0) gives 45, which
			// becomes -45.
			float angle = Vector3.Angle (pointB - pointA, Vector2.right);
			
			if (pointA.y > pointB.y) { 
				angle = -angle;
			}
			
			Vector2 size = new Vector2 (
				(pointB - pointA).magnitude,
				width
			);
			Vector2 pivot = new Vector2 (
				pointA.x,
				pointA.y + 0.5f
			);
			// Scaling and rotating around pointA turns the 1x1 pixel drawn at pointA into a bar of
			// length |B-A| and the given width.
			GUIUtility.ScaleAroundPivot (size, pivot);
			GUIUtility.RotateAroundPivot (angle, pointA);
			
			GUI.DrawTexture(new Rect(pointA.x, pointA.y, 1, 1), lineTex);
			
			// Restore the previously saved GUI properties
			GUI.color = savedColor;
			// The matrix must be restored, or every later GUI call this frame would stay scaled
			// and rotated.
			GUI.matrix = matrix;
	    }
	#endregion
}
