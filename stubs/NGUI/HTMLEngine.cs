// Stand-in for the HTML Engine rich-text add-on for NGUI (no registry package): HtEngine settings, HtColor, the NGUIHTML component and NGUILinkText. The markup is not laid out graphically: NGUIHTML shows its html as one child UILabel, tags turned into NGUI colour markup or dropped, and one child NGUILinkText per <a> link.
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;

namespace HTMLEngine
{
    public struct HtColor
    {
        public byte R, G, B, A;

        public HtColor(byte r, byte g, byte b, byte a = 255) { R = r; G = g; B = b; A = a; }

        public static readonly HtColor white = new HtColor(255, 255, 255);

        static readonly Dictionary<string, HtColor> Named = new Dictionary<string, HtColor>(System.StringComparer.OrdinalIgnoreCase)
        {
            { "white", new HtColor(255, 255, 255) }, { "black", new HtColor(0, 0, 0) }, { "red", new HtColor(255, 0, 0) },
            { "green", new HtColor(0, 128, 0) }, { "lime", new HtColor(0, 255, 0) }, { "blue", new HtColor(0, 0, 255) },
            { "yellow", new HtColor(255, 255, 0) }, { "cyan", new HtColor(0, 255, 255) }, { "magenta", new HtColor(255, 0, 255) },
            { "gray", new HtColor(128, 128, 128) }, { "grey", new HtColor(128, 128, 128) }, { "orange", new HtColor(255, 165, 0) },
            { "transparent", new HtColor(0, 0, 0, 0) },
        };

        // Accepts "#rgb", "#rrggbb", "#rrggbbaa" (with or without '#') and basic colour names.
        public static HtColor Parse(string text) { return Parse(text, white); }

        public static HtColor Parse(string text, HtColor onError)
        {
            if (string.IsNullOrEmpty(text)) return onError;
            string s = text.Trim();
            HtColor named;
            if (Named.TryGetValue(s, out named)) return named;
            if (s.StartsWith("#")) s = s.Substring(1);
            try
            {
                if (s.Length == 3) s = new string(new[] { s[0], s[0], s[1], s[1], s[2], s[2] });
                if (s.Length != 6 && s.Length != 8) return onError;
                byte a = s.Length == 8 ? System.Convert.ToByte(s.Substring(6, 2), 16) : (byte)255;
                return new HtColor(System.Convert.ToByte(s.Substring(0, 2), 16), System.Convert.ToByte(s.Substring(2, 2), 16), System.Convert.ToByte(s.Substring(4, 2), 16), a);
            }
            catch (System.FormatException) { return onError; }
        }

        public string ToHex() { return R.ToString("X2") + G.ToString("X2") + B.ToString("X2"); }
        public Color ToColor() { return new Color(R / 255f, G / 255f, B / 255f, A / 255f); }
        public override string ToString() { return "#" + ToHex() + (A != 255 ? A.ToString("X2") : ""); }
    }

    public static class HtEngine
    {
        public static string DefaultFontFace = "Arial";
        public static int DefaultFontSize = 16;
        public static HtColor DefaultColor = HtColor.white;
        public static HtColor LinkHoverColor = HtColor.white;
        public static float LinkPressedFactor = 0.5f;
        public static string LinkFunctionName = "onLinkClicked";

        static readonly Regex Tag = new Regex(@"<(/?)([a-zA-Z0-9]+)([^>]*)>", RegexOptions.Compiled);
        static readonly Regex Attr = new Regex(@"([a-zA-Z\-]+)\s*=\s*(?:'([^']*)'|""([^""]*)""|([^\s>]+))", RegexOptions.Compiled);

        public class Link
        {
            public string href;
            public string text;
        }

        public static Dictionary<string, string> ParseAttributes(string attrs)
        {
            var dict = new Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase);
            foreach (Match m in Attr.Matches(attrs ?? ""))
                dict[m.Groups[1].Value] = m.Groups[2].Success ? m.Groups[2].Value : (m.Groups[3].Success ? m.Groups[3].Value : m.Groups[4].Value);
            return dict;
        }

