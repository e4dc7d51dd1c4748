/*
 * Persists values in Unity PlayerPrefs and uses each key's ToString result as the preference name.
 * Arbitrary objects are encoded with BinaryFormatter, and Marshal beans with OctetsStream; both
 * are stored as Base64 strings. Ints, floats and strings use the native PlayerPrefs setters. Only
 * Save writes to disk itself, so the other setters depend on a later Flush.
 */
using com.syvanex.data;
using com.syvanex.io;
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

public class LocalDB
{
	public static readonly LocalDB instance = new LocalDB();
	private readonly BinaryFormatter formmater;
	private readonly MemoryStream stream;

	public LocalDB()
	{
		formmater = new BinaryFormatter();
		stream = new MemoryStream();
	}

	public void Save<K,V>(K key,V v)
	{
		string k = key.ToString();
		// The stream is rewound but not truncated, so the buffer may still hold bytes from an
		// earlier, longer value. The count taken from Position below limits the encoding to the
		// bytes written by this call.
		stream.Position = 0;
		formmater.Serialize(stream, v);
		byte[] buffer = stream.GetBuffer();
		int count = (int)stream.Position;
		string str2 = Convert.ToBase64String(buffer, 0, count);
		PlayerPrefs.SetString(k, str2);
		PlayerPrefs.Save();
	}

	public void SaveBean<K,V>(K key, V v) where V:Marshal
	{
		OctetsStream stream = new OctetsStream(0);
		v.marshal(stream);
		byte[] buffer = stream.getBytes();
		int count = stream.size();
		PlayerPrefs.SetString(key.ToString(), Convert.ToBase64String(buffer, 0, count));
	}

	public void SaveInt<K>(K key, int v)
	{
		PlayerPrefs.SetInt(key.ToString(), v);
	}

	public void SaveFloat<K>(K key, float v)
	{
		PlayerPrefs.SetFloat(key.ToString(), v);
	}

	public void SaveString<K>(K key, string v)
	{
		PlayerPrefs.SetString(key.ToString(), v);
	}

	public void Flush()
	{
		PlayerPrefs.Save();
	}

	public void Remove<K>(K key)
	{
		PlayerPrefs.DeleteKey(key.ToString());
	}

	public V Get<K,V>(K key)
	{
		string value = PlayerPrefs.GetString(key.ToString());
		// A missing key reads as an empty string, so the method returns default(V).
		if (string.IsNullOrEmpty(value)) return default(V);
		byte[] buffer = Convert.FromBase64String(value);
		using (MemoryStream stream = new MemoryStream(buffer))
		{
			return (V)formmater.Deserialize(stream);
		}
	}

	public int GetInt<K>(K key)
	{
		return PlayerPrefs.GetInt(key.ToString());
	}

	public float GetFloat<K>(K key)
	{
		return PlayerPrefs.GetFloat(key.ToString());
	}

	public string GetString<K>(K key)
	{
		return PlayerPrefs.GetString(key.ToString());
	}

	public void GetBeans<K,V>(K key, ref V v) where V:Marshal
	{
		string value = PlayerPrefs.GetString(key.ToString());
		// When nothing is stored, v is left untouched. Otherwise it is filled in place from the
		// decoded bytes.
		if (string.IsNullOrEmpty(value)) return;
		byte[] buffer = Convert.FromBase64String(value);
		OctetsStream stream = new OctetsStream(new Octets(buffer));
		v.unmarshal(stream);
	}
}
