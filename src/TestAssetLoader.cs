/*
 * Adds an AssetLoader and loads "common", then "fightPreload", then the role "CH_M002", and
 * finally spawns that role's resource; each step waits for the previous coroutine to finish.
 */
using UnityEngine;
using System.Collections;

public class TestAssetLoader : MonoBehaviour {
	
	private AssetLoader loader;
	// Use this for initialization
	public IEnumerator Start () {
		loader=gameObject.AddComponent<AssetLoader>();
		yield return StartCoroutine(loader.Load("common",false));
		yield return StartCoroutine(loader.Load("fightPreload",false));
		
		com.syvanex.data.Role role=new com.syvanex.data.Role();
		role.tp="CH_M002";
		yield return StartCoroutine( loader.LoadRole(false,role));
		GameObject roleObject=AssetLoader.getRoleResource(role,false);
		Spawner.Create(roleObject); 
		
	}
	
}
