/*
 * Gives the HTML engine's global defaults a component-style front. Every setter writes straight
 * into static engine settings, so a change affects all HTML text and not just this instance.
 */
using UnityEngine;
using HTMLEngine;


public class HtmlEngineMgr : MonoBehaviour
{

    private static HtmlEngineMgr mInstance;
    public static HtmlEngineMgr instance
    {
        get
        {
            // Built on first access when none exists. OnDestroy clears the reference, so the next
            // access creates a fresh object.
            if (mInstance == null)
            {
                GameObject g = new GameObject("_HtmlEngineMgr");
                mInstance = g.AddComponent<HtmlEngineMgr>();
            }
            return mInstance;
        }
    }

    public string linkHoverColor
    {
        set
        {
            // The string is parsed into an engine colour before it is stored.
            HtEngine.LinkHoverColor = HTMLEngine.HtColor.Parse(value);
        }
    }
    public string fontFace
    {
        get
        {
            return HtEngine.DefaultFontFace;
        }
        set
        {
            HtEngine.DefaultFontFace = value;
        }
    }
    public int fontSize
    {
        get
        {
            return HtEngine.DefaultFontSize;
        }
        set
        {
            HtEngine.DefaultFontSize = value;
        }
    }
    public string linkFunctionName
    {
        set
        {
            HtEngine.LinkFunctionName = value;
        }
    }

    public HTMLEngine.HtColor TextColor
    {
        set
        {
            HtEngine.DefaultColor = value;
        }
    }

    public void Awake()
    {
        HtEngine.LinkPressedFactor = 0.5f;
    }
    public void OnDestroy()
    {
        mInstance = null;
    }

}
