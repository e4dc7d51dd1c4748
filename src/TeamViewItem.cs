/*
 * Holds one teammate's record and draws it into a list row. RenderTask first fills the text
 * labels. It takes the weapon picture from live player data when present, and otherwise from the
 * item found by weaponid. It then loads the head icon and the rank icon one after the other
 * through the current window's asset loader, assigning each when its load finishes. OnDisable
 * drops both textures.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using com.syvanex.data;
using client;
using client.data;

/// <summary>
/// 队伍玩家记录归并类
/// </summary>
public class TeammateInfo
{
	/// <summary>
	/// Key used to look up live PlayerData for this row.
	/// </summary>
	public int roleid;
	/// <summary>
	/// 角色名
	/// </summary>
	public string name;
	/// <summary>
	/// 战队名
	/// </summary>
	public string team;
	/// <summary>
	/// 头像
	/// </summary>
	public int head;
	/// <summary>
	/// 英勇头衔
	/// </summary>
	public int rank;
	
	public Dictionary<int, int> medalsshow = new Dictionary<int, int>();
	/// <summary>
	/// 勋章数
	/// </summary>
	public MetalCount medalCount;
	/// <summary>
	/// 使用武器
	/// </summary>
	public int weaponid;
}

public class TeamViewItem : BaseListItem<TeammateInfo>
{
	public UILabel playerName;
	
	public UILabel guildName;
	
	public UITexture head;
	
	public UITexture rank;
	
	public MedalGroup medalGroup;
	
	public UILabel level;
	
	public UILabel medalGolds;
	
	public UILabel medalSilvers;
	
	public UILabel medalBrozens;
	
	public UISprite weaponSketch;
	
	public UILabel weaponName;
	
	protected override IEnumerator RenderTask()
	{	
 		playerName.text = data.name;
		guildName.text = data.team;
		// The level label shows the rank value.
		level.text = string.Format("LV.{0}", data.rank);
		medalGolds.text = data.medalCount.gold.ToString();
		medalSilvers.text = data.medalCount.silver.ToString();
		medalBrozens.text = data.medalCount.tong.ToString();
					
		client.data.PlayerData playerData = DataPool.GetPlayerData(data.roleid);
		
	   	// Live data takes priority and clears the weapon name, so only the sketch shows.
	   	if(playerData!=null && playerData.Property!=null)
		{
			//当前拥有图标，显示草图
			weaponName.text = string.Empty;
			weaponSketch.spriteName = playerData.Property.Sketch;
		}
		else
		{
			//查询拥有武器图标
			com.syvanex.data.Item itemData = GameData.instance.getItem(data.weaponid);
			// With no item found, the name and sprite keep whatever values they held before.
			if (itemData!=null) 
			{
				weaponName.text = itemData.name;
				weaponSketch.spriteName = itemData.sketchSprite;
			}
		}
		// Resizes the sprite to match whichever sketch was just set.
		weaponSketch.MakePixelPerfect();
		
		AssetLoader loader = WindowMgr.current.loader;
		
		string file = CsUserLogoMgr.instance.GetIconPath(data.head);
		
		// Waits for the load to finish before the resource is fetched.
		yield return loader.Load(file, true);
		
		head.mainTexture = AssetLoader.getResource<Texture2D>(file);
		
		file = CsRankMgr.instance.getRankIconPath(data.rank);
		
		yield return loader.Load(file, true);
		
		rank.mainTexture = AssetLoader.getResource<Texture2D>(file);
	}
	
	public void OnDisable()
	{
		// Releases the texture references while hidden; the next render sets them again.
		head.mainTexture = null;
		
		rank.mainTexture = null;
	}
}
