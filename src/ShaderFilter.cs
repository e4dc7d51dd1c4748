using UnityEngine;

/// <summary>
/// Binds the materials of a model loaded from a bundle to the shaders of this build, found again
/// by name, so bundle shaders built for another platform do not render wrong. Added to warriors,
/// weapons and dead bodies, it does so for its own object when it wakes.
/// </summary>
public class ShaderFilter : MonoBehaviour
{
	public void Awake()
	{
		ReplaceShaders(gameObject, true);
	}

	/// <summary>
	/// With includeInactive, the renderers of inactive children are done too.
	/// </summary>
	public static void ReplaceShaders(GameObject go, bool includeInactive)
	{
		foreach (Renderer renderer in go.GetComponentsInChildren<Renderer>(includeInactive))
		{
			foreach (Material material in renderer.sharedMaterials)
			{
				if (material != null && material.shader != null)
				{
					Shader shader = Shader.Find(material.shader.name);
					if (shader != null)
					{
						material.shader = shader;
					}
				}
			}
		}
	}
}
