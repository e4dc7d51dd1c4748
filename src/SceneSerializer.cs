/*
 * Saves the public fields of the scene's MonoBehaviours into the octets bytes and the
 * assetReferences list, and on Awake rebuilds them by adding each component back and restoring its
 * fields. MarshalScene walks the GameObjects depth-first and writes, for each object, a component
 * count, then for each component its type name, a field count and name/value pairs. UnMarshalScene
 * reads the stream back in the same walk order. References are stored as indices into that walk or
 * into assetReferences, so the scene's hierarchy and order must match between saving and loading.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using com.syvanex.io;
using Object = UnityEngine.Object;

public class SceneSerializer : MonoBehaviour {

	/// <summary>
	/// Marks a reference as pointing into the scene's GameObject list: GameObject 3 is written as
	/// 3|0x10000 = 65539, while asset 3 is written as plain 3, so the two kinds stay apart only
	/// while indices stay below 0x10000.
	/// </summary>
	public const int InSceneFlag=0x10000;
	public Object[] assetReferences;
	public byte[] octets;
	
	bool ignore(Type type){
		// Behaviours whose type's full name begins with "UI" are neither saved nor removed.
		return type.FullName.StartsWith("UI");//忽略UGUI
	}
	
	void AddGameObjects(List<GameObject> golist, Transform cur){
		golist.Add(cur.gameObject);
		int cnt = cur.childCount;
		for( int j=0;j<cnt;j++) {
			AddGameObjects(golist,cur.GetChild(j));	
		}
	}
	
	/// <summary>
	/// Collects every root other than this object, each followed depth-first by its descendants; a
	/// position in this list is the index that scene references are written as.
	/// </summary>
	List<GameObject> FindAllGameObject() {
		Object[] os = FindObjectsOfType(typeof(GameObject));
		List<GameObject> golist=new List<GameObject>();
		foreach( Object o in os) {
			GameObject go=o as GameObject;
			if(go!=null && go.transform.parent==null && go!=gameObject )
				AddGameObjects(golist,go.transform);
		}
		return golist;
	}
	
	public void RemoveComponents(){
		List<GameObject> golist=FindAllGameObject();	
		foreach( GameObject go in golist) {
			if(go==gameObject) continue;
			MonoBehaviour[] behaviours=go.GetComponents<MonoBehaviour>();
			foreach( MonoBehaviour behaviour in behaviours){
				if(ignore(behaviour.GetType()))
					continue;
				DestroyImmediate(behaviour);
			}
		}
	}
	
	public void MarshalScene(){
		List<Object> assetRefList=new List<Object>();
		List<GameObject> golist=FindAllGameObject();	
		

		OctetsStream os=new OctetsStream(0);
		foreach( GameObject go in golist) {
			MonoBehaviour[] behaviours=go.GetComponents<MonoBehaviour>();
			
			int count=behaviours.Length;
			foreach( MonoBehaviour behaviour in behaviours){
				if(ignore(behaviour.GetType()))
					count--;
			}
			// The count has to precede the components in the stream, so ignored behaviours are
			// subtracted first.
			os.marshal(count);
			foreach( MonoBehaviour behaviour in behaviours){
				if(ignore(behaviour.GetType()))
					continue;
				os.marshal(behaviour.GetType().FullName);
				Marshal(os,behaviour,assetRefList,golist);
			}
		}
		octets=os.getBytes();
		golist.Clear();
		assetReferences=assetRefList.ToArray();
	}
	
	public void UnMarshalScene(){
		OctetsStream os=new OctetsStream(new Octets(octets));
	
		List<GameObject> goSet=FindAllGameObject();	
		
		List<PostConnector> postConnectors=new List<PostConnector>();
		foreach( GameObject go in goSet) {
			int compCnt=os.unmarshal_int();
			for( int i=0;i<compCnt;i++) {			
				string typename=os.unmarshal_String();
				MonoBehaviour behaviour=(MonoBehaviour)go.AddComponent(Type.GetType(typename));
				UnMarshal(os,behaviour,goSet,postConnectors);				
			}
		}
		
		// Connections run only after every GameObject has its components back, because a
		// referenced behaviour may be added later in the walk.
		foreach( PostConnector pc in postConnectors){
			pc.Connect();
		}
	}
	
	// 组件中的字段，只能是引用类型或 int/bool/Vector3/Color/float/enum
	// 引用类型，必须是外部的Asset或scene里的组件(GameObject)
	void Marshal(OctetsStream oct, MonoBehaviour behaviour, List<Object> assetRefList, List<GameObject> goRefSet){
		FieldInfo[] fis=behaviour.GetType().GetFields(BindingFlags.FlattenHierarchy
		          |BindingFlags.Public|BindingFlags.Instance);
		int nFieldCount=fis.Length;
		// Remembers where the placeholder field count sits, so it can be rewritten once the
		// skipped fields are known.
		int nMarkPos=oct.Count;
		oct.marshal(nFieldCount);
		
		foreach( FieldInfo fi in fis){
			object val=fi.GetValue(behaviour);
			Type vType=fi.FieldType;
			// Null fields are dropped both from the stream and from the count.
			if(val==null || ignore(behaviour.GetType())){
				nFieldCount--;
				continue;
			}
			int fiPos=oct.Count;
			oct.marshal(fi.Name);
			if( !MarshalField(oct,vType,val,assetRefList,goRefSet)  ){
				// Setting Count back to where the field name began discards that name when its
				// value could not be encoded.
				oct.Count=fiPos;
				nFieldCount--;
			}
		}
		if(nFieldCount!=fis.Length)
		{
			// Rewinds to the placeholder, writes the corrected count, then returns to the end of
			// the stream.
			int nCurPos=oct.Count;
			oct.Count=nMarkPos;
			oct.marshal(nFieldCount);
			oct.Count=nCurPos;
		}
	}
	
	void UnMarshal(OctetsStream oct, MonoBehaviour behaviour, 
					List<GameObject> goSet, List<PostConnector> postConnectors){
		Type type=behaviour.GetType();
		int count=oct.unmarshal_int();
		for(int i=0;i<count;i++){
			string name=oct.unmarshal_String();
			FieldInfo fi=type.GetField(name);
			if(fi==null){Debug.Log("xx");}
			UnMarshalField(oct,fi,behaviour,goSet,postConnectors);
		}
	
	}
	
	void UnMarshalField (OctetsStream oct, FieldInfo field, MonoBehaviour co, 
					List<GameObject> goSet, List<PostConnector> postConnectors) {
		Type type=field.FieldType;
		if(type==typeof(LayerMask)){
			LayerMask mask=new LayerMask();
			mask.value=oct.unmarshal_int();
			field.SetValue(co,mask);
		}else if(type==typeof(bool)){
			bool val=oct.unmarshal_boolean();
			field.SetValue(co,val);
		}else if(type==typeof(Color)){
			float a=oct.unmarshal_float();
			float r=oct.unmarshal_float();
			float g=oct.unmarshal_float();
			float b=oct.unmarshal_float();
			field.SetValue(co,new Color(r,g,b,a));
		}else if(type==typeof(string)){
			string val=oct.unmarshal_String();
			field.SetValue(co,val);
		}else if(type==typeof(int)){
			int val=oct.unmarshal_int();
			field.SetValue(co,val);
		}else if(type==typeof(float)){
			float val=oct.unmarshal_float();
			field.SetValue(co,val);
		}else if(type.IsEnum){
			int val=oct.unmarshal_int();
			field.SetValue(co,val);
		}else if(type==typeof(Vector3)){
			float x=oct.unmarshal_float();
			float y=oct.unmarshal_float();
			float z=oct.unmarshal_float();
			field.SetValue(co,new Vector3(x,y,z));
		}else{//Reference
			int refValue=oct.unmarshal_int();
			bool inScene=((refValue &SceneSerializer.InSceneFlag)!=0);
			UnityEngine.Object recVal=null;
			// An index that is out of range is caught and logged, which leaves recVal null.
			try{
				recVal=inScene?goSet[refValue&~(SceneSerializer.InSceneFlag)]:assetReferences[refValue];
			}catch{
				Debug.Log("xxxx");
			}
			
			// A scene reference to a behaviour was stored as its GameObject, so the component is
			// resolved later through a PostConnector instead of now.
			if( field.FieldType.IsSubclassOf(typeof(MonoBehaviour))){
				if(recVal is MonoBehaviour)
					field.SetValue(co,recVal);
				else{
					GameObject go=(GameObject)recVal;
					postConnectors.Add( new PostConnector(co,go,field));				
				}
			}else {
				try{
					// For other component fields, the GameObject is swapped for its component of
					// the field's type.
					if(recVal is GameObject && field.FieldType.IsSubclassOf(typeof(Component))){
						recVal=((GameObject)recVal).GetComponent(field.FieldType);
					}
					field.SetValue(co,recVal);
				}
				catch{
					Debug.Log("Error "+field.Name+" on "+co.GetType().FullName);	
				}
			}
		
		}
	}
	
	bool MarshalField(OctetsStream oct, Type type, object val, List<Object> assetRefList, List<GameObject> goRefSet){
		if(type==typeof(LayerMask)){
			LayerMask mask=(LayerMask)val;
			oct.marshal(mask.value);
		}else if(type==typeof(bool)){
			oct.marshal((bool)val);
		}else if(type==typeof(Color)){
			Color color=(Color)val;
			// Color is written alpha first, and UnMarshalField reads it back in the same a, r, g,
			// b order.
			oct.marshal(color.a)
			   .marshal(color.r)
			   .marshal(color.g)
			   .marshal(color.b);
		}else if(type==typeof(string)){
			oct.marshal((string)val);
		}else if(type==typeof(int)){
			oct.marshal((int)val);
		}else if(type==typeof(float)){
			oct.marshal((float)val);
		}else if(type.IsEnum){
			oct.marshal((int)val);
		}else if(type==typeof(Vector3)){
			Vector3 pos=(Vector3)val;
			oct.marshal(pos.x).marshal(pos.y).marshal(pos.z);
		}else {
			if(type.IsSubclassOf(typeof(Component))){
				Component refo=(Component)val;
				// Unity's overloaded == also treats destroyed or missing objects as null, so such
				// references return false and are left out.
				if(refo==null) return false;
				GameObject go=refo.gameObject;
				// A component is stored as its GameObject's index, and one outside the scene list
				// falls through to be stored as an asset.
				int refIndex=goRefSet.IndexOf(go);
				if(refIndex>=0){
					oct.marshal(refIndex|SceneSerializer.InSceneFlag);
					return true;
				}
			}
			if( type.IsSubclassOf(typeof(GameObject)) || type==typeof(GameObject)){
				GameObject go=(GameObject)val;
				if(go==null) return false;
				int refIndex=goRefSet.IndexOf(go);
				if(refIndex>=0){
					oct.marshal(refIndex|SceneSerializer.InSceneFlag);
					return true;
				}
			}
			if( type.IsSubclassOf(typeof(Object)) || type==typeof(Object)){
				Object resObj=(Object)val;
				if(resObj==null ) return false;
				// Each distinct asset is added once, so repeated references to it share one index.
				int refIndex=assetRefList.IndexOf(resObj);	
				if(refIndex<0){
					assetRefList.Add(resObj);
					refIndex=assetRefList.Count-1;
				}
				oct.marshal(refIndex);
				return true;
			}
			Debug.LogWarning("Unknown Type to Serialize "+type.FullName);
			return false;		
		}
		return true;
	}
	
	public void Awake(){
		UnMarshalScene();	
	}
}
