/*
 * Reads the global config once, when the lazily created singleton is first read, keeping the room
 * limit and the social and game UI settings sections for later callers.
 */
using com.syvanex.data;
using UnityEngine;

public class CsGlobalConfig  {

    #region -- private variables 
    private static CsGlobalConfig mInstance;
    public  int MAX_ROOM_COUNT;
    private readonly SocialSettings mSocialSettings;
    private readonly GameUISettings mGameUiSettings;
    #endregion
    private CsGlobalConfig()
    {
        var config = Config.getCfgData<GlobalConfigMgr>();
        // Public and not readonly, so callers can overwrite the configured room limit at runtime.
        MAX_ROOM_COUNT = config.GlobalConfig.maxRoom;
        mSocialSettings = config.GlobalConfig.SocialSettings;
        mGameUiSettings = config.GlobalConfig.GameUISettings;
    }
    #region -- Public Static Fields 
    /// <summary>
    /// 获取配置的单例
    /// </summary>
    public static CsGlobalConfig instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new CsGlobalConfig();
            }
            return mInstance;
        }
    }

    /// <summary>
    /// These static helpers go through instance, so the first call to either also loads the config.
    /// </summary>
    public static SocialSettings GetSocialSettings()
    {
        return instance.mSocialSettings;
    }

    public static GameUISettings GetGameUISettings()
    {
        return instance.mGameUiSettings;
    }

    #endregion

}
