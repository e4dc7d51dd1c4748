/*
 * Loads a GameObject prefab from Resources at path/name and instantiates it under a parent. The
 * copy gets the parent's layer and an identity local transform. Returns null when no such prefab
 * exists.
 */
using UnityEngine;


// 将预加载过的资源添加到父对象（parent）
public static class PrefabAsset
{

	public const string UI_WINDOW_RESOURCES = "Windows";
	public const string UI_DIALOGS_RESOURCES = "Dialogs";
	public const string UI_GAME_WINDOW_RESOURCES = "Game";



	// path：资料文件的路径（Resource之后的相对路径）
	// name：资料文件内部的名称
	public static GameObject LoadPrefab(GameObject parent, string path, string prefabname)
	{
		var parentTransform = parent.transform;

		var asset = Resources.Load(string.Format("{0}/{1}", path, prefabname), typeof(GameObject)) as GameObject;
		if (null == asset) return null;

		// The position and rotation given here are overwritten below once the instance is
		// parented.
		var instance = Object.Instantiate(asset, parentTransform.localPosition, parentTransform.localRotation) as GameObject;
		instance.name = prefabname;

		var tf = instance.transform;
		tf.parent = parentTransform;
		instance.layer = parent.gameObject.layer;
		tf.localPosition = Vector3.zero;
		tf.localRotation = Quaternion.identity;
		tf.localScale = Vector3.one;

		return instance;
	}

}
