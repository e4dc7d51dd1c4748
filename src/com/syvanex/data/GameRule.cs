using System;
using System.Collections.Generic;

namespace com.syvanex.data
{
    /// <summary>
    /// Map. status 0 or 1 puts it in the map rotation (1 is selectable), 2 in the random pool.
    /// bgAudio and stepAudio are Audio row ids of the music and the footsteps.
    /// </summary>
    [Serializable]
    public class Map
    {
        public int id;
        public string name;
        public string info;
        public string resource;
        public int status;
        public int bgAudio;
        public int stepAudio;
    }

    [Serializable]
    public class MapMgr
    {
        public IList<Map> Map;
    }

    /// <summary>
    /// A game mode. NORMAL and QUALIFYING tell a room invitation from a match invitation;
    /// ONE_SEC_KILL is the demolition mode's id (RoomInfo.MODE_DEMOLITION).
    /// </summary>
    [Serializable]
    public class GameMode
    {
        public const int NORMAL = 0;
        public const int QUALIFYING = 1;
        public const int ONE_SEC_KILL = 2;

        public int id;
        public string name;
    }

    [Serializable]
    public class GameModeMgr
    {
        public IList<GameMode> GameMode;
    }

    /// <summary>
    /// A game mode played on a map, with the bio (zombie mode) level curve of each side. The
    /// times are in seconds.
    /// </summary>
    [Serializable]
    public class GameRule
    {
        public int id;
        public int mapId;
        public int gameMode;
        public int roundTime;
        /// <summary>
        /// Zombie mode: length of the countdown to the first infection.
        /// </summary>
        public int infectTime;
        /// <summary>
        /// Bomb mode: seconds from planting to the blast.
        /// </summary>
        public int boomBlastTime;
        public int humanExpNeed;
        public int humanMaxLv;
        public int humanAtkPerLv;
        public int zombieExpNeed;
        public int zombieMaxLv;
    }

    [Serializable]
    public class GameRuleMgr
    {
        public IList<GameRule> GameRule;
    }

    [Serializable]
    public class SpecialRule
    {
        public int id;
        public string name;
        public int num;
    }

    [Serializable]
    public class SpecialRuleMgr
    {
        public IList<SpecialRule> SpecialRule;
    }

    /// <summary>
    /// Room player limit choice.
    /// </summary>
    [Serializable]
    public class MemberLimit
    {
        public int id;
        public string name;
        public int limit;
    }

    [Serializable]
    public class MemberLimitMgr
    {
        public IList<MemberLimit> MemberLimit;
    }

    /// <summary>
    /// Rewards of a game mode: the score of each kill streak from 2 to 10 and the blood gems of a
    /// burst.
    /// </summary>
    [Serializable]
    public class GameReward
    {
        public int gameId;
        public int gameType;
        public int burstBloodGem;
        public int comboKill2;
        public int comboKill3;
        public int comboKill4;
        public int comboKill5;
        public int comboKill6;
        public int comboKill7;
        public int comboKill8;
        public int comboKill9;
        public int comboKill10;
    }

    [Serializable]
    public class GameRewardMgr
    {
        public IList<GameReward> GameReward;
    }

    /// <summary>
    /// Tutorial step. next is the following step id; the audio fields are Audio row ids.
    /// </summary>
    [Serializable]
    public class GameGuide
    {
        public int id;
        public int next;
        public string title;
        public string tip;
        public string content;
        public string indicator;
        public string pic;
        public string effect;
        public int audio0;
        public int audio1;
        public int audio2;
    }

    [Serializable]
    public class GameGuideMgr
    {
        public IList<GameGuide> GameGuide;
    }

    /// <summary>
    /// Battle effect prefab name by id.
    /// </summary>
    [Serializable]
    public class FightEffect
    {
        public int id;
        public string name;
    }

    [Serializable]
    public class FightEffectMgr
    {
        public IList<FightEffect> FightEffect;
    }
}
