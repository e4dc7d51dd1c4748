/*
 * Reads "key=value" lines from a TextReader into a string dictionary, then returns values by key
 * as float, int or string. Parse must run before the getters, and a missing or unparsable entry
 * comes back as NaN, 0 or null.
 */
using System;
using System.IO;
using System.Collections.Generic;

public class PropertyParser
{
    private readonly Dictionary<string, string> values;

    public PropertyParser()
    {
        values = new Dictionary<string, string>();
    }

    public void Parse(TextReader reader)
    {
        string line;
        while ((line = reader.ReadLine()) != null)
        {
            if (string.IsNullOrEmpty(line)) continue;

            // Splitting on '=' keeps only the text between the first and second '=' as the value.
            // A repeated key makes Add throw.
            var strings = line.Split('=');
            values.Add(strings[0], strings[1]);
        }
    }

    public float GetFloat(string key)
    {
        string value;
        float result;

        if (values.TryGetValue(key, out value) && float.TryParse(value, out result))
        {
            return result;
        }
        // NaN covers both an absent key and text that will not parse.
        return float.NaN;
    }

    public int GetInt(string key)
    {
        string value;
        int result;

        if (values.TryGetValue(key, out value) && int.TryParse(value, out result))
        {
            return result;
        }
        return 0;
    }

    public string GetStr(string key)
    {
        string value;

        return values.TryGetValue(key, out value) ? value : null;
    }
}
