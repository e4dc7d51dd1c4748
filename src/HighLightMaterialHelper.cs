using UnityEngine;

[RequireComponent (typeof (UITexture))]
public class HighLightMaterialHelper : MonoBehaviour {
	Material highLightMaterial;
	
	// Use this for initialization
	int propId;
	public void Awake () {
		highLightMaterial = GetComponent<UITexture>().material;
		//高光用的光线
		propId = Shader.PropertyToID("_FracTime");
	}
	
	// Update is called once per frame
	public void Update () {
		// The fraction cycles 0..1 roughly every 4.76 time units (1/0.21).
		float ft  = 0.21f * Time.time;
		highLightMaterial.SetFloat(propId, ft - Mathf.FloorToInt(ft));
	}
}
