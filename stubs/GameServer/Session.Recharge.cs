// Plain stand-in of the game's servers: recharges through the payment platform (Billing) and the VIP
// level they bring, the honor exchange and the month and week cards.
using System;
using System.Collections.Generic;
using System.Linq;
using com.syvanex.data;
using com.syvanex.shop;
using com.syvanex.user;

namespace GameServer
{
    /// <summary>
    /// A recharge is an order opened with the payment platform: the role is credited (gems, the
    /// cash that sets its VIP level) only when the platform reports it paid, and told
    /// ScAddCashRes ERR_WRONGRMB when it reports it unpaid; a card the client's card table sells
    /// for money (the month card) is ordered the same way. Gems buy honor and the other cards at the
    /// prices of RechargeManager's honor offers and the card table.
    /// </summary>
    public partial class Session
    {
        const int MonthCard = 1;

        /// <summary>
        /// The recharge offers, the server's own list (the client has no table of them and shows what
        /// ScCashListUpdate brings): id, gems, bonus gems, price in cents, mark (1 hot, 2 gift) and
        /// whether its first recharge doubles the gems.
        /// </summary>
        static readonly CashItem[] cashItems =
        {
            new CashItem(1, 60, 0, 600, 0, 1),
            new CashItem(2, 300, 30, 3000, 0, 1),
            new CashItem(3, 680, 80, 6800, 1, 1),
            new CashItem(4, 1280, 200, 12800, 0, 1),
            new CashItem(5, 3280, 600, 32800, 2, 0),
            new CashItem(6, 6480, 1600, 64800, 0, 0),
        };

        /// <summary>
        /// What a running card gives each day, the server's terms (the client's Card rows hold its
        /// price, items and bonuses): gems and honor.
        /// </summary>
        static readonly Dictionary<int, Cost> cardDailyPrizes = new Dictionary<int, Cost>
        {
            { MonthCard, new Cost(20, 200, 0) },
            { 3, new Cost(10, 100, 0) },
        };

        /// <summary>Handles the request when it is a recharge, an honor exchange or a card; false for any other.</summary>
        bool HandleRecharge(Role role, xio.Protocol p)
        {
            switch (p)
            {
                case CsAddCashReq req: Order(role, req.cashitemid); return true;
                case CsRechargeHonor req: ExchangeHonor(role, req.rechargeid); return true;
                case CsBuyCard req: BuyCard(role, req.cardid); return true;
            }
            return false;
        }

        /// <summary>The offers, the VIP level and the cards, as a login gets them; then today's card prizes.</summary>
        void SendRecharge()
        {
            Role role = account.role;
            lock (role)
            {
                foreach (CashItem item in cashItems)
                    Send(new ScCashListUpdate(item));
                SendCashState(role);
                foreach (var card in role.cardEnds)
                    SendCard(card.Key, card.Value);
                GiveCardPrizes(role);
            }
        }

        void SendCashState(Role role)
        {
            Send(new ScFirstAddCashSync(role.recharged ? 1 : 0, role.doublesUsed.ToList()));
            Send(new ScGemCashSync(role.cashGems));
            Send(new ScVipCashSync(role.pro.vipstatus, role.cashAll));
        }

        /// <summary>Orders the gem offer through the payment platform (below).</summary>
        void Order(Role role, int cashItemId)
        {
            CashItem item = cashItems.FirstOrDefault(c => c.itemid == cashItemId);
            if (item == null)
            {
                Send(new ScAddCashRes(ScAddCashRes.ERR_NOCASHITEM, cashItemId, ""));
                return;
            }
            Order(role, item.itemid, item.needrmb, item.gold + " gems", paid => Credit(role, item, paid));
        }

        /// <summary>
        /// Opens an order of this price (in cents) with the payment platform and gives the client its
        /// id (with the offer's or card's id), so that the platform's payment can be asked for. Once
        /// the platform settles it: paid in full, credit gets what was paid and the client is told
        /// the order went through; else the client is told the payment did not match.
        /// </summary>
        void Order(Role role, int itemId, int price, string what, Action<int> credit)
        {
            long order = server.billing.Open(price, (id, paid) =>
            {
                lock (role)
                {
                    server.Log("order " + id + (paid < price ? ": unpaid" : ": paid"));
                    if (paid < price)
                    {
                        Send(new ScAddCashRes(ScAddCashRes.ERR_WRONGRMB, itemId, id.ToString()));
                        return;
                    }
                    credit(paid);
                    Send(new ScAddCashRes(ScAddCashRes.SUCCESS, itemId, id.ToString()));
                }
            });
            Send(new ScAddCashOrderInfo(itemId, order));
            server.Log("order " + order + ": " + what + " for " + role.pro.name);
        }

