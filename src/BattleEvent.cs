/*
 * Holds the shared names of battle events as IndexedString keys, grouped by prefix into tips,
 * countdowns, data updates, player, notice, weapon and battle lifecycle events, plus static Action
 * delegates for other battle signals. The keys are what EventManager listeners register on, as
 * ClockTimer does with CountDown_Explosion. The delegates are plain multicast fields that any code
 * can subscribe to or raise.
 */
using System;

public class BattleEvent
{
	public static readonly IndexedString Game_Tip_Hit = "Game_Tip_Hit";

	public static readonly IndexedString Game_Tip_Injure = "Game_Tip_Injure";

	public static readonly IndexedString CountDown_Prepare = "CountDown_Prepare";

	public static readonly IndexedString CountDown_Round = "CountDown_Round";

	public static readonly IndexedString CountDown_Dead = "CountDown_Dead";

	public static readonly IndexedString CountDown_Explosion = "CountDown_Explosion";

	public static readonly IndexedString Data_Score_Both = "Data_Score_Both";

	public static readonly IndexedString Data_User_All = "Data_User_All";

	public static readonly IndexedString Data_User_Score = "Data_User_Score";

	public static readonly IndexedString Data_User_Ammo = "Data_User_Ammo";

	public static readonly IndexedString Data_User_HpAc = "Data_User_HpAc";

	public static readonly IndexedString Data_User_Diamond = "Data_User_Diamond";

	public static readonly IndexedString Data_User_Gold = "Data_User_Gold";

	public static readonly IndexedString Data_User_Power = "Data_User_Power";

	public static readonly IndexedString Data_User_Equip = "Data_User_Equip";

	/// <summary>
	/// The field name and its key text differ, so code that matches on the text must use
	/// Data_Add_Score.
	/// </summary>
	public static readonly IndexedString Data_Plus_Score = "Data_Add_Score";

	public static readonly IndexedString Player_Dead = "Player_Dead";

	public static readonly IndexedString Player_Born = "Player_Born";

	public static readonly IndexedString Player_Injure = "Player_Injure";

	public static readonly IndexedString Notice_Kill = "Notice_Kill";

	public static readonly IndexedString Notice_Private = "Notice_Private";

	public static readonly IndexedString Notice_Public = "Notice_Public";

	public static readonly IndexedString Notice_Room = "Notice_Room";

	public static readonly IndexedString Gun_Pick = "Gun_Pick";

	public static readonly IndexedString Ammo_Vip = "Ammo_Vip";

	public static readonly IndexedString Battle_Begin = "Battle_Begin";

	public static readonly IndexedString Battle_Close = "Battle_Close";

	public static readonly IndexedString Battle_Quit = "Battle_Quit";

	public static readonly IndexedString UI_Bullet_Change = "UI_Bullet_Change";

	/// <summary>
	/// These are plain static delegates with no event keyword, so any code can assign, add or
	/// invoke them. Each is null until a handler is added, so raising one needs a null check.
	/// </summary>
	public static Action NoticeBlow;

	public static Action<int, int> NoticeBio;

	public static Action ZombieChange;

	public static Action BioExpChange;

	public static Action<int> HealCD;

	public static Action<int, int> SkillCD;

	public static Action ProtectionChanged;

	public static Action ViewChange;
}
