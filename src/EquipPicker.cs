/*
 * Drives one equipment slot. SetDataSource stores the static item definition and looks up its
 * depot record by id. RenderGeneralInfo fills in the name, star level, durability and remaining
 * time. PrepareResource loads the icon and RenderPreparedResource applies it. Render runs these
 * three in order, but callers can also call them separately to batch the loading. Reset and
 * OnDisable return the slot to its empty look.
 */
using System.Collections.Generic;
using System;
using System.Collections;
using UnityEngine;
using com.syvanex.data;

/// <summary>
/// 装备中Picker，标记当前索引buff装备的位置(武器，攻击，防御，爆头)以及装备Id
/// </summary>
public class EquipPicker:MonoBehaviour{
	public UISlider durable;
	public UISprite icon;
	public UITexture weapon;
	public EquipLevel starSprite;
	public UILabel itemName;
	public int position;
	public int group;	
	/// <summary>
	/// Static item definition; null means the slot is empty, which is what valid reports.
	/// </summary>
	private Item mData;
	public UILabel leftTime;
	public GameObject leftTimeObj;
	public GameObject broken;
	public GameObject durableBar;
	public UISprite levelTag;
	
	/// <summary>
	/// The label's initial text, restored by Reset when the slot empties.
	/// </summary>
	private string ItemDesc;
	
	/// <summary>
	/// Depot record for mData's id; it can be null even when mData is set.
	/// </summary>
	private com.syvanex.item.Item item;
	
	public bool valid{
		get{
			return mData != null;
		}
	}
	
	public void Awake(){
		// Falls back to a child named Label when no name label is assigned.
		if(itemName == null){
			Transform t = transform.FindChild("Label");
			if(t != null){
				itemName = t.GetComponent<UILabel>();
			}
		}
		if(itemName != null){
			ItemDesc = itemName.text;
		}
			
		if(durable!=null){
			durable.gameObject.SetActive(false);
		}
		if(durableBar==null){
			Transform t = transform.FindChild("Durable");
			if(t != null){
				durableBar = t.gameObject;
			}
		}
		if(durableBar!=null){
			durableBar.SetActive(true);
		}
		
		Judger.GetLevelTag(weapon.transform.parent, ref levelTag);
	}
	
	public Item data{
		get{ return mData; }
	}
	
	public void SetDataSource(Item dataSource){
		mData = dataSource;
		// Clearing the data also clears the depot record.
		item = mData == null ? null : DepotManager.GetDynamic(mData.id);
	}
	
	public void RecuverDuration(){
		if(durable != null){
			durable.sliderValue = 1;
		}
	}
	
	public void RenderPreparedResource(){
		string path = GameData.instance.GetIconPath(mData);
		Texture2D texture = AssetLoader.getResource<Texture2D>(path);
		weapon.mainTexture = texture;
		NGUITools.SetActive(weapon.gameObject, true);
		
		if(icon != null){
			// The placeholder icon stays visible only when no texture was loaded.
			NGUITools.SetActive(icon.gameObject, texture == null);
		}
	}

	public IEnumerator PrepareResource(){
		string path = GameData.instance.GetIconPath(mData);
		AssetLoader loader = WindowMgr.current.loader;
		// Loads through the current window's loader, so RenderPreparedResource can then fetch the
		// texture by the same path.
		yield return loader.Load(path, true);
	}

	public IEnumerator Render(){
		RenderGeneralInfo();
		yield return StartCoroutine(PrepareResource());
		RenderPreparedResource();
	}
	
	public void RenderGeneralInfo(){
	    Judger.SetLevelTag(levelTag, mData.levelTag);
		starSprite.SetLevel(mData.star);
		
		if(itemName != null){
			itemName.text = mData.name;
		}
		
		// Without a depot record there is no durability or expiry to show.
		if(item == null){
			broken.SetActive(false);
			if(leftTimeObj != null){
				leftTimeObj.SetActive(false);
			}
			return;
		}
		
		// Items with zero durability hide the bar; otherwise a remaining duration below 1 shows as
		// broken.
		if(mData.durability > 0){
			if(item.duration < 1){
				broken.SetActive(true);
				durable.gameObject.SetActive(false);
			}else{
				broken.SetActive(false);
				durable.gameObject.SetActive(true);
				durable.sliderValue = DepotManager.GetDisplayedDurationValue(item.duration, mData.durability);					
			}
		}else{
			broken.SetActive(false);
			durable.gameObject.SetActive(false);
		}
		
		if(leftTimeObj != null){
			// A desttime below 1 means no expiry; otherwise the label gets the seconds from now to
			// the server-converted expiry, so an expiry 90 seconds ahead gives a span of 90.
			if(item.desttime < 1){
				leftTimeObj.SetActive(false);
				return;
			}
			leftTimeObj.SetActive(true);
			DateTime dt = CalendarUtil.timeToServer(item.desttime);
			DateTime now = DateTime.Now;
			int span = (int)(dt - now).TotalSeconds;
			leftTime.text = DepotManager.GetLeftTimeStr(span);
		}

	}
	
	public void OnDisable(){
		Reset();
		weapon.mainTexture = null;
		Judger.SetLevelTag(levelTag, null);
	}
	
	public void Reset(){
		mData = null;
		item = null;
		weapon.mainTexture = null;
		NGUITools.SetActive(weapon.gameObject, false);
		if(icon != null){
			NGUITools.SetActive(icon.gameObject, true);
		}
		
		starSprite.gameObject.SetActive(false);
		if(broken != null){
			broken.SetActive(false);
		}
		if(leftTimeObj != null){
			leftTimeObj.SetActive(false);
		}
		if(durable != null){
	    	durable.sliderValue = 0;
		}
		if(itemName != null){
			itemName.text = ItemDesc;
		}
	}
}
