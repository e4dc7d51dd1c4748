// Plain stand-in of the game's servers: daily tasks, liveness, login and online rewards, notices, draws, roulette, exchange, red packets and gift packs.
using System;
using System.Collections.Generic;
using System.Linq;
using com.syvanex.data;
using com.syvanex.shop;
using com.syvanex.task;
using com.syvanex.user;

namespace GameServer
{
    /// <summary>
    /// Answers the requests of the prize window, the gacha, the roulette, the exchange, the red
    /// packets, the gift packs and the announcements from the role's state (Role.Activities), the
    /// client's own tables (Catalog) and the server's activities (activities.txt). Rewards reach the
    /// purses and the package through the inventory's Earn / GiveItem and their syncs; a refusal is
    /// the reply's own failure (ScGachaFailRes, ScDailyRewardRet, ScGetOnlineReward, an empty red
    /// packet) or ErrorType where the reply has none. A request done advances the daily tasks and
    /// the liveness that activities.txt ties to it.
    /// </summary>
    public partial class Session
    {
        Activities Activities => server.Activities;

        /// <summary>Handles the request when it is one of the activities'; false for any other.</summary>
        bool HandleActivities(Role role, xio.Protocol p)
        {
            bool done;
            int times = 1;
            role.NewDay(Activities);
            switch (p)
            {
                case CsGetDailyTaskReward take: done = TakeTaskReward(role, take.taskid); break;
                case CsGetLivenessReward _: done = OpenLivenessChest(role); break;
                case CsGetDailyReward _: done = TakeLoginReward(role); break;
                case CsGetOnlineReward _: done = TakeOnlineReward(role); break;
                case CsGetActivityNotice ask: SendNotices(ask.noticeids); return true;
                case CsGemGacha draw: done = Draw(role, GachaType.Mid, times = draw.multiple); break;
                case CsHonorGacha draw: done = Draw(role, GachaType.Low, times = draw.multiple); break;
                case CsBigGemGacha draw: done = Draw(role, GachaType.High, times = draw.multiple); break;
                case CsGetBigGemGachaInfo _: Send(new ScGetBigGemGachaInfo(TopDailyGacha())); return true;
                case CsGemLottery spin: done = Spin(role, spin.multiple); break;
                case CsGemLotteryInfo ask: Send(server.LotteryInfo(ask.lotterytype)); return true;
                case CsExchange exchange: done = Exchange(role, exchange.exchangeid); break;
                case CsGetHongbao grab: done = GrabRedPacket(role, grab.hongbaoid); break;
                case CsBuyGift buy: done = BuyGift(role, buy.giftid); break;
                default: return false;
            }
            if (done) Advance(role, p.GetType().Name, Math.Max(1, times));
            return true;
        }

        /// <summary>The day's tasks, liveness, rewards, notices, free draw and tickets, as a login gets them.</summary>
        void SendActivities()
        {
            Role role = account.role;
            lock (role)
            {
                role.NewDay(Activities);
                Send(new ScActivityNoticeInfo(new LinkedList<int>(Activities.notices.Select(n => n.noticeid))));
                Send(new ScDailyTaskSync(new Dictionary<int, int>(role.tasks)));
                Send(new ScLivenessSync(role.liveness, role.liveLevel));
                Send(new ScDailyRewardInfo(role.loginDays, role.loginTaken ? 1 : 0));
                SendOnlineReward(role);
                Send(new ScFreeGemGachaTime(SecondsTo(role.freeGacha)));
                SendFreeHonor(role);
                Send(new ScExchangeTicketSync(role.tickets));
                Send(new ScGiftSync(new List<int>(role.gifts)));
            }
        }

        /// <summary>Experience won: the role rises the ranks it reaches, and the client gets its info again.</summary>
        void GiveExp(Role role, int exp)
        {
            if (exp > 0) server.GiveExp(role, exp);
        }

        static int SecondsTo(DateTime time)
        {
            return (int)Math.Ceiling(Math.Max(0, (time - DateTime.UtcNow).TotalSeconds));
        }

        /// <summary>The free honor draws left today, of the day's, and the wait for the next.</summary>
        void SendFreeHonor(Role role)
        {
            Send(new ScHonorGachaTimes(role.freeHonors, Activities.freeHonorTimes, SecondsTo(role.freeHonor)));
        }

