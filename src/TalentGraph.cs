/*
 * Draws a pentagon radar chart of five talent progress values as a fan of five triangles around a
 * center vertex. The mesh is rebuilt on enable and whenever a talent is added.
 */
using UnityEngine;

public class TalentGraph : MonoBehaviour
{
	/// <summary>
	/// Six vertices, the center plus one per axis; triangles holds five triangles of three indices
	/// each.
	/// </summary>
	readonly Vector3[] vertices = new Vector3[6];
	readonly Color[] colors = new Color[6];
	readonly int[] triangles = new int[15];

	public readonly Color Color0 = new Color(0f, 128 / 255f, 232 / 255f, 0.75f);
	public readonly Color Color1 = new Color(0f, 1f, 1f, 0.75f);

	public void Awake()
	{
		transform.localPosition = Vector3.down * 8.6f + Vector3.back;
		transform.localScale = new Vector3(90f, 90f, 1f);
	}

	public void OnEnable()
	{
		Refresh();
		TalentManager.TalentAdded += OnTalentAdded;
	}

	public void OnDisable()
	{
		TalentManager.TalentAdded -= OnTalentAdded;
	}

	private void OnTalentAdded(int id, int point)
	{
		Refresh();
	}

	public void Refresh()
	{
		Mesh mesh = gameObject.GetComponent<MeshFilter>().mesh;

		vertices[0] = Vector3.zero;
		colors[0] = Color0;
		for (int i = 0; i < 5; i++)
		{
			// Axis 1 points straight up, and the others follow every 72 degrees.
			float angle = (90 + i * 72) * Mathf.Deg2Rad;	// 角度
			// Maps progress 0..1 into 0.3..1, so an axis with zero progress still has radius 0.3;
			// e.g. progress 0.5 gives 0.65.
			float ratio = TalentManager.TalentProgress(i + 1) * 0.7f + 0.3f;	// 比例
			vertices[i + 1] = new Vector3(Mathf.Cos(angle), Mathf.Sin(angle)) * ratio;
			colors[i + 1] = Color1 * ratio;
		}
		// The loop's colors are then overwritten into a vertical gradient. The top vertex gets
		// Color1 and the two lower vertices Color0, while the center and side vertices are blended
		// by their height between the lowest and the top vertex.
		colors[1] = Color1;
		colors[3] = colors[4] = Color0;
		colors[0] = Color.Lerp(Color0, Color1, (vertices[0].y - vertices[3].y) / (vertices[1].y - vertices[3].y));
		colors[2] = colors[5] = Color.Lerp(Color0, Color1, (vertices[2].y - vertices[3].y) / (vertices[1].y - vertices[3].y));

		triangles[0] = 0; triangles[1] = 2; triangles[2] = 1;
		triangles[3] = 0; triangles[4] = 3; triangles[5] = 2;
		triangles[6] = 0; triangles[7] = 4; triangles[8] = 3;
		triangles[9] = 0; triangles[10] = 5; triangles[11] = 4;
		triangles[12] = 0; triangles[13] = 1; triangles[14] = 5;

		mesh.vertices = vertices;
		mesh.colors = colors;
		mesh.triangles = triangles;
		mesh.RecalculateNormals();
	}
}
