/*
 * Drives the hero's battle HUD: HP and armour, ammo, weapon sketch, bullet swap, and zombie skill
 * and heal cooldowns. Awake registers EventManager listeners, removed only in OnDestroy, whose
 * handlers cast the event data to PlayerData and route it to UpdateHPAC, UpdateEquip and
 * UpdateAmmo. Equip updates also refresh ammo. OnEnable lays out the zombie or human controls and
 * assigns the BattleEvent callback fields, which OnDisable clears. Coroutines load the portrait
 * and ammo icon textures through the level's AssetLoader.
 */
using com.syvanex.data;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using client.data;

public class Settings : MonoBehaviour
{
	public UILabel ac;                  // 防御值
	public UILabel hp;                   // 生命值
	public UITexture head;               // 头像
	public UISlider acSlider;           // 防御进度条
	public UISlider hpSlider;           // 血条进度条
	
	public UILabel ammoLabel;           // 子弹剩余量
	public GameObject ammoFill;         // 补充弹药
	public GameObject bulletChange;		// 子弹换置
	/// <summary>
	/// Found in Awake as the first UIImageButton under bulletChange; OnBulletState toggles its
	/// enabled and pressed state.
	/// </summary>
	private UIImageButton bulletChangeBtn;

	public UITexture bulletTexture;		// 子弹特殊图片
	public UILabel bulletCount;			// 子弹数量
	public UISprite bulletEnhance;		// 子弹提示
	public GameObject bulletEffect;		// 可换弹效果

	public SketchGrid weaponSketch;     // 武器
	public GunPanel gunPanel;           // 武器切换面板

	
	//-----------------skill-----------------
	public GameObject AcHpPanel;
	public GameObject ammoPanel;
	public GameObject bulletPanel;
	public GameObject skillPanel;
	public SkillSlider skillSlider;	    		// 技能CD
	public UISprite skillIcon;					// 技能ICON
	public SkillSlider healSlider;				// 人形回血CD
	public GameObject protection;
	public UISprite stateIcon;					// 特殊状态图标
	public UISprite specialstate;

	//----------------skill------------------
	
	public static Settings Instance{ get; private set; }
	
	public void Awake()
	{
		Instance = this;
		
		// These listeners stay registered while the object is inactive and are removed only in
		// OnDestroy.
		EventManager.AddListener(BattleEvent.Data_User_All, this.onDataUserAll);
		EventManager.AddListener(BattleEvent.Data_User_Ammo, this.onDataUserAmmo);
		EventManager.AddListener(BattleEvent.Data_User_HpAc, this.onDataUserHpAc);
		EventManager.AddListener(BattleEvent.Data_User_Equip, this.onDataUserEquip);
		UIEventListener.Get(weaponSketch.gameObject).onClick += this.OnWeapon;

		UIEventListener.Get(ammoFill.gameObject).onClick += this.OnAmmoFill;
		UIEventListener.Get(bulletChange.gameObject).onClick += this.OnBulletChange;
		EventManager.AddListener(BattleEvent.UI_Bullet_Change, OnBulletState);
		this.bulletChangeBtn = this.bulletChange.GetComponentInChildren<UIImageButton>();

		this.weaponSketch.sketchType.gameObject.SetActive(false);
		this.bulletEffect.SetActive(false);
	}
	
	private void onDataUserAll(GameEvent evt)
	{
		client.data.PlayerData data = (client.data.PlayerData)evt.data;
		this.UpdateHPAC(data);
		this.UpdateEquip(data);
		if (this.gameObject.activeInHierarchy)
		{
			// Unity cannot start a coroutine on an inactive object, so the portrait loads only
			// while the panel is active.
			this.StartCoroutine(this.ReaderHead(data.actorid));
		}
	}

	IEnumerator ReaderHead(int actorid)
	{
		string path = CsRoleMgr.instance.GetHeadPath(actorid);
		AssetLoader loader = Level.Instance == null ? null : Level.Instance.AssetLoader;
		// Without a level or loader the previous portrait stays.
		if (loader != null)
		{
			yield return loader.Load(path, true);
			this.head.mainTexture = AssetLoader.getResource<Texture2D>(path);
		}
		yield break;
	}
	
	private void onDataUserAmmo(GameEvent evt)
	{
		client.data.PlayerData data = (client.data.PlayerData)evt.data;
		this.UpdateAmmo(data);
	}

	private void onDataUserHpAc(GameEvent evt)
	{
		client.data.PlayerData data = (client.data.PlayerData)evt.data;
		this.UpdateHPAC(data);
	}
	
	private void onDataUserEquip(GameEvent evt)
	{
		client.data.PlayerData data = (client.data.PlayerData)evt.data;
		UpdateEquip(data);
	}
	