        /// <summary>
        /// The request done these times for each daily task, once for each liveness row, the
        /// activities tie to it; the client gets the new progress and liveness.
        /// </summary>
        void Advance(Role role, string request, int times)
        {
            foreach (int id in Activities.Of(Activities.tasks, request))
            {
                int progress;
                role.tasks.TryGetValue(id, out progress);
                if (progress < 0) continue;
                role.tasks[id] = progress + times;
                Send(new ScDailyTaskChange(id, progress + times));
            }
            bool lively = false;
            foreach (int type in Activities.Of(Activities.liveness, request))
            {
                Liveness row = Catalog.Rows<Liveness>(typeof(LivenessMgr)).FirstOrDefault(r => r.type == type);
                if (row == null) continue;
                role.liveness += row.liveness;
                lively = true;
            }
            if (lively) Send(new ScLivenessSync(role.liveness, role.liveLevel));
        }

        /// <summary>A daily task done its times pays its rewards once; before that, or a second time, it is refused.</summary>
        bool TakeTaskReward(Role role, int taskId)
        {
            DailyTask task = Catalog.Rows<DailyTask>(typeof(DailyTaskMgr)).FirstOrDefault(r => r.id == taskId);
            int progress;
            role.tasks.TryGetValue(taskId, out progress);
            if (task == null || progress < task.times)
            {
                Send(new ErrorType());
                return false;
            }
            role.tasks[taskId] = -1;
            role.Earn(new Cost(task.gemReward, task.honorReward, task.goldReward));
            GiveExp(role, task.expReward);
            SendPurses(role);
            Send(new ScGetDailyTaskReward(taskId));
            server.Log("task " + taskId + " reward for " + role.pro.name);
            return true;
        }

        /// <summary>The next liveness chest, once the day's liveness reaches its points.</summary>
        bool OpenLivenessChest(Role role)
        {
            LiveReward chest = Catalog.Rows<LiveReward>(typeof(LiveRewardMgr)).FirstOrDefault(r => r.liveLevel == role.liveLevel + 1);
            if (chest == null || role.liveness < chest.liveDemand)
            {
                Send(new ErrorType());
                return false;
            }
            role.liveLevel = chest.liveLevel;
            role.Earn(new Cost(chest.rewardGem, chest.rewardHonor, chest.rewardGold));
            GiveExp(role, chest.rewardExp);
            SendPurses(role);
            Send(new ScGetLivenessReward(chest.liveLevel));
            return true;
        }

        /// <summary>
        /// Today's login reward, once a day: the row of the next day counted (the month's 30 days
        /// over again), its item into the package or its gems, honor or gold into the purses.
        /// </summary>
        bool TakeLoginReward(Role role)
        {
            List<LoginReward> rows = Catalog.Rows<LoginReward>(typeof(LoginRewardMgr)).ToList();
            if (role.loginTaken || rows.Count == 0)
            {
                Send(new ScDailyRewardRet(role.loginDays, 0, 0, 0));
                return false;
            }
            int day = role.loginDays % rows.Count + 1;
            LoginReward reward = rows.FirstOrDefault(r => r.day == day) ?? rows[day - 1];
            role.loginDays++;
            role.loginTaken = true;
            Item item = reward.rewardItem > 0 ? Catalog.Item(reward.rewardItem) : null;
            if (item != null) GiveItem(role, item, 1);
            role.Earn(new Cost(reward.blueGem, reward.bloodGem, reward.gold));
            SendPurses(role);
            Send(new ScDailyRewardRet(role.loginDays, reward.bloodGem, reward.rewardItem, 1));
            return true;
        }

        /// <summary>When the next online reward is ready and which it is; -1 once all were taken.</summary>
        void SendOnlineReward(Role role)
        {
            bool left = role.onlineReward <= Catalog.Rows<OnlineReward>(typeof(OnlineRewardMgr)).Count();
            Send(new ScOnlineRewardInfo(left ? SecondsTo(role.onlineReady) : -1, role.onlineReward));
        }

        /// <summary>The next online reward, once its time online has passed; the next one's wait starts.</summary>
        bool TakeOnlineReward(Role role)
        {
            List<OnlineReward> rows = Catalog.Rows<OnlineReward>(typeof(OnlineRewardMgr)).ToList();
            bool ready = role.onlineReward <= rows.Count && DateTime.UtcNow >= role.onlineReady;
            if (!ready)
            {
                Send(new ScGetOnlineReward(1, 0, 0, 0));
                SendOnlineReward(role);
                return false;
            }
            OnlineReward reward = rows[role.onlineReward - 1];
            role.Earn(new Cost(0, reward.bloodGem, reward.gold));
            GiveExp(role, reward.exp);
            role.onlineReward++;
            role.onlineReady = DateTime.UtcNow.AddSeconds(Activities.onlineSeconds);
            SendPurses(role);
            Send(new ScGetOnlineReward(0, reward.gold, reward.bloodGem, reward.exp));
            SendOnlineReward(role);
            return true;
        }

