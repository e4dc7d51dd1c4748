// Plain stand-in of the game's servers: the biochem and terminator modes on the room server.
using System;
using System.Collections.Generic;
using System.Linq;
using com.syvanex.data;
using com.syvanex.fight;
using com.syvanex.gclient;
using com.syvanex.room;
using Vec3 = com.syvanex.gclient.Vec3;

namespace GameServer
{
    public partial class FightRules
    {
        /// <summary>The Role rows' camp of the zombie classes, as CsRoleMgr lists them.</summary>
        public const int ZombieCamp = 3;

        /// <summary>The zombie classes (Role camp 3) every role has: those the tables price at no gems.</summary>
        public List<com.syvanex.data.Role> OwnedZombies() =>
            catalog.Rows<com.syvanex.data.Role>(typeof(RoleMgr)).Where(r => r.camp == ZombieCamp && r.gem == 0).ToList();

        /// <summary>The zombie class of that id when every role has it; else null.</summary>
        public com.syvanex.data.Role OwnedZombie(int id) => OwnedZombies().FirstOrDefault(r => r.id == id);

        public BioProperty BioProperty(int id) => catalog.Rows<BioProperty>(typeof(BioPropertyMgr)).FirstOrDefault(b => b.id == id);

        public BioSkill BioSkill(int id) => catalog.Rows<BioSkill>(typeof(BioSkillMgr)).FirstOrDefault(s => s.id == id);
    }

    public partial class Fighter
    {
        /// <summary>
        /// In a biochem fight: the zombie class he fights as once infected, whether he is a mother
        /// zombie or a hunter, the skill he used last with when it may be used again and when it
        /// ends, and when he was last hurt and last healed (server ms).
        /// </summary>
        public int bioActor = -1;
        public bool mother, hunter;
        public int skill;
        public long skillReady, skillEnd, hurtAt, healAt;
    }

    /// <summary>
    /// The biochem and terminator modes (Judger.IsBiochemistry). Everyone starts as a human (the
    /// police side, which the room's members are moved to); the round's clock runs its GameRule's
    /// infectTime longer, and when that time is up a human in every PlayersAMother becomes a mother
    /// zombie (ScBioBoss). A zombie is on the terrists' side and fights as his zombie class: the
    /// one he chose (CsChooseEquip, from the zombie picker) if he has it, else the first he has;
    /// its health is the class's (RobotConsts.HPFull and the Role row's addHp), a mother's grown
    /// by the BioProperty's hpPlus for each of the rule's zombieMaxLv levels; not hurt for the
    /// class's healWait seconds he heals healSpeed a second (ScAddHp). A zombie's claw infects the
    /// human it hits, who dies as a human (the zombie's kill) and rises where he stood as a zombie
    /// (ScBioInfected, ScBorn). A zombie's skill is his class's BioSkill, used when its cd has run
    /// since the last use: rage costs rageHpMinus health, steel takes steelHpRate percent off the
    /// health a hit takes while it lasts. A zombie killed comes back as the others do, after the
    /// zombie picker. In the terminator mode the last human left becomes a hunter (ScBioHero),
    /// whose hits do humanAtkPerLv percent more for each of the rule's humanMaxLv levels. The
    /// zombies win the round when no human is left, the humans when the time runs out.
    /// </summary>
    public partial class Fight
    {
        /// <summary>The players for each mother zombie (at least one).</summary>
        public const int PlayersAMother = 8;

        /// <summary>Seconds from the round's start to the infection (GameRule.infectTime).</summary>
        public int infectTime;

        readonly Random random = new Random();
        long startedAt = -1;
        bool infected;

        bool Bio => Judger.IsBiochemistry(Mode);

        bool Zombie(Fighter f) => Bio && f.side == RoomInfo.SIDE_TERRIST;

