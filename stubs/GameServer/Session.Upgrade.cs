// Plain stand-in of the game's servers: weapon research and promotion, the slot machine and the talents.
using System;
using System.Collections.Generic;
using System.Linq;
using com.syvanex.data;
using com.syvanex.equip;
using com.syvanex.item;
using com.syvanex.task;
using com.syvanex.user;

namespace GameServer
{
    /// <summary>
    /// Answers the upgrade requests from the role's research state (Role.Upgrade) and the client's
    /// own tables and rules: a weapon version (PartsMgr) is researched for its price in research
    /// points and, researched fully, promoted to the next version with its pieces; a slot machine
    /// spin costs its stake (Strengthener.PriceHonor honor or a gem a stake), stops its reels on
    /// symbols of SlotMachineMgr drawn at random and wins Strengthener.Odds research points; talents
    /// are bought with the points of the role's rank (one a rank above the first) and research
    /// talents with those of its upgraded guns (one a gun past its first version, as
    /// DepotManager.GunEnhanceCount counts them), and reset for their Price rows (TalentResetDlg).
    /// A refusal is ScSlotMachineFailRes on the slot machine, else ErrorType.
    /// </summary>
    public partial class Session
    {
        static readonly Random random = new Random();

        /// <summary>Handles the request when it is one of the upgrades'; false for any other.</summary>
        bool HandleUpgrade(Role role, xio.Protocol p)
        {
            switch (p)
            {
                case CsGunResearch research: Research(role, research.gunid); return true;
                case CsTransform promote: Promote(role, promote.gunid, promote.newgunid); return true;
                case CsSlotMachineStart start: Spin(role, start.moneytype, start.multiple); return true;
                case CsSlotMachineAdd _: SpinExtra(role); return true;
                case CsSlotMachineEnd _: EndSpin(role); return true;
                case CsAddTalent add: AddTalent(role, add.talentid, false); return true;
                case CsAddResearchTalent add: AddTalent(role, add.talentid, true); return true;
                case CsResetTalent reset: ResetTalents(role, reset.talenttype); return true;
            }
            return false;
        }

        /// <summary>The research points, the weapons' research and the talents, as a login gets them.</summary>
        void SendUpgrade()
        {
            Role role = account.role;
            lock (role)
            {
                Send(new ScStudyPointSync(role.studyPoint));
                Send(new ScGunProgress(new Dictionary<int, int>(role.progress)));
                Send(new ScTalentSync(ResearchTalentPoints(role), new Dictionary<int, int>(role.researchTalents),
                    TalentPoints(role), new Dictionary<int, int>(role.talents)));
            }
        }

        /// <summary>The role's talent points, after its rank changed.</summary>
        internal void SendTalentPoints()
        {
            Role role = account.role;
            lock (role) Send(new ScTalentPointSync(TalentPoints(role)));
        }

        Part PartOf(int id) => Catalog.Rows<Part>(typeof(PartsMgr)).FirstOrDefault(p => p.id == id);

        /// <summary>
        /// One research of an owned weapon version not researched fully: its price in research
        /// points for one more research done.
        /// </summary>
        void Research(Role role, int gunId)
        {
            Part part = PartOf(gunId);
            int done;
            role.progress.TryGetValue(gunId, out done);
            if (part == null || !role.package.ContainsKey(gunId) || done >= part.maxHolding || role.studyPoint < part.price)
            {
                Send(new ErrorType());
                return;
            }
            role.studyPoint -= part.price;
            role.progress[gunId] = done + 1;
            role.research++;
            Send(new ScStudyPointSync(role.studyPoint));
            Send(new ScGunResearch(gunId, done + 1));
            server.Log("research " + part.name + " " + (done + 1) + "/" + part.maxHolding + " for " + role.pro.name);
        }