        void SendNotices(IEnumerable<int> ids)
        {
            foreach (var notice in Activities.notices)
                if (ids != null && ids.Contains(notice.noticeid)) Send(notice);
        }

        /// <summary>The gacha pools (GemGacha types) of each draw, and the Price rows of one and of ten draws.</summary>
        static readonly Dictionary<GachaType, (int[] pools, int price1, int price10, int refusal)> draws = new Dictionary<GachaType, (int[], int, int, int)>
        {
            { GachaType.Low, (new[] { 1 }, 14, 16, ScGachaFailRes.ERR_NO_HONOR) },
            { GachaType.Mid, (new[] { 2, 3 }, 15, 17, ScGachaFailRes.ERR_NO_GEM) },
            { GachaType.High, (new[] { 2, 3 }, 18, 19, ScGachaFailRes.ERR_NO_GEM) },
        };

        /// <summary>
        /// A draw: times 0 the free gem draw or one of the day's free honor draws (once its wait
        /// passed), else 1 or 10 for their price.
        /// Each prize is a random row of the draw's pools open at the role's rank: its item lands in
        /// the package (as many as the rounds it shows), its exp on the role; a top prize is told to
        /// everyone. The prize dialog tells the prizes, so the package is synced whole.
        /// </summary>
        bool Draw(Role role, GachaType type, int times)
        {
            var draw = draws[type];
            List<GemGacha> pool = Catalog.Rows<GemGacha>(typeof(GemGachaMgr))
                .Where(g => draw.pools.Contains(g.type) && g.unlockLevel <= role.pro.rank).ToList();
            Price price = Catalog.Price(times == 10 ? draw.price10 : draw.price1);
            bool free = times == 0 && type != GachaType.High, honor = type == GachaType.Low;
            if (pool.Count == 0 || (!free && (price == null || (times != 1 && times != 10))))
            {
                Send(new ErrorType());
                return false;
            }
            if (free)
            {
                if (DateTime.UtcNow < (honor ? role.freeHonor : role.freeGacha) || (honor && role.freeHonors < 1))
                {
                    Send(new ScGachaFailRes(ScGachaFailRes.ERR_CD));
                    return false;
                }
                if (honor)
                {
                    role.freeHonors--;
                    role.freeHonor = DateTime.UtcNow.AddSeconds(Activities.freeHonorSeconds);
                    SendFreeHonor(role);
                }
                else
                {
                    role.freeGacha = DateTime.UtcNow.AddSeconds(Activities.freeGachaSeconds);
                    Send(new ScFreeGemGachaTime(Activities.freeGachaSeconds));
                }
                times = 1;
            }
            else if (!Spend(role, Cost.Of(price, 1), new ScGachaFailRes(draw.refusal)))
                return false;
            var random = new Random();
            var prizes = new List<int>();
            int exp = 0;
            for (int i = 0; i < times; i++)
            {
                GemGacha prize = pool[random.Next(pool.Count)];
                prizes.Add(prize.ID);
                role.gachas.Add(prize.ID);
                Item item = prize.itemId > 0 ? Catalog.Item(prize.itemId) : null;
                if (item != null) role.Add(item, prize.ammoVal > 0 && prize.footer != 0 ? prize.ammoVal : 1);
                exp += prize.exp;
                if (prize.chanceType > 0) server.Broadcast(new ScGachaBrd(prize.ID, role.pro.name));
            }
            GiveExp(role, exp);
            Send(new com.syvanex.item.ScPackageSync(com.syvanex.item.ScPackageSync.SYNC_ALL, new LinkedList<com.syvanex.item.Item>(role.package.Values)));
            Send(new ScGachaResult(prizes, new List<int>()));
            server.Log(type + " draw x" + times + " for " + role.pro.name + ": " + string.Join(",", prizes));
            return true;
        }

        /// <summary>Today's top prize of the big pool: one of the daily top rows (chanceType 1), turning with the day.</summary>
        int TopDailyGacha()
        {
            List<GemGacha> tops = Catalog.Rows<GemGacha>(typeof(GemGachaMgr)).Where(g => g.chanceType == 1).ToList();
            return tops.Count == 0 ? 0 : tops[DateTime.Today.DayOfYear % tops.Count].ID;
        }

