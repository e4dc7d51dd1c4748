/*
 * Shows the current user's name, level, rank icon, avatar and experience bar. OnEnable subscribes
 * to user events and starts Render, and each event starts Render again as a coroutine. Render
 * waits for a current window, then holds ThreadSyncher.Pause while it loads the rank and avatar
 * textures, and clears it at the end. OnDisable releases the loader and clears Pause if a render
 * was still under way.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using com.syvanex.data;

/// <summary>
/// 用户信息
/// </summary>
public class UserInfo : MonoBehaviour {

	/// <summary>
	/// 用户的头像Logo
	/// </summary>
	public UITexture logo;

	/// <summary>
	/// 用户名
	/// </summary>
	public UILabel userName;

	/// <summary>
	/// 用户等级的图标
	/// </summary>
	public UITexture rank;

	/// <summary>
	/// 用户等级显示
	/// </summary>
	public UILabel rankLevel;

	/// <summary>
	/// 用户经验值条
	/// </summary>
	public UISlider expSlider;

	private AssetLoader loader;
	private bool isRendering;

	public void Awake()
	{
		// Each instance adds its own AssetLoader, which is released in OnDisable.
		loader = gameObject.AddComponent<AssetLoader>();

		// Shows the central 94% of the avatar texture, trimming 3% from each edge.
		logo.uvRect = new Rect(0.03f, 0.03f, 0.94f, 0.94f);

		if (rankLevel == null) {
			Transform t = transform.FindChild("Rank/Level");
			if (t != null) {
				rankLevel = t.GetComponent<UILabel>();
			}
		}
	}

	public IEnumerator Render() {
		// Without profile data nothing changes and Pause is left untouched.
		if (UserManager.userInfo == null || UserManager.userInfo.pro == null) {
			yield break;
		}

		userName.text = UserManager.userInfo.pro.name;
		if (this.rankLevel != null) {
			this.rankLevel.text = string.Format("LV.{0}", UserManager.userInfo.pro.rank);
		}

		while (WindowMgr.current == null)
		{
			yield return 0;
		}

		// isRendering records that this component set Pause, so OnDisable can clear it if the
		// coroutine stops midway.
		ThreadSyncher.Pause = isRendering = true;

		// 战士等级的图片
		string path = CsRankMgr.instance.getRankIconPath(UserManager.userInfo.pro.rank);
		yield return loader.Load(path, true);
		Texture2D tex = AssetLoader.getResource<Texture2D>(path);
		rank.mainTexture = tex;

		// 玩家自己的图片
		path = CsUserLogoMgr.instance.GetIconPath(UserManager.userInfo.pro.iconid);
		yield return loader.Load(path, true);
		tex = AssetLoader.getResource<Texture2D>(path);
		logo.mainTexture = tex;

		// 本等级的满经验值
		Rank rankInfo = CsRankMgr.instance.getRank(UserManager.userInfo.pro.rank + 1);
		// The needed experience comes from the next rank's entry. With 500 of 1000 experience the
		// bar reads 0.15 + 0.85 * 0.5 = 0.575, and zero experience still reads 0.15. With no next
		// rank, the bar is set full.
		if (rankInfo != null) {
			// 为了条走动，所以就先设置一个超出，这样的话，就可以到満，超过更难看
			expSlider.sliderValue = 0.15f + 0.85f * UserManager.userInfo.pro.exp / rankInfo.exp;
		} else {
			expSlider.sliderValue = expSlider.maxVal = 1;
		}
		ThreadSyncher.Pause = isRendering = false;
	}

	/// <summary>
	/// 切换到特定的Icon
	/// </summary>
	/// <param name="iconId"></param>
	private void SwitchUserIcon(int iconId)
	{
		// iconId is unused; the whole view is rendered again from the profile data.
		StartCoroutine(Render());
	}

	private void Refresh()
	{
		StartCoroutine(Render());
	}

	public void OnEnable() {
		//防止自动靠走时，进入队列，时间更新的时候，可能会不同步，所以就让播放器走快点吧
		expSlider.offsetParticle = new Vector3(-10, 0, 0);
		UserManager.userIconChanged += SwitchUserIcon;
		UserManager.onUserInfoLoaded += Refresh;
		UserManager.UserNameChanged += Refresh;

		// Renders at once on enable, not only when a later event fires.
		Refresh();
	}

	public void OnDisable() {
		UserManager.userIconChanged -= SwitchUserIcon;
		UserManager.onUserInfoLoaded -= Refresh;
		UserManager.UserNameChanged -= Refresh;
		loader.Release();
		if (isRendering)
		{
			ThreadSyncher.Pause = isRendering = false;
		}
	}
}
