// Plain stand-in of the game's servers: the role's loadout and the robot fight's result, from the client's own tables.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using com.syvanex.data;
using com.syvanex.user;

namespace GameServer
{
    public partial class Role
    {
        /// <summary>The highest robot level open to the role (1 for the first).</summary>
        public int robotLevel = 1;

        /// <summary>The role's loadouts; a new role has one holding the first main weapon of the item table.</summary>
        public List<com.syvanex.equip.Equip> equips;
    }

    public partial class Session
    {
        static Dictionary<Type, object> tables;

        /// <summary>A table of the client's (Configs.bytes in the resource folder).</summary>
        static T Table<T>()
        {
            if (tables == null)
                using (var file = File.OpenRead(Path.Combine(AssetLoader.resourceRoot, "Configs.bytes")))
                    tables = (Dictionary<Type, object>)new BinaryFormatter().Deserialize(file);
            return (T)tables[typeof(T)];
        }

        static List<AILevel> RobotLevels => Table<AILevelMgr>().AILevel.ToList();

        /// <summary>The role's loadouts, the active one first.</summary>
        void SendLoadout()
        {
            Role role = account.role;
            if (role.equips == null)
            {
                var map = new Dictionary<int, int>();
                Item gun = Table<ItemMgr>().Item.FirstOrDefault(i => i.equipPos == com.syvanex.equip.Equip.POS_MAIN_WEAPON);
                if (gun != null) map[gun.equipPos] = gun.id;
                role.equips = new List<com.syvanex.equip.Equip> { new com.syvanex.equip.Equip(map, 0) };
            }
            Send(new com.syvanex.equip.ScEquipGroup(new com.syvanex.equip.EquipGroup(0, role.equips,
                new Dictionary<int, int>(), new Dictionary<int, int>(), 0, 0, new Dictionary<int, int>(), 0)));
        }

        void SendRobotLevel()
        {
            Send(new ScRobotLevelStatus(account.role.robotLevel, 0, 0));
        }

        /// <summary>
        /// A robot fight ended: winning the role's open level gives its first-win rewards and opens
        /// the next level; any other result gives its score alone.
        /// </summary>
        void RobotLevelResult(CsRobotLevelResult result)
        {
            if (account == null || account.role == null) return;
            Role role = account.role;
            AILevel level = RobotLevels.FirstOrDefault(l => l.id == result.level);
            bool firstWin = level != null && result.passed == 1 && level.id == role.robotLevel;
            server.Log("robot level " + result.level + " of " + account.name + ": " + (result.passed == 1 ? "won" : "lost") + ", score " + result.score + (firstWin ? ", first win" : ""));
            if (!firstWin)
            {
                Send(new ScRobotLevelReward(result.score, 0, 0, result.level, 0, 0));
                return;
            }
            role.gold += level.rewardGold;
            role.diamond += level.rewardGem;
            if (RobotLevels.Any(l => l.id == level.id + 1))
                role.robotLevel = level.id + 1;
            Send(new ScRobotLevelReward(result.score, level.rewardGold, level.rewardBloodGem, level.id, 0, level.rewardGem));
            Send(new com.syvanex.item.ScAcountSync(role.gold, role.money, role.diamond));
            SendRobotLevel();
        }
    }
}
