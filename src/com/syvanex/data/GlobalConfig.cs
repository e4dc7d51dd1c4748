using System;
using System.Collections.Generic;

namespace com.syvanex.data
{
    /// <summary>
    /// Client-wide settings. Unlike the other tables, GlobalConfigMgr holds one object, not a list.
    /// </summary>
    [Serializable]
    public class GlobalConfig
    {
        public int maxRoom;
        public SocialSettings SocialSettings;
        public GameUISettings GameUISettings;
    }

    [Serializable]
    public class GlobalConfigMgr
    {
        public GlobalConfig GlobalConfig;
    }

    /// <summary>
    /// Social settings. CsGlobalConfig hands the object out, but no caller reads a field of it
    /// yet.
    /// </summary>
    [Serializable]
    public class SocialSettings
    {
    }

    /// <summary>
    /// Font of the HTML chat labels.
    /// </summary>
    [Serializable]
    public class GameUISettings
    {
        public string FontFace;
        public int FontSize;
    }
}
