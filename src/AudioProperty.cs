using System.Collections.Generic;

/// <summary>
/// The voice of a role, by gender and language: the folder its voice lines are kept in. One
/// instance per voice, so the voices met in a match can be listed.
/// </summary>
public class AudioProperty
{
	private static readonly Dictionary<int, AudioProperty> voices = new Dictionary<int, AudioProperty>();

	public readonly int gender;
	public readonly int language;

	private AudioProperty(int gender, int language)
	{
		this.gender = gender;
		this.language = language;
	}

	public static AudioProperty From(int gender, int language)
	{
		int key = language * 16 + gender;
		AudioProperty property;
		if (!voices.TryGetValue(key, out property))
		{
			voices[key] = property = new AudioProperty(gender, language);
		}
		return property;
	}

	public static IEnumerable<AudioProperty> All
	{
		get { return voices.Values; }
	}

	/// <summary>
	/// Path of a voice line, e.g. group "Sound/Voice/Extra/" and "Dying_2" give
	/// "Sound/Voice/Extra/1_0/Dying_2" for gender 1, language 0.
	/// </summary>
	public string Path(string group, string name)
	{
		return group + gender + "_" + language + "/" + name;
	}
}
