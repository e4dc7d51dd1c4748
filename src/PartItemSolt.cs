/*
 * Drives one part slot in the parts carousel: a caller sets the part id with SetDataSource, calls
 * Render to fill the name, star level, upgrade progress bars, lock overlay and notification flag,
 * and then runs the PostRender coroutine to load the icon and play the appear tween. Render must
 * come before PostRender, because PostRender reads whether the lock overlay was shown. Clicking
 * the slot opens the promote view for the part's model type, and disabling the slot clears its
 * texture, bars and flag.
 */
using System.Collections;
using System.Collections.Generic;
using com.syvanex.data;
using UnityEngine;

public class PartItemSolt : MonoBehaviour
{
	
	public UILabel  partsName;
	public UITexture weapon;
	public UISlider transformProccess;
	public UISlider bigProccess;
	public GameObject locked;
	int partid;
	public EquipLevel level;


	public TweenScale tween;
	public UISprite maxIcon;
	FlagHolder flagHolder;

	public void SetDataSource (int partid)
	{
		// If the item has a depot version, the id is replaced by that version's id, so Render and
		// PostRender look up the versioned part.
		this.partid = partid;
		var item = GameData.instance.getItem (partid);
		if (item != null) {
			var versionId = DepotManager.GetVersion (item.modelType);
			if (versionId != null) {
				this.partid = versionId.id;
			}
		}
	}

	
	
	public void Awake(){
		UIEventListener.Get (gameObject).onClick += OnTransform;
		// The "Lock" child, if found, replaces the inspector value; ShowMaxIcon and PostRender
		// both need locked to be set.
		var tmp = transform.FindChild ("Lock");
		if (tmp != null) {
			locked = tmp.gameObject;
		}

		tween = GetComponent<TweenScale> ();

		// The foreground is offset by 2 units before the bar is hidden.
		transformProccess.foreground.transform.localPosition = new Vector3 (2, 0);
		transformProccess.gameObject.SetActive (false);
		bigProccess.gameObject.SetActive (false);

		flagHolder = gameObject.GetComponent<FlagHolder> ();
		// The flag starts cleared and is only set again by Render.
		FlagHolder.Changed (flagHolder, false);
	}

	void ShowMaxIcon(bool visible){
		// The max icon is created on first use only, borrowing the atlas and depth of the lock
		// sprite so it draws on the same layer.
		if (maxIcon == null) {
			if (visible) {
				GameObject obj = new GameObject ("Max");
				obj.transform.parent = transform;
				maxIcon = obj.AddComponent<UISprite> ();
				UISprite tmpSprite = locked.GetComponent<UISprite> ();
				maxIcon.atlas = tmpSprite.atlas;
				maxIcon.spriteName = "Icon_LevelMAX";
				maxIcon.depth = tmpSprite.depth;
				maxIcon.MakePixelPerfect ();
				maxIcon.transform.localPosition = new Vector3(52, -44, -1);
			}
		}

		if (maxIcon != null) {
			maxIcon.gameObject.SetActive(visible);
		}
	}

	protected void OnEnable(){
		// Rewinds the scale tween so that PostRender plays it again from the start each time the
		// slot reappears.
		tween.Reset ();
		tween.enabled = false;
	}

	com.syvanex.data.Part Prototype{
		get{
			return ResearchData.GetPart(partid);
		}
	}

	void OnTransform(GameObject sender){
		Part part = Prototype;
		if (null != part) {
			// The promote type is stored before ShowPromote is called.
			Strengthener.PromoteType = part.modelType;
			Judger.ShowPromote(part.modelType);
		}
	}
	
	public void Render(){	    
	    var prototype = ResearchData.GetPart(partid);
	    if (prototype == null) return;
		partsName.text = prototype.name;
		
		var item = GameData.instance.getItem(partid);
		level.SetLevel(item.star);
		
		var versionId = DepotManager.GetCurrentVersion(prototype.modelType);
		var modelType = versionId;
		// A negative current version means the part is not unlocked yet; it is clamped to 0 for
		// the max-version check, while the raw value still drives the lock overlay below.
		if (modelType < 0) {
			modelType = 0;
		}

		if (!ResearchData.IsMaxVersion (prototype.modelType, modelType)) {
			ShowMaxIcon(false);
			var  srcItem = GameData.instance.getItem (ResearchData.GetPrototype (prototype.modelType));
			var version = ResearchData.GetGroup(prototype.modelType);
			if(item.star <= 9){
				bigProccess.gameObject.SetActive(false);
				// From the source star up to 9 stars, e.g. source star 3 and item star 6: the
				// background fills 6/9 and the bar 3/9.
				int needExp = 9 - srcItem.star;
				int exp = item.star - srcItem.star;
				transformProccess.SetFilledBackGroundSize(needExp / 9.0f);
				transformProccess.Set(exp / 9.0f);
				transformProccess.gameObject.SetActive(true);
			}else{
				transformProccess.gameObject.SetActive(false);
				// Above 9 stars the second bar is used, e.g. source star 3, group size 12, item
				// star 11: the background is 5/9 and the fill 2/9.
				int needExp = srcItem.star + version.size - 9 - 1;
				int exp = item.star - 9;
				bigProccess.SetFilledBackGroundSize(needExp / 9.0f);
				bigProccess.Set(exp / 9.0f);
				bigProccess.gameObject.SetActive(true);
			}

			// The flag is raised only for an unlocked part that needs some pieces and whose owned
			// pieces cover that need.
			FlagHolder.Changed(flagHolder, 0 <= versionId && 0 < prototype.parts && prototype.parts <= Strengthener.GetPieces(prototype));

		} else {
			ShowMaxIcon(true);
			bigProccess.gameObject.SetActive(false);
			transformProccess.gameObject.SetActive(false);
			FlagHolder.Changed(flagHolder, false);
		}
		
		locked.SetActive(versionId < 0);
	}
	
	public  IEnumerator PostRender(){
		var item = GameData.instance.getItem(partid);
		if (item != null) {
			var loader = WindowMgr.current.loader;
			var nameTex = GameData.instance.GetIconPath (item);
			yield return loader.Load (nameTex);
			weapon.mainTexture = AssetLoader.getResource<Texture2D> (nameTex);
			tween.Play (true);
			if (locked.activeInHierarchy) {
				if (ResearchData.IsLegend(item.modelType)) {
					// A locked legendary part blinks between white and gold over 2 seconds; other
					// locked parts have the blinking stopped.
					PromoteHighlight.Twincle (locked, Color.white, new Color (240.0f / 255, 180.0f / 255, 20.0f / 255, 1.0f), 2.0f);
				}
				else{
					PromoteHighlight.Stop (locked, Color.white);
				}
			}
		}
	}

	public void OnDisable(){
		weapon.mainTexture = null;
		bigProccess.gameObject.SetActive (false);
		transformProccess.gameObject.SetActive (false);
		FlagHolder.Changed (flagHolder, false);
	}
}