	private void UpdateHPAC(client.data.PlayerData data)
	{
	    if (data != null)
	    {
	        this.ac.text = data.ac.ToString(CultureInfo.InvariantCulture);
	        this.hp.text = Mathf.CeilToInt(data.hp).ToString(CultureInfo.InvariantCulture);
	        // The armour ratio falls back to 0 when acmax is 0; for example, ac 30 of acmax 120
	        // gives 0.25.
	        this.acSlider.sliderValue = data.acmax != 0 ? (float)data.ac / data.acmax : 0;
			this.hpSlider.sliderValue = data.hpmax > 0 ? data.hp / data.hpmax : 0;
	    }
		else
		{
			// Without data, both labels and both sliders reset to zero.
			this.ac.text = this.hp.text = "0";
			this.acSlider.sliderValue = hpSlider.sliderValue = 0;
		}
	}
	
	private void UpdateAmmo(client.data.PlayerData data)
	{
		if(data == null)
		{
			return;
		}

		Item item = GameData.instance.getItem(data.weaponid);
		// No item, or one with equipPos 50, leaves the ammo label blank.
		if(item == null || item.equipPos == 50)
	    {
	        ammoLabel.text = string.Empty;
	    }
	    else
	    {
	        string reserve = data.ammoReserve.ToString(CultureInfo.InvariantCulture);
	        // For equipPos 41 under EquipLimit 3 the reserve shows as a dash, e.g. "2/-".
	        // Otherwise clip 30 and reserve 90 give "30/90".
	        if(item.equipPos == 41 && client.DataPool.EquipLimit == 3)
	        {
	        	reserve = "-";
	        }
	        ammoLabel.text = string.Format("{0}/{1}", data.ammoInClip, reserve);
	    }

		ammoPanel.SetActive(data.AmmoVisible);
		bulletPanel.SetActive(data.AmmoVisible);
		
		com.syvanex.data.Gun gun = GameData.instance.GetGun(data.weaponid);
	    // The icon coroutine runs only while enabled and active. It shows the icon of the gun's
	    // vipAmmo item, grayed when the hero has no ShopAmmo.
	    if (gun != null && enabled && gameObject.activeInHierarchy)
	    {
	        StartCoroutine(AmmoIcon(gun.vipAmmo, data.ShopAmmo));
	    }
	}
	
	private void UpdateEquip(client.data.PlayerData data)
	{
		if(data == null)
		{
			return;
		}
		// Equip changes refresh ammo first, then the weapon sketch.
		UpdateAmmo(data);
		weaponSketch.SetDetail(data.weaponid, true, false);
	}

	IEnumerator AmmoIcon(int id, bool shopAmmo)
	{
		Item item = GameData.instance.getItem(id);
		string path = GameData.instance.GetIconPath(item);
		AssetLoader loader = Level.Instance.AssetLoader;
		yield return loader.Load(path, true);

		this.bulletTexture.mainTexture = AssetLoader.getResource<Texture2D>(path);
		this.bulletTexture.color = !shopAmmo ? Color.gray : Color.white;
	}

	void OnWeapon(GameObject go)
	{
		// The weapon panel never toggles in RangeMode.
		if(Status.mode == "RangeMode")
			return ;
		gunPanel.Show(!gunPanel.IsVisible);
	}

	void OnAmmoFill(GameObject go)
	{
		if (GameUIFacade.onBulletFill != null)
		{
			GameUIFacade.onBulletFill();
		}

	}

	void OnBulletChange(GameObject go)
	{
		if (GameUIFacade.onBulletChange != null)
		{
			GameUIFacade.onBulletChange();
		}

		// During the enhance guide step, pressing bullet change completes the guide task.
		if (AGreenGuider.GuideEnhance)
		{
			AGreenGuider.TaskComplete();
		}

		Indicators.Instance.Close();
	}

	void OnBulletState(GameEvent e)
	{
		var data = client.DataPool.HeroData;
		if(data != null)
		{
			// The event carries the swappable bullet count. Negative counts clamp to 0, and a
			// count of 0 disables the button.
			int count = (int)
			e.data;
			if(count < 0)
			{
				count = 0;
			}


			bool enabled = count > 0;
			bulletChangeBtn.isEnabled = enabled;
			bulletCount.text = count.ToString();

			// The enhanced look needs bullets, ShopAmmo and a hero that is not a zombie.
			bool enhance = enabled  && data.ShopAmmo && !data.IsZombie;

			// The texture tint changes only when the pressed state flips, so repeated events with
			// the same state leave it alone.
			if(bulletChangeBtn.isPressed != enhance)
			{
				bulletChangeBtn.isPressed = enhance;
				bulletTexture.color = enabled ? Color.white : Color.gray;
			}

			bulletEffect.SetActive(enhance);
		}

	}
	
	public void SwitchWeapon (Item item)
	{
		if (item == null)
		{
			return;
		}
		
		if (GameUIFacade.onSwitchWeapon != null)
		{
			GameUIFacade.onSwitchWeapon(item.id, item.equipPos);
		}
	}