        /// <summary>
        /// A weapon version researched fully becomes the next version of its model, for its pieces:
        /// the package's entry and the loadouts holding it change to the new version, which starts
        /// unresearched.
        /// </summary>
        void Promote(Role role, int gunId, int newGunId)
        {
            Part part = PartOf(gunId), next = PartOf(newGunId);
            com.syvanex.data.Item row = Catalog.Item(newGunId);
            int done;
            role.progress.TryGetValue(gunId, out done);
            if (part == null || next == null || row == null || next.modelType != part.modelType || next.version != part.version + 1
                || !role.package.ContainsKey(gunId) || done < part.maxHolding || (part.parts > 0 && !role.Take(part.pieceId, part.parts)))
            {
                Send(new ErrorType());
                return;
            }
            if (part.parts > 0)
                SendPackageEntry(role, part.pieceId);
            role.package.Remove(gunId);
            role.progress.Remove(gunId);
            Send(new ScPackageRemove(new LinkedList<int>(new[] { gunId })));
            Send(new ScPackageSync(ScPackageSync.SYNC_MODIFY, new LinkedList<com.syvanex.item.Item>(new[] { role.Add(row, 1) })));
            for (int tab = 0; tab < role.loadouts.Count; tab++)
                foreach (var slot in role.loadouts[tab].equipmap.Where(s => s.Value == gunId).ToList())
                {
                    role.loadouts[tab].equipmap[slot.Key] = newGunId;
                    Send(new ScEquipChange(tab, slot.Key, newGunId));
                }
            Send(new ScTransform(newGunId));
            Send(new ScResearchTalentPointSync(ResearchTalentPoints(role)));
            server.Log("promote " + part.name + " to " + next.name + " for " + role.pro.name);
        }

        int Symbol()
        {
            var symbols = Catalog.Rows<SlotMachine>(typeof(SlotMachineMgr)).ToList();
            lock (random) return symbols[random.Next(symbols.Count)].id;
        }

        /// <summary>What stakes of a money type cost: honor stakes of Strengthener.PriceHonor, or a gem a stake.</summary>
        static Cost Stakes(int moneyType, int stakes)
        {
            return moneyType == CsSlotMachineStart.TYPE_HONOR ? new Cost(0, Strengthener.PriceHonor * stakes, 0) : new Cost(stakes, 0, 0);
        }

        /// <summary>
        /// A spin for multiple stakes: the reels stop on three symbols drawn at random; a result not
        /// taken yet is taken first.
        /// </summary>
        void Spin(Role role, int moneyType, int multiple)
        {
            if (multiple < 1 || (moneyType != CsSlotMachineStart.TYPE_HONOR && moneyType != CsSlotMachineStart.TYPE_RMB)
                || !Catalog.Rows<SlotMachine>(typeof(SlotMachineMgr)).Any())
            {
                Send(new ErrorType());
                return;
            }
            if (role.spin != null)
                EndSpin(role);
            if (!Spend(role, Stakes(moneyType, multiple), new ScSlotMachineFailRes(ScSlotMachineFailRes.ERR_NORMB)))
                return;
            role.spin = new SlotSpin { moneyType = moneyType, multiple = multiple };
            for (int i = 0; i < 3; i++)
                role.spin.reels.Add(Symbol());
            Send(new ScSlotMachineStart(multiple, new List<int>(role.spin.reels)));
        }

        /// <summary>
        /// The extra reel spun again, up to Strengthener.MaxAppends times a result, for the price
        /// Strengthener.GetAppendPrice gives in the stake's purse.
        /// </summary>
        void SpinExtra(Role role)
        {
            SlotSpin spin = role.spin;
            if (spin == null || spin.appends >= Strengthener.MaxAppends)
            {
                Send(new ScSlotMachineFailRes(ScSlotMachineFailRes.ERR_CANNOTADD));
                return;
            }
            int sames = new SlotSpin { reels = { spin.reels[0], spin.reels[1], spin.reels[2] } }.Sames;
            int price = Strengthener.GetAppendPrice(sames, Math.Max(sames, 1) + 1, spin.appends) * spin.multiple;
            Cost cost = spin.moneyType == CsSlotMachineStart.TYPE_HONOR ? new Cost(0, price, 0) : new Cost(price, 0, 0);
            if (!Spend(role, cost, new ScSlotMachineFailRes(ScSlotMachineFailRes.ERR_NORMB)))
                return;
            spin.extra = Symbol();
            spin.appends++;
            Send(new ScSlotMachineAdd(spin.extra, Strengthener.MaxAppends - spin.appends));
        }

