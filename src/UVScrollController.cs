/*
 * Applies the inspector tile and offset to the renderer's shared material every frame, so changes
 * affect every renderer sharing that material.
 */
using UnityEngine;

public class UVScrollController : MonoBehaviour
{
	
	public Vector2 offset;
	public Vector2 tile;
	
	private MeshRenderer meshRenderer;
	
	public void Awake()
	{
		meshRenderer = GetComponent<MeshRenderer>();
		Material material = meshRenderer.sharedMaterial;
		material.mainTextureScale = tile;
		material.mainTextureOffset = offset;
	}
	
	public void Update()
	{
		meshRenderer.sharedMaterial.mainTextureScale = tile;
		meshRenderer.sharedMaterial.mainTextureOffset = offset;
	}
}
