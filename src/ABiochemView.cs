/*
 * Builds a flat square mesh, 10 units in front of its parent, made of four triangles that fan out
 * from a centre vertex. The centre is dark red with zero alpha and the corners carry 0.2 alpha.
 * Each time the object is enabled, RenderMesh fades the colours in from zero over 0.5 s by scaling
 * every channel.
 */
using UnityEngine;
using System.Collections;

public class ABiochemView : MonoBehaviour
{
    private readonly Vector3[] vertices = new Vector3[5];
    private readonly Color[] colors = new Color[5];
    private readonly int[] triangles = new int[12];
    public static Color Color0 = new Color(0.4f, 0f, 0f, 0f);
    public static Color Color1 = new Color(0.2f, 0f, 0f, 0.2f);

    private Mesh mesh;
    private int renderIndex;

    public void Awake()
    {
        transform.localPosition = Vector3.forward * 10;
        mesh = gameObject.GetComponent < MeshFilter > ().mesh;
        // All five vertices lie at z = 0: the centre plus four corners of a unit square.
        vertices[0] = Vector3.zero;
        vertices[1] = new Vector3(-0.5f, 0.5f);
        vertices[2] = new Vector3(-0.5f, -0.5f);
        vertices[3] = new Vector3(0.5f, -0.5f);
        vertices[4] = new Vector3(0.5f, 0.5f);
        colors[0] = Color0;
        colors[1] = Color1;
        colors[2] = Color1;
        colors[3] = Color1;
        colors[4] = Color1;
        // The triangles are (0,2,1), (0,3,2), (0,4,3) and (0,1,4). Each one shares the centre
        // vertex 0 with two neighbouring corners.
        triangles[0] = 0;
        triangles[1] = 2;
        triangles[2] = 1;
        triangles[3] = 0;
        triangles[4] = 3;
        triangles[5] = 2;
        triangles[6] = 0;
        triangles[7] = 4;
        triangles[8] = 3;
        triangles[9] = 0;
        triangles[10] = 1;
        triangles[11] = 4;
        mesh.vertices = vertices;
        mesh.colors = colors;
        mesh.triangles = triangles;
    }

    public void OnEnable()
    {
        StartCoroutine(RenderMesh(0.5f));
    }

    private IEnumerator RenderMesh(float time)
    {
        // If the object is enabled again, renderIndex makes the previous fade stop, so only the
        // newest one writes colours.
        var index = ++renderIndex;
        var temp = 0f;
        while (index == renderIndex && temp < time)
        {
            // value rises from 0 toward 1 over time and scales RGB and alpha together. At 0.25 s
            // of 0.5 s, the corners get alpha 0.1.
            var value = temp / time;
            colors[0] = Color0 * value;
            colors[1] = colors[2] = colors[3] = colors[4] = Color1 * value;
            mesh.colors = colors;
            mesh.RecalculateNormals();
            temp += Time.deltaTime;
            yield return 0;
        }
    }
}