        /// <summary>The result taken: the odds of its matching reels for each stake, in research points; 0 without a result.</summary>
        void EndSpin(Role role)
        {
            SlotSpin spin = role.spin;
            role.spin = null;
            int won = spin != null ? Strengthener.Odds[spin.Sames] * spin.multiple : 0;
            role.studyPoint += won;
            Send(new ScStudyPointSync(role.studyPoint));
            Send(new ScSlotMachineEnd(won));
            if (spin != null)
                server.Log("slot machine " + string.Join(",", spin.reels) + (spin.extra > 0 ? "+" + spin.extra : "") + ": " + won + " research points for " + role.pro.name);
        }

        /// <summary>Talent points left: one a rank above the first, less the levels bought.</summary>
        static int TalentPoints(Role role) => Math.Max(0, role.pro.rank - 1 - role.talents.Values.Sum());

        /// <summary>Research talent points left: one an owned gun past its first version, less the levels bought.</summary>
        int ResearchTalentPoints(Role role)
        {
            var guns = new HashSet<int>(Catalog.Rows<Gun>(typeof(GunMgr)).Select(g => g.id));
            int upgraded = role.package.Keys.Count(id => guns.Contains(id) && (Catalog.Item(id)?.version ?? 0) > 0);
            return Math.Max(0, upgraded - role.researchTalents.Values.Sum());
        }

        /// <summary>
        /// One level more of a talent (or research talent) for a point: below its most levels, its
        /// tier opened by the levels bought in its kind.
        /// </summary>
        void AddTalent(Role role, int talentId, bool research)
        {
            Dictionary<int, int> levels = research ? role.researchTalents : role.talents;
            var row = research
                ? Catalog.Rows<ResearchTalent>(typeof(ResearchTalentMgr)).Where(t => t.id == talentId).Select(t => ((int max, int unlock)?)(t.maxLevel, t.unlockPoints)).FirstOrDefault()
                : Catalog.Rows<Talent>(typeof(TalentMgr)).Where(t => t.id == talentId).Select(t => ((int max, int unlock)?)(t.maxLevel, t.unlockPoints)).FirstOrDefault();
            int level, points = research ? ResearchTalentPoints(role) : TalentPoints(role);
            levels.TryGetValue(talentId, out level);
            if (row == null || level >= row.Value.max || levels.Values.Sum() < row.Value.unlock || points < 1)
            {
                Send(new ErrorType());
                return;
            }
            levels[talentId] = level + 1;
            if (research)
            {
                Send(new ScAddResearchTalent(talentId, level + 1));
                Send(new ScResearchTalentPointSync(points - 1));
            }
            else
            {
                Send(new ScAddTalent(talentId, level + 1));
                Send(new ScTalentPointSync(points - 1));
            }
        }

        /// <summary>The talents of a kind (CsResetTalent.TALENT_LEVEL or TALENT_RESEARCH) reset for the kind's price, their points back.</summary>
        void ResetTalents(Role role, int type)
        {
            bool research = type == CsResetTalent.TALENT_RESEARCH;
            Price price = Catalog.Price(research ? TalentResetDlg.Price_Research : TalentResetDlg.Price_Talent);
            if (price == null || (!research && type != CsResetTalent.TALENT_LEVEL))
            {
                Send(new ErrorType());
                return;
            }
            if (!Spend(role, Cost.Of(price, 1), new ErrorType()))
                return;
            (research ? role.researchTalents : role.talents).Clear();
            Send(new ScResetTalent(type));
            if (research)
                Send(new ScResearchTalentPointSync(ResearchTalentPoints(role)));
            else
                Send(new ScTalentPointSync(TalentPoints(role)));
        }
    }
}
