using System.Globalization;
using System.Text.RegularExpressions;

/// <summary>
/// Formats numbers for the labels (large counts in units of ten thousand, percents, signs) and
/// cleans the text players type before it is sent.
/// </summary>
public static class Formatter
{
    /// <summary>
    /// Ten thousand, the unit large counts are shown in.
    /// </summary>
    const int Miriade = 10000;

    /// <summary>
    /// NGUI's color codes ([rrggbb], [-]), which players may not use to color their text.
    /// </summary>
    static readonly Regex ColorCode = new Regex(@"\[([0-9a-fA-F]{6}|-)\]");
    static readonly Regex Tag = new Regex(@"<[^>]*>");
    static readonly Regex LineBreak = new Regex(@"[\r\n\t]+");

    /// <summary>
    /// A count as it is, or in units of ten thousand ("12万") from limit on.
    /// </summary>
    public static string ToMiriade(int value, int limit = Miriade)
    {
        if (value < limit)
            return value.ToString(CultureInfo.InvariantCulture);
        return string.Format(CultureInfo.InvariantCulture, "{0}万", value / Miriade);
    }

    public static string ToPercent(int value)
    {
        return string.Format(CultureInfo.InvariantCulture, "{0}%", value);
    }

    /// <summary>
    /// A total bonus, with its sign: "+25%".
    /// </summary>
    public static string ToPercentTotal(int value)
    {
        return ToSymbol(value) + "%";
    }

    /// <summary>
    /// A number with its sign: "+5", "-3", "0".
    /// </summary>
    public static string ToSymbol(int value)
    {
        return value > 0 ? "+" + value.ToString(CultureInfo.InvariantCulture) : value.ToString(CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Typed text without color codes; singleLine also drops its line breaks and outer spaces,
    /// plain also drops its markup (the emotion images).
    /// </summary>
    public static string Filter(string text, bool singleLine = false, bool plain = false)
    {
        if (string.IsNullOrEmpty(text))
            return string.Empty;
        text = ColorCode.Replace(text, string.Empty);
        if (singleLine)
            text = LineBreak.Replace(text, " ").Trim();
        if (plain)
            text = Tag.Replace(text, string.Empty);
        return text;
    }
}
