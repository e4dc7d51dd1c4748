/*
 * Holds the emotion list taken from the EmotionMgr config, loaded once when the lazily created
 * singleton is first read.
 */
using System.Collections.Generic;
using com.syvanex.data;

public class CsEmotionMgr
{
    public readonly List<com.syvanex.data.Emotion>  emotions;

    #region -- construction

    private CsEmotionMgr()
    {
        var mgr = Config.getCfgData<EmotionMgr>();
        emotions = mgr.Emotion;
    }

    private static CsEmotionMgr mInstance;
    
    public static CsEmotionMgr instance
    {
        get { return mInstance ?? (mInstance = new CsEmotionMgr()); }
}

    #endregion
}