        /// <summary>The fight opens: in a biochem mode every member is a human, and the round is as much longer as the countdown to the infection.</summary>
        void BioOpen()
        {
            if (!Bio)
                return;
            infectTime = rules.Rule(room.info.levelid)?.infectTime ?? 0;
            roundTime += infectTime;
            foreach (Fighter f in fighters)
                f.side = RoomInfo.SIDE_POLISE;
            foreach (Member m in room.members)
                m.side = RoomInfo.SIDE_POLISE;
            foreach (Member m in room.members)
                foreach (Member to in room.members)
                    server.Forward(to.role.id, new ScSyncPlayerFlag(m.flags, m.side, m.role.id));
        }

        void BioStart()
        {
            if (Bio)
                startedAt = server.Now;
        }

        /// <summary>A spawn's class and health in a biochem fight: a zombie's are his zombie class's.</summary>
        void BioBorn(Fighter f, ref int hp)
        {
            if (!Zombie(f))
                return;
            var zombie = rules.OwnedZombie(f.actor) ?? rules.OwnedZombie(f.bioActor) ?? rules.OwnedZombies().FirstOrDefault();
            if (zombie == null)
                return;
            f.actor = f.bioActor = zombie.id;
            f.ac = 0;
            BioProperty bio = rules.BioProperty(zombie.bioProperty);
            int levels = f.mother ? rules.Rule(room.info.levelid)?.zombieMaxLv ?? 0 : 0;
            hp = rules.Health(zombie) + levels * (bio != null ? bio.hpPlus : 0);
        }

        /// <summary>A human turns zombie where he stands.</summary>
        void Turn(Fighter f)
        {
            f.side = f.record.side = RoomInfo.SIDE_TERRIST;
            int hp = 0;
            BioBorn(f, ref hp);
            f.record.hp = f.record.hpmax = hp;
            f.born = true;
            f.prepareAt = f.bornAt = -1;
            f.hurtAt = server.Now;
            Tell(BornOf(f));
            Log(f.name + (f.mother ? " is a mother zombie" : " turns zombie") + " (role " + f.actor + ", " + hp + " hp) at " + Place(f.pos));
        }

        /// <summary>A zombie's claw: the swing shows to all, and each human it hits is infected.</summary>
        void Claw(Fighter zombie, ShootHit hit)
        {
            var humans = (hit.targets ?? new List<TargetHit>()).Select(t => Get(t.targetid)).Where(t => t != null && t.record.alive && !Zombie(t)).ToList();
            Tell(new ScShoot(new ShootDamage(hit.position, hit.dir, humans.Select(t => new TargetDamage(t.roleid, 0, 0, 0, 2, new Vec3(), t.pos, 0)).ToList()), zombie.roleid));
            foreach (Fighter human in humans)
            {
                human.record.Killed();
                zombie.record.Kill(human.record.stars, false);
                Tell(new ScKill(human.roleid, zombie.roleid, rules.Actor(zombie.actor, zombie.side)?.bioProperty ?? 0, ScKill.SHOOT_NORMAL, zombie.record.killComb));
                Tell(new ScScore(human.roleid, human.record.kills, human.record.deads, human.record.score));
                Tell(new ScScore(zombie.roleid, zombie.record.kills, zombie.record.deads, zombie.record.score));
                Tell(new ScBioInfected(human.roleid));
                Log(zombie.name + " infects " + human.name);
                Turn(human);
            }
            if (humans.Count > 0)
            {
                Hunters();
                CheckEnd();
            }
        }

        /// <summary>In the terminator mode the last human left is a hunter.</summary>
        void Hunters()
        {
            var humans = fighters.Where(f => !Zombie(f)).ToList();
            if (Mode != RoomInfo.MODE_TERMINATOR || humans.Count != 1 || fighters.Count < 2 || humans[0].hunter)
                return;
            humans[0].hunter = true;
            Tell(new ScBioHero(new List<int> { humans[0].roleid }));
            Log(humans[0].name + " is the hunter");
        }

