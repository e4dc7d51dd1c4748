using System;
using UnityEngine;

/// <summary>
/// The player's battle options, kept in PlayerPrefs by the settings panel: voice chat, which
/// controls show, a fire zone that follows the finger, and the optional buttons.
/// </summary>
public static class GameOptions
{
	/// <summary>
	/// Raised with the new value whenever voice chat is switched.
	/// </summary>
	public static event Action<bool> VoiceConfigDelegate;

	private const string Voice = "Option_Voice";
	private const string Movable = "Option_Movable";
	private const string Switch = "Option_Switch";
	private const string JumpTwins = "Option_JumpTwins";
	private const string Grenade = "Option_Grenade";
	private const string Flash = "Option_Flash";

	private static bool Get(string key, bool value)
	{
		return PlayerPrefs.GetInt(key, value ? 1 : 0) != 0;
	}

	private static void Set(string key, bool value)
	{
		PlayerPrefs.SetInt(key, value ? 1 : 0);
		PlayerPrefs.Save();
	}

	public static bool VoiceOn
	{
		get { return Get(Voice, true); }
		set
		{
			Set(Voice, value);
			if (VoiceConfigDelegate != null)
			{
				VoiceConfigDelegate(value);
			}
		}
	}

	public static bool IsMovable
	{
		get { return Get(Movable, false); }
		set { Set(Movable, value); }
	}

	public static bool IsSwitch
	{
		get { return Get(Switch, true); }
		set { Set(Switch, value); }
	}

	public static bool IsJumpTwins
	{
		get { return Get(JumpTwins, false); }
		set { Set(JumpTwins, value); }
	}

	public static bool IsGrenade
	{
		get { return Get(Grenade, true); }
		set { Set(Grenade, value); }
	}

	public static bool IsFlash
	{
		get { return Get(Flash, true); }
		set { Set(Flash, value); }
	}

	/// <summary>
	/// Whether the control shows: the weapon switch, second jump, grenade and flash buttons follow
	/// their options, the others always show.
	/// </summary>
	public static bool IsVisible(LTitle title)
	{
		switch (title)
		{
			case LTitle.Switch: return IsSwitch;
			case LTitle.Jump2: return IsJumpTwins;
			case LTitle.Grenade: return IsGrenade;
			case LTitle.Flash: return IsFlash;
			default: return true;
		}
	}

	/// <summary>
	/// Back to the defaults.
	/// </summary>
	public static void DeleteAll()
	{
		foreach (string key in new[] { Voice, Movable, Switch, JumpTwins, Grenade, Flash })
		{
			PlayerPrefs.DeleteKey(key);
		}
		PlayerPrefs.Save();
	}
}