	public void ResetPanel()
	{
		gunPanel.Show(false);
	}

	public void Show(bool visible)
	{
		this.gameObject.SetActive(visible);
		// After the guide, showing the panel points the indicator at bullet change when the hero
		// lacks ShopAmmo. Hiding the panel, or showing it while the guide is undone, closes the
		// indicator.
		if (visible && !GameGuider.IsUndone)
		{
			var data = client.DataPool.HeroData;
			if (data != null)
			{
				if (!data.ShopAmmo)
				{
					Indicators.Instance.IndicateBullet(this.bulletChange);
				}
			}
		}
		else
		{
			Indicators.Instance.Close();
		}
	}
	
	public void OnEnable()
	{		
		// state
		PlayerData heroData = client.DataPool.HeroData;
		if (heroData == null)
		{
			// With no hero data, the layout and the BattleEvent callbacks are left unset for this
			// enable.
			return;
		}
		this.stateIcon.gameObject.SetActive(false);
		this.specialstate.gameObject.SetActive(false);	
		bool isZombie = client.DataPool.IsHeroZombie;
		this.skillPanel.SetActive(isZombie);
		this.protection.SetActive(client.DataPool.IsProtection());
		
		// skill
		this.healSlider.gameObject.SetActive(isZombie);
		this.skillSlider.TriggerFinished = this.TriggerSkill;
		if (isZombie)
		{
			var skill = client.DataPool.HeroData.Skill;
			if (skill != null)
			{
				this.skillIcon.spriteName = skill.icon;
				this.skillSlider.Setup(0, skill.cd);
			}
			// The zombie state icon is visible only for the matrix zombie.
			this.stateIcon.spriteName = "Icon_mother";
			this.stateIcon.gameObject.SetActive(heroData.IsMatrix);
		}
		else if (heroData.IsHunter)										//猎人对信息进行变化
		{
			this.stateIcon.spriteName = "Icon_Hero";
			this.stateIcon.gameObject.SetActive(true);
			this.specialstate.gameObject.SetActive(true);
		}

		// Human-only ammo and weapon controls are hidden for zombies.
		ammoFill.SetActive(!isZombie);
		ammoPanel.SetActive(!isZombie);
		bulletChange.SetActive(!isZombie);
		gunPanel.gameObject.SetActive(!isZombie);
		weaponSketch.gameObject.SetActive(!isZombie);

		// These are plain assignments, so the last panel enabled owns each callback, and OnDisable
		// sets them to null whoever owns them.
		BattleEvent.HealCD = this.OnHealCD;
		BattleEvent.SkillCD = this.OnSkillCD;
		BattleEvent.ProtectionChanged = this.OnProtectionChanged;
		
		ClientManager.HeroHunterIn += this.OnHeroHunterIn;
	}
	
	public void OnDisable()
	{
		bulletTexture.mainTexture = null;
		this.skillSlider.TriggerFinished = null;
		BattleEvent.HealCD = null;
		BattleEvent.SkillCD = null;
		BattleEvent.ProtectionChanged = null;
		
		ClientManager.HeroHunterIn -= this.OnHeroHunterIn;
	}
	
	private void OnHeroHunterIn()
	{
		PlayerData heroData = client.DataPool.HeroData;
		if (heroData == null || !heroData.IsHunter)
		{
			return;
		}
		
		this.stateIcon.spriteName = "Icon_Hero";
		this.stateIcon.gameObject.SetActive(true);
		this.specialstate.gameObject.SetActive(true);
		// A hero turning hunter also refreshes the HP and armour labels.
		this.UpdateHPAC(heroData);
	}

	private void TriggerSkill(bool success)
	{
		if (success)
		{
			// A skill is sent only when the cooldown slider reports success and the hero has a
			// skill.
			BioSkill skill = client.DataPool.HeroData.Skill;
			if (skill != null)
			{
				GameUIFacade.onSkill(skill.id);
			}
		}
	}

	private void OnHealCD(int time)
	{
		this.healSlider.Setup(0, time);
	}
	
	private void OnSkillCD(int prev, int time)
	{	
		this.skillSlider.Setup(prev, time);
	}
	
	private void OnProtectionChanged()
	{
	    if (protection != null)
		{
	        protection.SetActive(client.DataPool.IsProtection());
		}
	}
	
	public void OnDestroy()
	{
		Instance = null;
	    EventManager.RemoveListener(BattleEvent.Data_User_All, onDataUserAll);
	    EventManager.RemoveListener(BattleEvent.Data_User_Ammo, onDataUserAmmo);
	    EventManager.RemoveListener(BattleEvent.Data_User_HpAc, onDataUserHpAc);
		EventManager.RemoveListener(BattleEvent.Data_User_Equip, onDataUserEquip);
		EventManager.RemoveListener(BattleEvent.UI_Bullet_Change, OnBulletState);
	}
}
