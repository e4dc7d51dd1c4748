/*
 * Loads fight effect config into a dictionary keyed by effect id, the first time Instance is
 * accessed, and maps an effect id to its name.
 */
using System.Collections.Generic;
using com.syvanex.data;

public class EffectConfigs
{
    // 战斗中使用的特效
    private readonly Dictionary<int, FightEffect> fightEffects;
    private static EffectConfigs instance;

    /// <summary>
    /// 私有构造方法
    /// 加载配置文件
    /// </summary>
	private EffectConfigs()
    {
        fightEffects = new Dictionary<int, FightEffect>();
        FightEffectMgr fEfftMgx = Config.getCfgData<FightEffectMgr>();
        foreach (FightEffect effect in fEfftMgx.FightEffect)
        {
            // Dictionary.Add throws on a repeated key, so effect ids in the config must be unique.
            fightEffects.Add(effect.id, effect);
        }
	}

    public static EffectConfigs Instance
    {
		get { return instance ?? (instance = new EffectConfigs()); }
	}

    // 根据ID查询特效文件
    public string GetFightEffect(int id)
    {
        FightEffect res;
        if (fightEffects.TryGetValue(id, out res))
            return res.name;

        // An unknown id returns an empty string rather than null.
        return string.Empty;
    }
}
