using System;
using System.Collections.Generic;
using com.syvanex.data;

/// <summary>
/// The localized text table, read with BinaryFormatter from the "Text" (or "TextCH") bundle.
/// </summary>
[Serializable]
public class TextMgr
{
    [Serializable]
    public class Entry
    {
        public int id;
        /// <summary>
        /// The text, with string.Format placeholders ({0}, {1}...) where the caller fills in values.
        /// </summary>
        public string text;
    }

    public IList<Entry> Text;
}

/// <summary>
/// Looks up the localized texts by id: the UI texts of the Text bundle and the concept terms of
/// the config tables. An id with no text gives a visible "#id" marker instead of failing.
/// </summary>
public static class TextPool
{
    /// <summary>
    /// Chinese numerals for the digits 0 to 9, indexed by digit.
    /// </summary>
    public static readonly string[] SpecialNumber = { "零", "一", "二", "三", "四", "五", "六", "七", "八", "九" };

    // Each Load builds a new map and swaps it in, because the concepts are loaded on the config
    // thread while the UI may already be reading texts.
    private static volatile Dictionary<int, string> texts = new Dictionary<int, string>();
    private static volatile Dictionary<int, string> concepts = new Dictionary<int, string>();

    /// <summary>
    /// Replaces the texts with those of the table. A null table is ignored. When an id repeats,
    /// the last row wins.
    /// </summary>
    public static void Load(TextMgr mgr)
    {
        if (mgr == null || mgr.Text == null)
        {
            return;
        }
        var map = new Dictionary<int, string>();
        foreach (var entry in mgr.Text)
        {
            if (entry != null)
            {
                map[entry.id] = entry.text ?? string.Empty;
            }
        }
        texts = map;
    }

    /// <summary>
    /// Replaces the concept terms with those of the table. A null table is ignored. When an id
    /// repeats, the last row wins.
    /// </summary>
    public static void Load(ConceptMgr mgr)
    {
        if (mgr == null || mgr.Concept == null)
        {
            return;
        }
        var map = new Dictionary<int, string>();
        foreach (var concept in mgr.Concept)
        {
            if (concept != null)
            {
                map[concept.id] = concept.text ?? string.Empty;
            }
        }
        concepts = map;
    }

    /// <summary>
    /// The text with the given id. Without args the stored text comes back as it is, so callers
    /// can use it as a format string themselves; with args it is filled in with string.Format,
    /// e.g. "{0} ({1})" with "AK47" and "3 days" gives "AK47 (3 days)". A text whose placeholders
    /// do not fit the args comes back unformatted. A missing id gives "#id".
    /// </summary>
    public static string Get(int id, params object[] args)
    {
        string text;
        return texts.TryGetValue(id, out text) ? Format(text, args) : Missing(id);
    }

    /// <summary>
    /// The concept term with the given id, filled in with args the same way as Get, or "#id" when
    /// there is none.
    /// </summary>
    public static string GetConcept(int id, params object[] args)
    {
        string text;
        return concepts.TryGetValue(id, out text) ? Format(text, args) : Missing(id);
    }

    private static string Format(string text, object[] args)
    {
        if (args == null || args.Length == 0)
        {
            return text;
        }
        try
        {
            return string.Format(text, args);
        }
        catch (FormatException)
        {
            return text;
        }
    }

    private static string Missing(int id)
    {
        return "#" + id;
    }
}