        /// <summary>
        /// A paid recharge: the role gets the offer's gems (doubled on the offer's first recharge)
        /// and its cash counts toward the VIP levels of the client's VIP table.
        /// </summary>
        void Credit(Role role, CashItem item, int paid)
        {
            bool doubled = item.firstdouble != 0 && role.doublesUsed.Add(item.itemid);
            int gems = item.gold * (doubled ? 2 : 1) + item.giftgold;
            role.gold += gems;
            role.cashGems += gems;
            role.cashAll += paid / 100;
            role.recharged = true;
            int level = Catalog.Rows<VIP>(typeof(VIPMgr)).Where(v => v.recharge <= role.cashAll).Select(v => v.vipLevel).DefaultIfEmpty(0).Max();
            if (level != role.pro.vipstatus)
            {
                role.pro.vipstatus = level;
                Send(new ScUserInfo(role.id, role.pro));
            }
            SendPurses(role);
            SendCashState(role);
        }

        /// <summary>Gems for honor at the rate of RechargeManager's offer (numbered from 1).</summary>
        void ExchangeHonor(Role role, int offer)
        {
            RechargeInfo[] offers = RechargeManager.rechargeHonor;
            Cost cost = offer >= 1 && offer <= offers.Length ? new Cost(offers[offer - 1].payValue, 0, 0) : default(Cost);
            if (cost.gem == 0 || !role.CanPay(cost))
            {
                Send(new ErrorType());
                return;
            }
            int honor = offers[offer - 1].destValue;
            role.Pay(cost);
            role.diamond += honor;
            SendPurses(role);
            Send(new ScRechargeHonor(offer, cost.gem, honor));
        }

        /// <summary>
        /// A card of the client's CardMgr: one with a gem price for its gems (the renewal price while
        /// it runs), else through an order of its price with the payment platform.
        /// </summary>
        void BuyCard(Role role, int cardId)
        {
            Card card = Catalog.Rows<Card>(typeof(CardMgr)).FirstOrDefault(c => c.id == cardId);
            if (card == null || card.priceGem <= 0 && card.price <= 0)
            {
                Send(new ErrorType());
                return;
            }
            if (card.priceGem <= 0)
            {
                Order(role, cardId, card.price, card.name, paid => GiveCard(role, card));
                return;
            }
            int end;
            role.cardEnds.TryGetValue(cardId, out end);
            int price = end > Role.UnixNow() && card.renewGem > 0 ? card.renewGem : card.priceGem;
            if (Spend(role, new Cost(price, 0, 0), new ErrorType()))
                GiveCard(role, card);
        }

        /// <summary>
        /// A card bought runs its days longer, its items land in the package, and today's prize is
        /// given; the month card makes the role a member.
        /// </summary>
        void GiveCard(Role role, Card card)
        {
            int cardId = card.id, now = Role.UnixNow(), end;
            role.cardEnds.TryGetValue(cardId, out end);
            end = Math.Max(end, now) + ActivityManager.GetCardDays(cardId) * 86400;
            role.cardEnds[cardId] = end;
            foreach (int itemId in card.item ?? new int[0])
            {
                Item row = Catalog.Item(itemId);
                if (row != null) GiveItem(role, row, 1);
            }
            if (cardId == MonthCard && role.pro.monthcard == 0)
            {
                role.pro.monthcard = 1;
                Send(new ScUserInfo(role.id, role.pro));
            }
            SendCard(cardId, end);
            Send(new ScBuyCard(cardId));
            GiveCardPrizes(role);
            server.Log("card " + card.name + " for " + role.pro.name);
        }

        void SendCard(int cardId, int end)
        {
            if (cardId == MonthCard)
                Send(new ScVipCardSync(end));
            else
                Send(new ScWeekCardSync(cardId, end));
        }

        /// <summary>Each running card whose prize was not taken today gives it now, all in one reward.</summary>
        void GiveCardPrizes(Role role)
        {
            int now = Role.UnixNow(), today = now / 86400, gem = 0, honor = 0, taken;
            foreach (var card in role.cardEnds)
            {
                Cost prize;
                if (card.Value <= now || !cardDailyPrizes.TryGetValue(card.Key, out prize)
                    || (role.cardPrizeDays.TryGetValue(card.Key, out taken) && taken == today))
                    continue;
                role.cardPrizeDays[card.Key] = today;
                gem += prize.gem;
                honor += prize.honor;
            }
            if (gem == 0 && honor == 0)
                return;
            role.Earn(new Cost(gem, honor, 0));
            SendPurses(role);
            Send(new ScVipLoginReward(gem, honor, 0));
        }

        /// <summary>The role's gems become this, and the client gets its purses synced.</summary>
        internal void SetGems(int gems)
        {
            Role role = account.role;
            lock (role)
            {
                role.gold = gems;
                SendPurses(role);
            }
        }
    }
}
