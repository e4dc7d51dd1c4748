/*
 * Stores per-server values in Unity PlayerPrefs under keys built from a name, the current server
 * id and extra parts. The id-and-type string pair stores Base64-encoded UTF-8, while the key-based
 * string pair and the int pair store raw values, so a value must be read through the same overload
 * family that wrote it.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using UnityEngine;


public class PrefsSerializer
{
    public static string GetString(string name, int id, String type)
    {
        try
        {
            String res = PlayerPrefs.GetString(Identity(name, id, type), String.Empty);

            // A stored value that is not valid Base64 makes this throw, and the catch then returns
            // an empty string.
            byte[] before = Convert.FromBase64String(res);

            return Encoding.UTF8.GetString(before);
        }
        catch (Exception) { }
        return String.Empty;
    }

    public static void SetString(string name, int id, String type, String value)
    {
        byte[] before = Encoding.UTF8.GetBytes(value);

        string res = Convert.ToBase64String(before);

        PlayerPrefs.SetString(Identity(name, id, type), res);
    }

    public static string GetString(string name, string key)
    {
        return PlayerPrefs.GetString(Identity(name, key), string.Empty);
    }

    public static void SetString(string name, string key, String value)
    {
        PlayerPrefs.SetString(Identity(name, key), value);
    }

    public static int GetInt(string name, int id, String type)
    {
        // Unset keys read as 0.
        return PlayerPrefs.GetInt(Identity(name, id, type), 0);
    }

    public static void SetInt(string name, int id, String type, int value)
    {
        PlayerPrefs.SetInt(Identity(name, id, type), value);
    }

    public static string Identity(string name, string key)
    {
        StringBuilder buffer = new StringBuilder();
        buffer.Append(name).Append("_");

        // Including the server id gives the same name a separate key for each server.
        buffer.Append(GsServer.Instance.serverId).Append("_");
        buffer.Append(key);

        return buffer.ToString();
    }

    /// <summary>
    /// Example: name "a", server 3, id 7 and keys "x" give "a_3_7_x".
    /// </summary>
    public static string Identity(string name, int id, params object[] keys)
    {
        StringBuilder buffer = new StringBuilder();
        buffer.Append(name).Append("_");

        buffer.Append(GsServer.Instance.serverId).Append("_");
        buffer.Append(id);

        foreach (object key in keys)
        {
            buffer.Append("_").Append(key);
        }
        return buffer.ToString();
    }
}
