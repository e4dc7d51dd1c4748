using UnityEngine;

/// <summary>
/// The materials of one skin (texture id) of a gun model, kept on the root of the skin's prefab.
/// Applying it puts each material on every renderer of the gun that wears one of the same name.
/// </summary>
public class GunMaterialHolder : MonoBehaviour
{
	public Material[] materials;

	/// <summary>
	/// Skins the gun and the parts given with it (attachments); null parts are skipped.
	/// </summary>
	public void Apply(GameObject gun, params GameObject[] parts)
	{
		if (materials == null)
		{
			return;
		}
		Skin(gun);
		foreach (GameObject part in parts)
		{
			if (part != null)
			{
				Skin(part);
			}
		}
	}

	private void Skin(GameObject go)
	{
		foreach (Renderer renderer in go.GetComponentsInChildren<Renderer>(true))
		{
			Material[] worn = renderer.sharedMaterials;
			bool changed = false;
			for (int i = 0; i < worn.Length; i++)
			{
				Material skin = Find(worn[i]);
				if (skin != null)
				{
					worn[i] = skin;
					changed = true;
				}
			}
			if (changed)
			{
				renderer.sharedMaterials = worn;
			}
		}
	}

	private Material Find(Material worn)
	{
		if (worn == null)
		{
			return null;
		}
		foreach (Material material in materials)
		{
			if (material != null && material.name == worn.name)
			{
				return material;
			}
		}
		return null;
	}
}
