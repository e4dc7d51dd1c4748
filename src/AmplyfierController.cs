/*
 * Syncs the public val field with the shared material's _AMultiplier float, seeding it in Awake
 * and writing back only on change.
 */
using UnityEngine;

public class AmplyfierController : MonoBehaviour 
{
	public float val;
	
	private float storeVal;
	
	private MeshRenderer meshRenderer;
	
	public void Awake()	
	{
		this.meshRenderer = this.GetComponent<MeshRenderer>();
		this.val = this.storeVal = this.meshRenderer.sharedMaterial.GetFloat("_AMultiplier");
	}

	public void Update () 
	{
		if (this.val != this.storeVal)
		{
			this.storeVal = this.val;
			this.meshRenderer.sharedMaterial.SetFloat("_AMultiplier", val);
		}
	}
}
