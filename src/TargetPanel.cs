/*
 * Shows the name, star score, health bar and armor bar of one player. They are green for the
 * hero's side and red otherwise, and the panel hides when the player is missing or dead. Show
 * caches the role id and the rounded-up hp, so a repeat call with neither changed skips the
 * redraw; Hide clears that cache. A diamond count from CalcHonor appears for an opposing target
 * when ExtraData.power is at least DataPool.MaxEnergy.
 */
using UnityEngine;
using System.Globalization;

using client;
using client.data;

public class TargetPanel : MonoBehaviour
{
	public GameObject panel;
	
	public UILabel labelName;
	
	public UILabel labelScore;
	
	public UISlider hpSlider;
	
	public UISlider acSlider;
	
	public GameObject diamondObj;
	
	public UILabel diamondCount;
	
	private UISprite hpforeground;
	
	public static TargetPanel Instance
	{
		get;
		private set;
	}
	
	public void Awake()
	{	
		Instance = this;
		
		hpforeground = hpSlider.foreground.GetComponent<UISprite>();
		
		Hide();
	}
	
	public void OnDestroy()
	{	
		Instance = null;
	}
	
	/// <summary>
	/// -1 means nothing is cached, so the next Show always draws.
	/// </summary>
	private int alarmroleid = -1;
	
	private int alarmhp = -1;
	
	public void Show(int roleid)
	{
		PlayerData pd = DataPool.GetPlayerData(roleid);
		
		if (pd != null && pd.Alive)
		{
			// Rounds up, e.g. hp 12.2 and 12.9 both give 13; a change only in armor or stars does
			// not cause a redraw.
			int hpInt = Mathf.CeilToInt(pd.hp);
			
			if (alarmroleid == pd.roleid && alarmhp == hpInt)
			{
				return;
			}
			
			alarmroleid = pd.roleid;
			alarmhp = hpInt;
			
			bool isSimilar = Util.IsSimilar(DataPool.HeroSide, pd.side);
			
			Color color = isSimilar ? Colors.Green : Colors.Red;
			
			labelName.text = pd.name;
			labelName.color = color;
			
			hpforeground.color = color;
			
			labelScore.text = pd.star.ToString();
			
			hpSlider.Set(pd.hp / pd.hpmax, true);
			
			// Prevents division by zero when acmax is zero or negative.
			if (pd.acmax <= 0)
			{
				acSlider.Set(0f, true);
			}
			else
			{
				acSlider.Set((float)pd.ac / pd.acmax, true);
			}
			
			if (!panel.activeSelf)
			{
				panel.SetActive(true);
			}
			
			// The count is set only when the diamond is first shown and is not refreshed until
			// Hide resets it.
			if (!isSimilar && !diamondObj.activeSelf && ExtraData.power >= DataPool.MaxEnergy)
			{
				diamondObj.SetActive(true);
				diamondCount.text = CalcHonor(pd.star).ToString(CultureInfo.InvariantCulture);
			}
		}
		else
		{
			Hide();
		}
	}
	
	private static int CalcHonor(int star)
	{
		com.syvanex.data.GameReward reward = DataPool.CurrentGameReward;
		
		if (reward != null)
		{
			if (reward.gameType != 0)
			{
				// Example: star 10 gives 10^0.9 ≈ 7.94, /12 ≈ 0.66, ×3 gems ≈ 1.98, which
				// truncates to 1, giving 7.
				return 6 + (int)(Mathf.Pow(star, 0.9f) / 12 * reward.burstBloodGem);
			}
			else
			{
				return 3 + (int)(Mathf.Pow(star, 0.9f) / 24 * reward.burstBloodGem);
			}
		}

		// With no current reward, the result is the base value 3.
		return 3;
	}
	
	public void Hide()
	{
		alarmroleid = -1;
		
		alarmhp = -1;

		if (panel.activeSelf)
		{
			panel.SetActive(false);
		}
		
		if (diamondObj.activeSelf)
		{
			diamondObj.SetActive(false);
		}
	}
}
