/*
 * Every frame copies color into the shared material, so every renderer using that material changes
 * together.
 */
using UnityEngine;

public class ColorController : MonoBehaviour
{
	public Color color;
	
	private MeshRenderer meshRenderer;
	
	public void Awake()
	{
		meshRenderer = GetComponent<MeshRenderer>();
	}
	
	public void Update()
	{
		meshRenderer.sharedMaterial.color = color;
	}
}
