/*
 * Shows a gun model for 3D preview. Awake makes this component the static instance and adds a
 * private AssetLoader. Preview loads the named model through that loader, instantiates it as a
 * child on this object's layer at the world origin, and adds rotation damping, touch twist and a
 * mesh collider. Hide destroys the model and releases the loader, and it also runs on destroy.
 */
using UnityEngine;
using System.Collections;
using com.unity.mrgame;
using RotationTicket = com.unity.mrgame.ModelRender.OrbitCamera.RotationTicket;
public class ThreeDPreview:MonoBehaviour {
	public static ThreeDPreview instance{get; private set;}
	AssetLoader cachedLoader;
	GameObject model;
	public void Awake(){
		instance = this;
		cachedLoader=gameObject.AddComponent<AssetLoader>();
	}

	public IEnumerator Preview(string modelName){
        yield return cachedLoader.LoadPreviewGunModel(modelName);
        
        GameObject modelPrefab = AssetLoader.getPreviwerGun(modelName);
        // When the loader yields no prefab, nothing is created and model keeps its previous value.
        if (modelPrefab != null)
        {
            model = (GameObject)Instantiate(modelPrefab);

            model.transform.parent = gameObject.transform;
            model.transform.position = Vector3.zero;
            model.layer = this.gameObject.layer;
            ThreeDPreviewRotator preview = model.AddComponent<ThreeDPreviewRotator>();
            preview.damp = 0.84f;

            TouchTwist twist = model.AddComponent<TouchTwist>();
            twist.enableRotation = true;
            twist.enableScale = true;
            twist.dampFactor = 0.64f;

            model.AddComponent<MeshCollider>();
        }
    }
	public void Hide(){
		if(model!=null){
			Destroy(model);
		}
		cachedLoader.Release();
	}
	public void OnDestroy(){
		Hide();
	}
    public GameObject GetThreeDFollowTarget()
    {
        return model;
    }
}
