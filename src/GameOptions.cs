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
	private const string Visible = "Option_Visible_";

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
	}

	public static bool IsSwitch
	{
		get { return Get(Switch, true); }
	}

	public static bool IsJumpTwins
	{
		get { return Get(JumpTwins, false); }
	}

	public static bool IsGrenade
	{
		get { return Get(Grenade, true); }
	}

	public static bool IsFlash
	{
		get { return Get(Flash, true); }
	}

	public static bool IsVisible(LTitle title)
	{
		return Get(Visible + title, true);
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
		foreach (LTitle title in Enum.GetValues(typeof(LTitle)))
		{
			PlayerPrefs.DeleteKey(Visible + title);
		}
		PlayerPrefs.Save();
	}
}
