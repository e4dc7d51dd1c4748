// Plain stand-in of the game's servers: the rules of a fight on the room server, from the client's own tables.
using System;
using System.Collections.Generic;
using System.Linq;
using com.syvanex.data;
using com.syvanex.gclient;
using com.syvanex.room;
using Vec3 = com.syvanex.gclient.Vec3;
using Vec4 = com.syvanex.gclient.Vec4;

namespace GameServer
{
    /// <summary>
    /// What the client's tables say of a fight, worked out as the client's own code works it out:
    /// the round's length (GameRule.roundTime) and the kills that win it (the SpecialRule row of the
    /// room's weapon limit, else the unlimited one, as EquipCondition.GetKillCount reads it); a
    /// spawn's health, armour and stars (ClientManager.MakeBorn, CsEquipScoreMgr); a hit's damage
    /// (Commander.DamagerTarget with VirtualServer.GetAttackProperty), a blast's and a fall's; the
    /// streak bonus (ComboKillSocre of the level's GameReward row). The spawn points of a map are
    /// its level data's (assets/level/NAME.txt, as the host builds the scene from it).
    /// </summary>
    public partial class FightRules
    {
        readonly Catalog catalog;

        public FightRules(Catalog catalog)
        {
            this.catalog = catalog;
        }

        public GameRule Rule(int levelid) => catalog.Rows<GameRule>(typeof(GameRuleMgr)).FirstOrDefault(r => r.id == levelid);

        public int KillsToWin(int equiplimit)
        {
            var rules = catalog.Rows<SpecialRule>(typeof(SpecialRuleMgr)).ToList();
            SpecialRule rule = rules.FirstOrDefault(r => r.id == equiplimit) ?? rules.FirstOrDefault(r => r.id == EquipCondition.Unlimited);
            return rule == null ? 0 : rule.num;
        }

        /// <summary>The dead come back, except in the round modes (DataPool.HasRelive).</summary>
        public static bool HasRelive(int mode) => mode != RoomInfo.MODE_DEMOLITION && mode != RoomInfo.MODE_ANNIHILATION;

        /// <summary>Two sides fight (DataPool.IsBothSides).</summary>
        public static bool BothSides(int mode) => mode != RoomInfo.MODE_KILLMATCH && !Judger.IsBiochemistry(mode);

        /// <summary>The actor a side fights as when the player picked none: the first role of its camp.</summary>
        public com.syvanex.data.Role Actor(int actorid, int side)
        {
            var roles = catalog.Rows<com.syvanex.data.Role>(typeof(RoleMgr)).ToList();
            return roles.FirstOrDefault(r => r.id == actorid) ?? roles.FirstOrDefault(r => r.camp == side);
        }

        public RobotDesc Robot(int id) => catalog.Rows<RobotDesc>(typeof(RobotDescMgr)).FirstOrDefault(r => r.id == id);

        /// <summary>Full health and the actor's bonus.</summary>
        public int Health(com.syvanex.data.Role actor) => RobotConsts.HPFull + (actor != null ? actor.addHp : 0);

        /// <summary>The armour the worn pieces rate, up to the most there is.</summary>
        public int Armor(Dictionary<int, int> equips)
        {
            var armors = catalog.Rows<com.syvanex.data.Armor>(typeof(ArmorMgr)).ToList();
            int ac = equips.Where(e => Judger.IsArmor(e.Key)).Select(e => armors.FirstOrDefault(a => a.id == e.Value)).Where(a => a != null).Sum(a => a.ArmorBar);
            return Math.Min(ac, RobotConsts.ACmax);
        }

        /// <summary>5, the star scores of the items weighed by their slot (3 main gun, 2 pistol), and the best star's own.</summary>
        public int Stars(IEnumerable<int> itemids)
        {
            var scores = catalog.Rows<StarScore>(typeof(StarScoreMgr)).ToList();
            int suit = 5, best = 0;
            foreach (int id in itemids)
            {
                Item item = catalog.Item(id);
                StarScore score = item == null ? null : scores.FirstOrDefault(s => s.star == item.star);
                if (score == null) continue;
                suit += score.itemScore * (item.equipPos == 11 ? 3 : item.equipPos == 12 ? 2 : 1);
                best = Math.Max(best, score.starScore);
            }
            return suit + best;
        }

        /// <summary>The best star among the items.</summary>
        public int BestStar(IEnumerable<int> itemids) => itemids.Select(id => catalog.Item(id)).Where(i => i != null).Select(i => i.star).DefaultIfEmpty(0).Max();

        public int Combo(int levelid, int killComb)
        {
            GameReward reward = catalog.Rows<GameReward>(typeof(GameRewardMgr)).FirstOrDefault(r => r.gameId == levelid);
            return reward == null ? 0 : new ComboKillSocre(reward).KillScore(killComb);
        }

