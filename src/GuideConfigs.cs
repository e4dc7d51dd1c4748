/*
 * Loads every GameGuide from config into a dictionary keyed by id the first time Instance is read,
 * then answers lookups from it, returning null for unknown ids.
 */
using System.Collections.Generic;
using com.syvanex.data;
using UnityEngine;

public class GuideConfigs
{
    private readonly Dictionary<int, GameGuide> guides;

    private GuideConfigs()
    {
        guides = new Dictionary<int, GameGuide>();

        GameGuideMgr cfgData = Config.getCfgData<GameGuideMgr>();
        foreach (GameGuide guide in cfgData.GameGuide)
        {
            // Dictionary.Add throws on a repeated id, so guide ids in the config must be unique.
            guides.Add(guide.id, guide);
        }
    }

    private static GuideConfigs instance;
    public static GuideConfigs Instance
    {
        get
        {
            return instance ?? (instance = new GuideConfigs());
        }
    }

    public GameGuide GetGuide(int id)
    {
        GameGuide guide;
        return guides.TryGetValue(id, out guide) ? guide : null;
    }
}
