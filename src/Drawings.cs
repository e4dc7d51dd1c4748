using UnityEngine;

public class Drawings{
	/// <summary>
	/// Create a Material for line drawing using standard VertexColor shader.
	/// </summary>
	/// <returns>a new material</returns>
	public static Material CreateLineMaterial() {
		// With DontSave the material is not stored with the scene and not unloaded automatically,
		// so the caller owns it and must destroy it.
		Material lineMaterial = new Material(AssetLoader.getResource<Shader>("SyvaNex/VertexColor"));
			lineMaterial.hideFlags = HideFlags.DontSave;
				lineMaterial.shader.hideFlags = HideFlags.DontSave;
		return lineMaterial;
	}
	
	/// <summary>
	/// Draw a 2D quad.
	/// <code>draw a quad using <c>GL</c> function.</code>
	/// </summary>
	/// <param name="color">color of faces</param>
	/// <param name="x">x coordinate of centor</param>
	/// <param name="y">y coordinate of centor</param>
	/// <param name="w">width of face</param>
	/// <param name="h">height of face</param>
	public static void DrawQuad(Color color, float x, float y, float w, float h) {
		// All GL calls here expect the caller to have set a material pass and matrices first. Here
		// x and y are the centre and w and h are half sizes. For example, x=5 and w=2 spans 3..7.
		GL.Begin(GL.QUADS);
		GL.Color(color);
		GL.Vertex3(x - w, y - h, 0);// bottom left
		GL.Vertex3(x - w, y + h, 0);// upper left
		GL.Vertex3(x + w, y + h, 0);// upper right
		GL.Vertex3(x + w, y - h, 0);// bottom right
		GL.End();
	}
	
	/// <summary>
	/// Draw a single line.
	/// </summary>
	/// <param name="color">Color.</param>
	/// <param name="sx">Sx.</param>
	/// <param name="sy">Sy.</param>
	/// <param name="ex">Ex.</param>
	/// <param name="ey">Ey.</param>
	public static void DrawLine(Color color, float sx, float sy, float ex, float ey) {
		GL.Begin(GL.LINES);
		GL.Color(color);
		GL.Vertex3(sx, sy, 0.0f);
		GL.Vertex3(ex, ey, 0.0f);
		GL.End();
	}
	
	/// <summary>
	/// The circle is built from slice chords. With slice=36 the step is 10 degrees, so the loop
	/// draws 35 chords. slice must be at least 1.
	/// </summary>
	public static void DrawCircle(Color color, float cx, float cy, float radius, int slice = 36) {
		float startx = cx + radius;
		float starty = cy;
		float v = 360.0f / slice * Mathf.Deg2Rad;
		float theta = v;
		for(int i = 1; i < slice; ++i) {
			float posx = cx + radius * Mathf.Cos(theta);
			float posy = cy + radius * Mathf.Sin(theta);
			DrawLine(color, startx, starty, posx, posy);
			startx = posx;
			starty = posy;
			theta += v;
		}
		
		// The closing chord ends exactly at the start point rather than at a computed cos(360), so
		// the outline has no gap.
		DrawLine(color, startx, starty, cx + radius, cy);
	}
	
	/// <summary>
	/// Draws a triangle, specifying each vertex.
	/// you will see a trigon mesh in screen using std shader.
	/// </summary>
	/// <param name="color">color of edges and surface.</param>
	/// <param name="x0">X0.</param>
	/// <param name="y0">Y0.</param>
	/// <param name="x1">X1.</param>
	/// <param name="y1">Y1.</param>
	/// <param name="x2">X2.</param>
	/// <param name="y2">Y2.</param>
	public static void DrawTriangle(Color color, float x0, float y0, float x1, float y1, float x2, float y2) {
		GL.Begin(GL.TRIANGLES);
		GL.Color(color);
		GL.Vertex3(x0, y0, 0.0f);
		GL.Vertex3(x1, y1, 0.0f);
		GL.Vertex3(x2, y2, 0.0f);
		GL.End();
	}
	
	/// <summary>
	/// Draws an inverse fan centered at p(x1, y1) from angle to angle + 90.
	/// </summary>
	/// <param name="x0">X0.</param>
	/// <param name="y0">Y0.</param>
	/// <param name="x1">X1.</param>
	/// <param name="y1">Y1.</param>
	/// <param name="radius">length of line PP0</param>
	/// <param name="angle">rotate angle(degree)</param>
	public static void DrawInverseFan(Color color, float x0, float y0, float x1, float y1, float radius, float angle) {
		// The apex of every triangle is (x0,y0), and the arc is centred on (x1,y1). Nine triangles
		// cover the angle to angle+90 range.
		float theta = angle * Mathf.Deg2Rad;
		float xr = radius * Mathf.Cos(theta) ;
		float yr = radius * Mathf.Sin(theta) ;
		for(int i = 1; i <= 9; ++i) {
			// 90 / 9 is integer division and gives exactly 10 here. A count that does not divide
			// 90 would truncate and leave the fan short of 90 degrees.
			theta += (90 / 9) * Mathf.Deg2Rad;
			float nxr = radius * Mathf.Cos(theta) ;
			float nyr = radius * Mathf.Sin(theta) ;
			DrawTriangle(color, x0, y0, x1 + xr , y1 + yr, x1 + nxr, y1 + nyr);
			xr = nxr;
			yr = nyr;
		}
	}
}