        /// <summary>
        /// A spin of a roulette wheel (CsGemLottery's multiple, the wheel's RoulettePlate.Type less
        /// one) for the gems of its LotteryPrice row: a random GemLottery row, its item into the
        /// package, or the wheel's cash pool for a row without one; a prize marked for broadcast is
        /// told to everyone.
        /// </summary>
        bool Spin(Role role, int wheel)
        {
            LotteryPrice price = Catalog.Rows<LotteryPrice>(typeof(LotteryPriceMgr)).FirstOrDefault(r => r.id == wheel + 1);
            List<GemLottery> prizes = Catalog.Rows<GemLottery>(typeof(GemLotteryMgr)).ToList();
            if (price == null || prizes.Count == 0)
            {
                Send(new ErrorType());
                return false;
            }
            if (!Spend(role, new Cost(price.gem, 0, 0), new ErrorType()))
                return false;
            GemLottery prize = prizes[new Random().Next(prizes.Count)];
            Item item = prize.itemNum > 0 ? Catalog.Item(prize.item) : null;
            int won = server.SpinPool(wheel, price.gem, prize.itemNum == 0);
            if (item != null) GiveItem(role, item, prize.itemNum);
            if (won > 0)
            {
                role.Earn(new Cost(won, 0, 0));
                SendPurses(role);
            }
            role.lotteries.Add(prize.id);
            Send(new ScGemLottery(new LotteryInfo(prize.id, won)));
            if (prize.broadcast != 0) server.TellLotteryWin(wheel, new LotteryHistoryInfo(prize.id, won, role.pro.name));
            server.Log("roulette " + wheel + " for " + role.pro.name + ": " + prize.id);
            return true;
        }

        /// <summary>Tickets traded for a row of the exchange list: its item, honor, gold or exp.</summary>
        bool Exchange(Role role, int exchangeId)
        {
            LotteryExchange row = Catalog.Rows<LotteryExchange>(typeof(LotteryExchangeMgr)).FirstOrDefault(r => r.id == exchangeId);
            if (row == null || role.tickets < row.coupon)
            {
                Send(new ErrorType());
                return false;
            }
            role.tickets -= row.coupon;
            Item item = row.itemNum > 0 ? Catalog.Item(row.item) : null;
            if (item != null) GiveItem(role, item, row.itemNum);
            role.Earn(new Cost(0, row.honor, row.gold));
            GiveExp(role, row.exp);
            SendPurses(role);
            Send(new ScExchangeTicketSync(role.tickets));
            Send(new ScExchange(exchangeId));
            server.Broadcast(new ScExchangeBrd(role.pro.name, exchangeId));
            return true;
        }

        /// <summary>
        /// A gift pack of the activity form, bought once from its VIP level for its price: its items,
        /// and its rounds of ammo, into the package; everyone is told.
        /// </summary>
        bool BuyGift(Role role, int giftId)
        {
            Gift gift = Catalog.Rows<Gift>(typeof(GiftMgr)).FirstOrDefault(g => g.giftLevel == giftId);
            if (gift == null || role.gifts.Contains(giftId) || role.pro.vipstatus < gift.vip)
            {
                Send(new ErrorType());
                return false;
            }
            if (!Spend(role, Cost.Of(gift.gem, gift.bloodGem, gift.gold, 1), new ErrorType()))
                return false;
            role.gifts.Add(giftId);
            foreach (int id in gift.item ?? new List<int>())
            {
                Item item = Catalog.Item(id);
                if (item != null) GiveItem(role, item, 1);
            }
            for (int i = 0; gift.ammo != null && gift.ammoNum != null && i < gift.ammo.Count && i < gift.ammoNum.Count; i++)
            {
                Item ammo = Catalog.Item(gift.ammo[i]);
                if (ammo != null) GiveItem(role, ammo, gift.ammoNum[i]);
            }
            Send(new ScBuyGift(giftId));
            server.Broadcast(new ScBuyGiftBrd(role.pro.name, giftId));
            return true;
        }

        /// <summary>A grab of a red packet: its tickets the first time, nothing once it was taken or ran out.</summary>
        bool GrabRedPacket(Role role, int id)
        {
            int got = server.TakeRedPacket(id);
            role.tickets += got;
            Send(new ScGetHongbao(id, got));
            if (got > 0) Send(new ScExchangeTicketSync(role.tickets));
            server.Log("red packet " + id + ": " + got + " tickets for " + role.pro.name);
            return got > 0;
        }
    }
}