        /// <summary>A hit on a zombie marks him hurt; a hunter's hits are stronger, a steeled zombie takes less.</summary>
        TargetDamage BioHit(Fighter shooter, Fighter target, TargetDamage damage)
        {
            if (!Bio)
                return damage;
            long now = server.Now;
            target.hurtAt = now;
            GameRule rule = rules.Rule(room.info.levelid);
            if (shooter.hunter && rule != null)
                damage.hpdamage *= 1f + rule.humanMaxLv * rule.humanAtkPerLv * 0.01f;
            BioSkill skill = now < target.skillEnd ? rules.BioSkill(target.skill) : null;
            if (skill != null && skill.steelHpRate > 0)
                damage.hpdamage *= (100 - skill.steelHpRate) * 0.01f;
            return damage;
        }

        /// <summary>A zombie's skill: his class's, when its cooldown has run.</summary>
        void UseSkill(Fighter f, int skillid)
        {
            var role = Zombie(f) ? rules.OwnedZombie(f.actor) : null;
            BioSkill skill = role != null && role.bioSkill == skillid ? rules.BioSkill(skillid) : null;
            long now = server.Now;
            int result = skill == null ? ScBioUseSkillRes.ERR_NOTEXIST : now < f.skillReady ? ScBioUseSkillRes.ERR_CD : ScBioUseSkillRes.SUCCESS;
            f.link?.Send(new ScBioUseSkillRes(result, skillid));
            if (result != ScBioUseSkillRes.SUCCESS)
                return;
            f.skill = skillid;
            f.skillReady = now + (long)(skill.cd * 1000);
            f.skillEnd = now + (long)(skill.duration * 1000);
            foreach (Fighter m in Members.Where(m => m != f).ToList())
                m.link?.Send(new ScBioUseSkillBrd(f.roleid, skillid));
            int pay = (int)Math.Min(skill.rageHpMinus, f.record.hp - 1);
            if (pay > 0)
            {
                f.record.hp -= pay;
                f.hurtAt = now;
                Tell(new ScAddHp(f.roleid, -pay));
            }
            Log(f.name + " uses " + skill.name + (pay > 0 ? " for " + pay + " hp" : ""));
        }

        /// <summary>The infection breaks out when its countdown is over; zombies left alone long enough heal.</summary>
        void BioTick(long now)
        {
            if (!Bio || stage != Stage.Running)
                return;
            if (!infected && now >= startedAt + infectTime * 1000L)
            {
                infected = true;
                var humans = fighters.Where(f => f.record.alive && !Zombie(f)).ToList();
                foreach (Fighter f in humans.OrderBy(_ => random.Next()).Take(Math.Max(1, humans.Count / PlayersAMother)))
                {
                    f.mother = true;
                    Tell(new ScBioBoss(f.roleid));
                    Turn(f);
                }
                Hunters();
                CheckEnd();
                return;
            }
            foreach (Fighter f in fighters.Where(f => Zombie(f) && f.record.alive && f.record.hp < f.record.hpmax).ToList())
            {
                BioProperty bio = rules.BioProperty(rules.OwnedZombie(f.actor)?.bioProperty ?? 0);
                if (bio == null || now < f.hurtAt + (long)(bio.healWait * 1000) || now < f.healAt + 1000)
                    continue;
                f.healAt = now;
                float heal = Math.Min(bio.healSpeed, f.record.hpmax - f.record.hp);
                f.record.hp += heal;
                Tell(new ScAddHp(f.roleid, heal));
            }
        }

        /// <summary>A biochem round is decided by the humans alone: once the infection broke out, none left is the zombies' win.</summary>
        bool BioDecides()
        {
            if (!Bio)
                return false;
            if (infected && stage == Stage.Running && !fighters.Any(f => !Zombie(f)))
                End(RoomInfo.SIDE_TERRIST, 0);
            return true;
        }

        /// <summary>The time is up in a biochem round: the humans left win it.</summary>
        bool BioTimeOut()
        {
            if (!Bio)
                return false;
            End(fighters.Any(f => !Zombie(f)) ? RoomInfo.SIDE_POLISE : RoomInfo.SIDE_TERRIST, 0);
            return true;
        }
    }
}