        /// <summary>
        /// The damage of a hit by the weapon on a target wearing these pieces with ac armour left:
        /// the weapon's damage (a gun's falls off past its effective range, to none at its maximum),
        /// times the hit part's coefficient, which the piece on that part lowers by the weapon's
        /// penetration while the target has armour; the armour takes its share, at most what is left of it,
        /// and the part of the hit it could not take reaches the body at the unarmoured rate, as Commander has it.
        /// </summary>
        public TargetDamage Damage(int weaponid, Dictionary<int, int> equips, int ac, TargetHit hit)
        {
            float damage = 0f, penetration = 0f;
            Gun gun = catalog.Rows<Gun>(typeof(GunMgr)).FirstOrDefault(g => g.id == weaponid);
            Melee melee = catalog.Rows<Melee>(typeof(MeleeMgr)).FirstOrDefault(m => m.id == weaponid);
            if (gun != null)
            {
                float falloff = 1f;
                if (hit.sd > gun.effectiveRange && gun.maximumRange > gun.effectiveRange)
                    falloff = Math.Max(0f, Math.Min(1f, (gun.maximumRange - hit.sd) / (gun.maximumRange - gun.effectiveRange)));
                damage = RobotConsts.GunDamage(gun.damageBar) * falloff;
                penetration = gun.penetration * 0.01f;
            }
            else if (melee != null)
            {
                damage = RobotConsts.DaggerDamage(melee.damageBar);
                penetration = 1f;
            }
            DamageCoefficient dc = catalog.Rows<DamageCoefficient>(typeof(DamageCoefficientMgr)).FirstOrDefault(c => c.hitPartId == hit.hitpart);
            float bodyC = dc == null ? 1 : dc.Coefficient;
            float acC = bodyC, hpC = bodyC;
            com.syvanex.data.Armor armor = PieceOn(equips, hit.hitpart);
            if (armor != null && ac > 0)
            {
                acC = Math.Max(0f, Math.Min(bodyC, acC + armor.acCoefficient * penetration - armor.AcChange));
                hpC = Math.Max(0f, Math.Min(bodyC, hpC + armor.hpCoefficient * penetration - armor.DamageChange));
            }
            int acdamage = (int)(damage * acC);
            float hpdamage = damage * hpC;
            if (ac > 0 && acdamage > ac)
            {
                float per = (float)ac / acdamage;
                hpdamage = hpdamage * per + (1 - per) * damage * bodyC;
                acdamage = ac;
            }
            return new TargetDamage(hit.targetid, hpdamage, acdamage, 0, hit.hitpart, hit.hitpos, hit.targetpos, hit.sd);
        }

        /// <summary>The armour piece on a hit part: the helmet on the head, the vest on the body, the leggings on the legs.</summary>
        com.syvanex.data.Armor PieceOn(Dictionary<int, int> equips, int hitpart)
        {
            int pos = hitpart == 1 ? 31 : hitpart == 2 || hitpart == 3 || hitpart == 5 ? 32 : hitpart == 4 ? 33 : 0;
            int id;
            return equips.TryGetValue(pos, out id) ? catalog.Rows<com.syvanex.data.Armor>(typeof(ArmorMgr)).FirstOrDefault(a => a.id == id) : null;
        }

        /// <summary>A blast's damage at a distance: full at its centre, less by its falloff toward the edge, none beyond.</summary>
        public int BlastDamage(int grenadeid, float distance)
        {
            Grenade grenade = catalog.Rows<Grenade>(typeof(GrenadeMgr)).FirstOrDefault(g => g.id == grenadeid);
            if (grenade == null || grenade.blastRange <= 0 || distance > grenade.blastRange)
                return 0;
            float rate = Math.Max(0f, Math.Min(1f, 1f - grenade.falloff * distance / grenade.blastRange));
            return (int)(RobotConsts.GrenadeDamage(grenade.bar) * rate);
        }

        /// <summary>A landing at this speed hurts beyond the safe one, 10 health a unit.</summary>
        public static float FallDamage(float velocity)
        {
            return velocity <= VirtualServer.SafeFallVelocity ? 0f : (velocity - VirtualServer.SafeFallVelocity) * VirtualServer.FallDamageRate;
        }

        /// <summary>The spawn points of a side (1 police, 2 terrist) on the map, as positions and rotations the client reads.</summary>
        public List<KeyValuePair<Vec3, Vec4>> Spawns(int mapid, int side)
        {
            return LevelObjects(mapid, side == RoomInfo.SIDE_TERRIST ? "terrist" : "police").Where(v => v.Length >= 4).Select(v =>
            {
                double half = v[3] * Math.PI / 360;
                return new KeyValuePair<Vec3, Vec4>(
                    new Vec3((short)(v[0] * 100), (short)(v[1] * 100), (short)(v[2] * 100)),
                    new Vec4((short)(20000 * Math.Cos(half)), 0, (short)(20000 * Math.Sin(half)), 0));
            }).ToList();
        }
    }
}