        // Turns html into label text: <br> and </p> become new lines, <font color> / <color>
        // spans become NGUI [rrggbb]..[-] markup (or are dropped when keepColors is false),
        // <img> becomes its alt text, other tags are dropped, and entities are decoded.
        public static string ToLabelText(string html, bool keepColors, List<Link> links)
        {
            if (string.IsNullOrEmpty(html)) return "";
            var sb = new StringBuilder();
            var colorStack = new Stack<bool>();
            Link open = null;
            int pos = 0;
            foreach (Match m in Tag.Matches(html))
            {
                string chunk = Decode(html.Substring(pos, m.Index - pos));
                sb.Append(chunk);
                if (open != null) open.text += chunk;
                pos = m.Index + m.Length;
                bool closing = m.Groups[1].Value == "/";
                string name = m.Groups[2].Value.ToLowerInvariant();
                Dictionary<string, string> attrs = closing ? null : ParseAttributes(m.Groups[3].Value);
                switch (name)
                {
                    case "br": sb.Append('\n'); break;
                    case "p": if (closing) sb.Append('\n'); break;
                    case "img":
                        string alt;
                        if (attrs != null && attrs.TryGetValue("alt", out alt)) sb.Append(alt);
                        break;
                    case "font":
                    case "color":
                    case "span":
                        if (closing)
                        {
                            if (colorStack.Count > 0 && colorStack.Pop() && keepColors) sb.Append("[-]");
                        }
                        else
                        {
                            string c = null;
                            if (attrs.TryGetValue("color", out c) || (name == "color" && attrs.TryGetValue("value", out c))) { }
                            bool pushed = !string.IsNullOrEmpty(c);
                            if (pushed && keepColors) sb.Append('[').Append(HtColor.Parse(c).ToHex()).Append(']');
                            colorStack.Push(pushed);
                        }
                        break;
                    case "a":
                        if (closing) { if (open != null && links != null) links.Add(open); open = null; }
                        else { string href; attrs.TryGetValue("href", out href); open = new Link { href = href ?? "", text = "" }; }
                        break;
                }
            }
            string rest = Decode(html.Substring(pos));
            sb.Append(rest);
            if (open != null) { open.text += rest; if (links != null) links.Add(open); }
            return sb.ToString();
        }

        public static string Decode(string s)
        {
            if (s.IndexOf('&') < 0) return s;
            return s.Replace("&lt;", "<").Replace("&gt;", ">").Replace("&quot;", "\"").Replace("&apos;", "'").Replace("&nbsp;", " ").Replace("&amp;", "&");
        }
    }
}

public class NGUIHTML : MonoBehaviour
{
    public delegate void OnHtmlChanged();

    [SerializeField] string mHtml = "";
    public int maxLineWidth;
    public OnHtmlChanged onHtmlChanged;

    UILabel mLabel;
    readonly List<GameObject> mLinks = new List<GameObject>();

    public string html
    {
        get { return mHtml; }
        set
        {
            mHtml = value ?? "";
            Rebuild();
            if (onHtmlChanged != null) onHtmlChanged();
        }
    }

    void Rebuild()
    {
        var links = new List<HTMLEngine.HtEngine.Link>();
        string text = HTMLEngine.HtEngine.ToLabelText(mHtml, true, links);
        if (mLabel == null)
        {
            Transform t = transform.Find("text");
            mLabel = t != null ? t.GetComponent<UILabel>() : null;
            if (mLabel == null)
            {
                mLabel = NGUITools.AddWidget<UILabel>(gameObject);
                mLabel.name = "text";
                mLabel.pivot = UIWidget.Pivot.TopLeft;
                int size = HTMLEngine.HtEngine.DefaultFontSize;
                mLabel.transform.localScale = new Vector3(size, size, 1f);
                mLabel.color = HTMLEngine.HtEngine.DefaultColor.ToColor();
            }
        }
        mLabel.lineWidth = maxLineWidth;
        mLabel.text = text;

        foreach (GameObject go in mLinks) if (go != null) NGUITools.Destroy(go);
        mLinks.Clear();
        foreach (HTMLEngine.HtEngine.Link l in links)
        {
            GameObject go = NGUITools.AddChild(gameObject);
            go.name = "link";
            NGUILinkText lt = go.AddComponent<NGUILinkText>();
            lt.href = l.href;
            lt.text = l.text;
            mLinks.Add(go);
        }
    }
}

// One <a> link of an NGUIHTML. A click sends HtEngine.LinkFunctionName upwards with this object as
// the argument, as the add-on does (the handler reads href from here).
public class NGUILinkText : MonoBehaviour
{
    public string href = "";
    public string text = "";

    void OnClick()
    {
        gameObject.SendMessageUpwards(HTMLEngine.HtEngine.LinkFunctionName, gameObject, SendMessageOptions.DontRequireReceiver);
    }
}
