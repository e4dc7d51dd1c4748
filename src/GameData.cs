/*
 * Loads the game's configuration tables once into a lazily created singleton and answers lookups
 * against the dictionaries and lists built from them. The private constructor reads each table
 * through Config.getCfgData in a fixed order. It builds id-keyed maps plus derived indexes: shop
 * rows by equipment group and by type, item-to-card, item-to-lottery, item-to-exchange and
 * item-to-shop maps, and activity boards by platform and by group. Callers reach the data through
 * the instance property, which builds everything on first access. Static helpers turn currency
 * amounts, items, roles and gifts into sprite names and label text for UI widgets.
 */
using System.Collections.Generic;
using System.Text;
using System;
using com.syvanex.data;
using System.Globalization;

public partial class GameData
{
    //装备分组
    public const int EQUIP_GROUP_WEAPON = 1;
    public const int EQUIP_GROUP_ARMOR = 2;
    public const int EQUIP_GROUP_GRENADE = 3;
    public const int EQUIP_GROUP_AMMO = 4;
    /// <summary>
    /// EQUIP_GROUP_HOT (8) is also written as the literal 8 in getGroupItems, which answers it with
    /// hotItems. GetShopGroup returns it both for hot rows and when an item's subtype has no group
    /// row.
    /// </summary>
    public const int EQUIP_GROUP_HOT = 8;
    public const int EQUIP_GROUP_ROLE = 5;
    public const int EQUIP_GROUP_GIFT = 9;
    
    //装备类型筛选
    public const int TYPE_FILTER_ALL = 0;
    
    /// <summary>
    /// TYPE_CURRENCY_HONOR is also passed as a TextPool concept id in SetIconConceptPrice, Currency
    /// and CurrencyRenew, beside the literal concept ids 1 and 3 used in the gold and gem branches
    /// there.
    /// </summary>
    public const int TYPE_CURRENCY_GEM = 1;
    public const int TYPE_CURRENCY_HONOR = 2;
    public const int TYPE_CURRENCY_GOLD = 3;

    public const int TYPE_GUN_PISTOL = 11;
    public const int TYPE_GUN_SHOTGUN = 12;
    public const int TYPE_GUN_SUBMACHINE = 13;
    /// <summary>
    /// These three gun type values also serve as price-table ids. GachaPriceCommon,
    /// GachaPriceAdvance and GachaPriceCommon10 fall back to getPrice(14), getPrice(15) and
    /// getPrice(16), and the other gacha prices continue with the literals 17 to 19.
    /// </summary>
    public const int TYPE_GUN_RIFLE = 14;
    public const int TYPE_GUN_MACHINE = 15;
    public const int TYPE_GUN_SNIPE = 16;
    public const int TYPE_GUN_ROCKET = 40;
    public const int TYPE_GRENADE_GRENADE = 41;
    public const int TYPE_GRENADE_FLASH = 42;
    public const int TYPE_GRENADE_SMOKE = 43;

    public const int TYPE_ARMOR_HEAD = 35;
    public const int TYPE_ARMOR_BODY = 36;
    public const int TYPE_ARMOR_FOOT = 37;
    public const int TYPE_ARMOR_EXTRA = 38;

    public const int TYPE_GOODS_AMMO = 23;
    public const int TYPE_GOODS_SUBJOIN = 24;
    public const int TYPE_GOODS_EXTRA = 99;

    //改名字卡
    public const int ITEM_RENAME_ID = 1001;
    //天卡get
    public const int PRIZE_ONE_MONTH = 30;
    /// <summary>
    /// DailyRewards takes a block of PRIZE_ONE_MONTH login rewards starting at dailyType × 30. A
    /// value of 0 yields entries 0–29 and a value of 1 yields entries 30–59.
    /// </summary>
    public static int dailyType = 0; //0月，1天

    /// <summary>
    /// The constructor sets this to the ID of the last gacha row with chanceType 2, because later
    /// matching rows overwrite earlier ones. It stays 0 when no row has that chance type.
    /// </summary>
    public static int TopMonthGachaId { get; private set;}
    /// <summary>
    /// Holds the ID of the first gacha row with chanceType 1, since the constructor assigns it only
    /// while it is still 0. Because the setter is public, a nonzero value set before the first load
    /// also stops that assignment.
    /// </summary>
    public static int TopDailyGachaId { get; set;}
    
    /// <summary>
    /// Stays null until the first read of instance or the first call to InitInstance, which creates
    /// it once.
    /// </summary>
    static GameData mInstance;

    //武器
    public readonly Dictionary<int, Gun> gunData = new Dictionary<int, Gun>();
    //枪械准星皮肤数据
    private readonly Dictionary<int, WeaponSightOffset> sightOffsets = new Dictionary<int, WeaponSightOffset>();
    //弹头
    private readonly Dictionary<int, Ammo> ammoData = new Dictionary<int, Ammo>();
    //弹头包
    private readonly Dictionary<int, Ammobag> ammobags = new Dictionary<int, Ammobag>();
    //防具
    private readonly Dictionary<int, Armor> armorData = new Dictionary<int, Armor>();
    //近战
    private readonly Dictionary<int, Melee> meleeData = new Dictionary<int, Melee>();
    //空投
    private readonly Dictionary<int, SAPI> sapiData = new Dictionary<int, SAPI>();
    //投掷物
    private readonly Dictionary<int, Grenade> grenadeData = new Dictionary<int, Grenade>();
    //商店（不含兑换）组装
    private readonly Dictionary<int, LinkedList<Shop>> groupItems = new Dictionary<int, LinkedList<Shop>>();
    //商店（不含兑换）分类
    private readonly Dictionary<int, LinkedList<Shop>> typeItems = new Dictionary<int, LinkedList<Shop>>();
    //热销
    private readonly LinkedList<Shop> hotItems = new LinkedList<Shop>();
    //商城（含兑换）
    public readonly Dictionary<int, Shop> shopItems = new Dictionary<int, Shop>();
    //item表，组装
    private readonly Dictionary<int, EquipGroup> groupMap = new Dictionary<int, EquipGroup>();
    //item
    public readonly Dictionary<int, Item> itemMap = new Dictionary<int, Item>();
    //价格
    private readonly Dictionary<int, Price> priceMap = new Dictionary<int, Price>();
    //准星皮肤数据
    private readonly Dictionary<int, Sight> sightData = new Dictionary<int, Sight>();
    //发射器
    private readonly Dictionary<int, Launcher> launchers = new Dictionary<int, Launcher>();
    //系数
    private readonly Dictionary<int, DamageCoefficient> coefficients = new Dictionary<int, DamageCoefficient>();
    //老虎机
    private readonly Dictionary<int, SlotMachine> slotMachines = new Dictionary<int, SlotMachine>();
    //vip
    private readonly Dictionary<int, VIP> vips = new Dictionary<int, VIP>();
    /// <summary>
    /// Filled with Add, so a duplicate gift id throws and ends the load through the constructor's
    /// catch. Each row also goes, in table order, into the public VipGifts list.
    /// </summary>
    private readonly Dictionary<int, VIPGift> vipGifts = new Dictionary<int, VIPGift>();
    //研究
    private readonly Dictionary<int, ResearchTalent> researchTalents = new Dictionary<int, ResearchTalent>();
    //改造
    private readonly Dictionary<int, RefitEntry> refitEntries = new Dictionary<int, RefitEntry>();
    //天赋
    private readonly Dictionary<int, Talent> talents = new Dictionary<int, Talent>();
    
    /// <summary>
    /// Maps a talent's unlockPoints value to the ids of every talent sharing that value, in table
    /// order.
    /// </summary>
    private readonly Dictionary<int, List<int>> unlockTalents = new Dictionary<int, List<int>>();
    /// <summary>
    /// Maps a talent type to a name. When several talents share a type, the last one read wins.
    /// GetTalentName falls back to TextPool concept 30 for a missing type.
    /// </summary>
    private readonly Dictionary<int, string> talentNames = new Dictionary<int, string>();
    
    //抽奖
    private readonly Dictionary<int, GemLottery> gemLotteries = new Dictionary<int, GemLottery>();
    /// <summary>
    /// GetLotteryPrice answers unknown ids with the row keyed 1, so that row has to exist.
    /// </summary>
    private readonly Dictionary<int, LotteryPrice> lotteryPrices = new Dictionary<int, LotteryPrice>();
    /// <summary>
    /// Rows with itemNum above 0 are also indexed by their item in item2exchange.
    /// </summary>
    private readonly Dictionary<int, LotteryExchange> lotteryExchanges = new Dictionary<int, LotteryExchange>();

    /// <summary>
    /// Raised once at the very end of the constructor, and only if no table threw while loading.
    /// Handlers subscribed after the first access to instance are never called, because the
    /// constructor does not run again.
    /// </summary>
    public static event System.Action onConfigLoaded;
    //新手礼包
    private readonly Dictionary<int, Gift> gifts = new Dictionary<int, Gift>();
    
    /// <summary>
    /// Keyed by card id. Every item id listed in a card also points back to that card through
    /// item2card.
    /// </summary>
    private readonly Dictionary<int, Card> cards = new Dictionary<int, Card>();
    /// <summary>
    /// 排序用，数据没有任何变化
    /// </summary>
    private readonly Dictionary<int, LinkedList<Gift>> sortGifts = new Dictionary<int, LinkedList<Gift>>();
    //活动表
    private readonly Dictionary<int, ActivityBoard> boards = new Dictionary<int, ActivityBoard>();
    /// <summary>
    /// Maps each platform name, split from a board's comma-separated platform field, to the ids of
    /// boards listed for it. A board whose trimmed platform text is two characters or shorter gets
    /// no entry here.
    /// </summary>
    private readonly Dictionary<string, List<int>> platboards = new Dictionary<string, List<int>>();
    /// <summary>
    /// Maps a board group to the ids of every loaded board in it, in table order. Boards uses it to
    /// pick at most one board per group.
    /// </summary>
    private readonly Dictionary<int, List<int>> groupboards = new Dictionary<int, List<int>>();
    //活跃度、活跃度奖励
    private readonly Dictionary<int, Liveness> livenesses = new Dictionary<int, Liveness>();
    /// <summary>
    /// Keyed by liveLevel rather than by row id, so GetLiveReward takes a level.
    /// </summary>
    private readonly Dictionary<int, LiveReward> liveRewards = new Dictionary<int, LiveReward>();
    
    /// <summary>
    /// GetEquipGroupGem answers a missing id with int.MaxValue instead of 0.
    /// </summary>
    private readonly Dictionary<int, EquipSetPrice> equipSetPrices = new Dictionary<int, EquipSetPrice>();
    //密令解锁
    private readonly Dictionary<string, RankUnlock> rankUnlocks = new Dictionary<string, RankUnlock>();
    //礼品七
    private readonly Dictionary<int, PresentItem> presentItems = new Dictionary<int, PresentItem>();
    //需求
    private readonly Dictionary<int, Subjoin> subjoins = new Dictionary<int, Subjoin>();
    //日任务奖励
    private readonly Dictionary<int, DailyTask> dailyTasks = new Dictionary<int, DailyTask>();
    //gacha抽奖
    private readonly Dictionary<int, GemGacha> gemGachas = new Dictionary<int, GemGacha>();
    /// <summary>
    /// Gacha rows grouped by type, in table order. GetTypeGachas returns a new empty list for a
    /// type with no rows.
    /// </summary>
    private readonly Dictionary<int, LinkedList<GemGacha>> typeGemGachas = new Dictionary<int, LinkedList<GemGacha>>();
    //gacha服务器概率
    private readonly Dictionary<int, GachaRP> gachaRPs = new Dictionary<int, GachaRP>();

    /// <summary>
    /// Holds the distinct non-empty actorPart strings from the Subjoin table, in the order they
    /// first appear.
    /// </summary>
    public readonly LinkedList<string> ActorParts = new LinkedList<string>();
    /// <summary>
    /// The daily task rows in table order. The same rows are also keyed by id in dailyTasks.
    /// </summary>
    public readonly LinkedList<DailyTask> DailyTasks = new LinkedList<DailyTask>();
    
    /// <summary>
    /// Keyed by partsId, not by fusion id, so GetFusion expects a piece id. If two rows share a
    /// partsId, the later row replaces the earlier one.
    /// </summary>
    public readonly Dictionary<int, Fusion> fusions = new Dictionary<int, Fusion>();
    
    //各身体部位属性
    private readonly Dictionary<int, BioProperty> bioProperties = new Dictionary<int, BioProperty>();
    //身体技能
    private readonly Dictionary<int, BioSkill> bioSkills = new Dictionary<int, BioSkill>();

    /// <summary>
    /// GetExpansion scans this list from index 1 onward, so its first row is never returned.
    /// </summary>
    private List<ClanExpansion> clanExpansions = new List<ClanExpansion>();
    /// <summary>
    /// GetClanRank indexes this list by level − 1, clamped into range.
    /// </summary>
    public List<ClanRank> clanRanks = new List<ClanRank>();
    /// <summary>
    /// When this is null, DailyRewards returns null.
    /// </summary>
    public List<LoginReward> loginReward;
    //战队礼包
    public readonly LinkedList<VIPGift> VipGifts = new LinkedList<VIPGift>();

    //tip.json 战斗界面右方提示
    private readonly List<Tip> tips = new List<Tip>();
    /// <summary>
    /// GetNotice picks one entry at random.
    /// </summary>
    private readonly List<Notice> notices = new List<Notice>();
    
    /// <summary>
    /// One entry per item id listed in any card. An item appearing in two cards makes Add throw.
    /// </summary>
    private readonly Dictionary<int, Card> item2card = new Dictionary<int, Card>();
    private readonly Dictionary<int, GemLottery> item2lottery = new Dictionary<int, GemLottery>();
    private readonly Dictionary<int, LotteryExchange> item2exchange = new Dictionary<int, LotteryExchange>();
    /// <summary>
    /// Only shop rows whose item has maxTime above 0 are stored here. If several rows exist for one
    /// item, the last one read wins.
    /// </summary>
    private readonly Dictionary<int, Shop> item2shop = new Dictionary<int, Shop>();
    /// <summary>
    /// Holds one shop row per item id, chosen among duplicates by Compare.
    /// </summary>
    private readonly Dictionary<int, Shop> itemshops = new Dictionary<int, Shop>();

    /// <summary>
    /// GetRadName combines a random entry of namePre with a random entry of namePost.
    /// </summary>
    private readonly List<string> namePre = new List<string>();
    private readonly List<string> namePost = new List<string>();

    /// <summary>
    /// The constructor replaces the empty list created here with the list held by the config
    /// manager.
    /// </summary>
    public readonly List<LocLocalNotifi> notifications = new List<LocLocalNotifi>();
    public readonly List<OnlineReward> onlineRewards = new List<OnlineReward>();

    /// <summary>
    /// Runs once, from InitInstance. The order of the passes matters: the equip groups and items
    /// must be loaded before the shop pass, which looks both up. Any exception stops loading at
    /// that point and is logged, and every later table stays empty. The partly filled object is
    /// still stored as the singleton, and onConfigLoaded is not raised.
    /// </summary>
    private GameData()
    {
        try
        {
            // Loads the concept text first, so that TextPool lookups used by the helpers below
            // have their data.
            TextPool.Load(Config.getCfgData<ConceptMgr>());

            // These assignments replace the initializer lists with the managers' own list objects,
            // so no copy is made here.
            onlineRewards = Config.getCfgData<OnlineRewardMgr>().OnlineReward;
            notifications = Config.getCfgData<LocalNotifiMgr>().locLocalNotifi;
            var preNames = Config.getCfgData<PlayerName1Mgr>().PlayerName1;
            foreach (PlayerName1 pre in preNames)
            {
                // Each prefix goes through ToString; the suffix names are added as they are.
                namePre.Add(pre.name.ToString());
            }
            var postNames = Config.getCfgData<PlayerName2Mgr>().PlayerName2;
            foreach (PlayerName2 post in postNames)
            {
                namePost.Add(post.name);
            }
            tips = Config.getCfgData<TipsMgr>().Tips;
            notices = Config.getCfgData<NoticeMgr>().Notice;

            var mgrGroup = Config.getCfgData<EquipGroupMgr>();
            // Equip groups are keyed by id. The shop pass below looks an item's subType up against
            // these ids and uses the row's group field as the coarser shop tab.
            foreach (EquipGroup group in mgrGroup.EquipGroup)
            {
                groupMap[group.id] = group;
            }

            var mgrShop = Config.getCfgData<ShopMgr>();
            var mgrItem = Config.getCfgData<ItemMgr>();
            foreach (Item item in mgrItem.Item)
            {
                itemMap[item.id] = item;
                // An item with both maxTime and durability above 0 is only logged as an error; it
                // stays indexed like any other item.
                if (item.maxTime > 0 && item.durability > 0)
                {
                    UnityEngine.Debug.LogError(string.Format("{0}({1}) is conflicted (maxTime > 0 && durability > 0).", item.name, item.id));
                }
            }
            // These remember the rename-card shop row and the group list it was added to, so that
            // the row can be moved to the front once every row is in place.
            Shop quickItem = null;
            LinkedList<Shop> quickList = null;
            foreach (Shop itemc in mgrShop.Shop)
            {
                // Rows with visible below 1 are skipped entirely. They reach none of the lists or
                // indexes built in this loop.
                if (itemc.visible < 1)
                {
                    continue;
                }
                
                Item item;
                // A shop row whose item id is missing from the item table is only logged. It still
                // goes into shopItems and itemshops below, but it misses the hot, group and type
                // lists and item2shop.
                if (!itemMap.TryGetValue(itemc.itemId, out item))
                {
                    UnityEngine.Debug.Log("the item list[item.json] doesnot contains the item itemId=" + itemc.itemId + " in shop");
                }

                if (item != null)
                {
                    // Hot rows are added before the group lookup, so a hot row appears in hotItems
                    // even when its item's subtype has no group.
                    if (itemc.hot)
                    {
                        hotItems.AddLast(itemc);
                    }

                    EquipGroup group;
                    // Each row goes into one coarse list and one fine list. For example, an item
                    // with subType 14 matches group row 14; if that row's group is 1, the shop row
                    // is appended to groupItems[1] and to typeItems[14].
                    if (groupMap.TryGetValue(item.subType, out group))
                    {
                        int key = group.group;

                        LinkedList<Shop> list;
                        if (!groupItems.TryGetValue(key, out list))
                        {
                            list = new LinkedList<Shop>();
                            groupItems[key] = list;
                        }
                        list.AddLast(itemc);

                        LinkedList<Shop> tlist;
                        if (!typeItems.TryGetValue(group.id, out tlist))
                        {
                            tlist = new LinkedList<Shop>();
                            typeItems[group.id] = tlist;
                        }
                        tlist.AddLast(itemc);

                        //将名字条放在前面
                        if (item.id == ITEM_RENAME_ID)
                        {
                            quickItem = itemc;
                            quickList = list;
                        }
                    }
                    else
                    {
                        UnityEngine.Debug.Log("item subtype doesnot contains in the group item subType =" + item.subType);
                    }
                }

                // Keyed by shop row id, so a repeated id replaces the earlier row.
                shopItems[itemc.id] = itemc;
                if (itemc.itemId > 0)
                {
                    Shop saved;
                    // This keeps one row per item id. Compare prefers the older row if it has gem,
                    // then the newer row if it has gem, then the same test for bloodGem, and
                    // otherwise keeps the older row. For example, row A (gold only) then row B
                    // (gem 50): B is kept. A later row C (gem 30) then loses to B.
                    if (itemshops.TryGetValue(itemc.itemId, out saved))
                    {
                        saved = Compare(saved, itemc);
                    }
                    else
                    {
                        saved = itemc;
                    }
                    itemshops[itemc.itemId] = saved;

                    // Only timed items, meaning those with maxTime above 0, are recorded. This
                    // feeds GetItemShop and IsTimeItem.
                    if (item != null && item.maxTime > 0)
                    {
                        item2shop[itemc.itemId] = itemc;
                    }
                }
            }

            // This move is done after the loop so that the rename row ends up first in its group
            // list wherever it sat in the shop table. The typeItems list keeps table order.
            if (quickItem != null)
            {
                quickList.Remove(quickItem);
                quickList.AddFirst(quickItem);
            }
	
            // From here most tables are keyed by id. The ones filled with the indexer let a later
            // duplicate replace an earlier row. The ones filled with Add throw on a duplicate,
            // which ends the load through the catch below.
            var mgrGun = Config.getCfgData<GunMgr>();
            foreach (Gun gun in mgrGun.Gun)
            {
                gunData[gun.id] = gun;
            }

	        // Load the configuration of weapon's sight off-set.
	        var mgrOffset = Config.getCfgData<WeaponSightOffsetMgr>();
	        foreach (WeaponSightOffset data in mgrOffset.WeaponSightOffset) {
	            sightOffsets[data.id] = data;
	        }

            var mgrAmmo = Config.getCfgData<AmmoMgr>();
            foreach (Ammo ammo in mgrAmmo.Ammo)
            {
                ammoData[ammo.id] = ammo;
            }

            var mgrAmmobag = Config.getCfgData<AmmobagMgr>();
            foreach (Ammobag ammo in mgrAmmobag.Ammobag)
            {
                ammobags[ammo.id] = ammo;
            }

            var mgrArmor = Config.getCfgData<ArmorMgr>();
            foreach (Armor armor in mgrArmor.Armor)
            {
                armorData[armor.id] = armor;
            }

            var mgrMelee = Config.getCfgData<MeleeMgr>();
            foreach (Melee melee in mgrMelee.Melee)
            {
                meleeData[melee.id] = melee;
            }

            var mgrGrenade = Config.getCfgData<GrenadeMgr>();
            foreach (Grenade grenade in mgrGrenade.Grenade)
            {
                grenadeData[grenade.id] = grenade;
            }

            var mgrLauncher = Config.getCfgData<LauncherMgr>();
            foreach (Launcher launcher in mgrLauncher.Launcher)
            {
                launchers[launcher.id] = launcher;
            }

            var mgrCoefficient = Config.getCfgData<DamageCoefficientMgr>();
            foreach (DamageCoefficient coe in mgrCoefficient.DamageCoefficient)
            {
                // Keyed by hitPartId. GetCoefficient reads this map with the indexer and expects
                // hit parts 1 to 5 to be present.
                coefficients.Add(coe.hitPartId, coe);
            }

            var mgrSAPI = Config.getCfgData<SAPIMgr>();
            foreach (SAPI sapi in mgrSAPI.SAPI)
            {
                sapiData[sapi.id] = sapi;
            }

            var mgrPrice = Config.getCfgData<PriceMgr>();
            foreach (Price price in mgrPrice.Price)
            {
                priceMap[price.id] = price;
            }

            var mgrSight = Config.getCfgData<SightMgr>();
            foreach (Sight sight in mgrSight.Sight) {
                sightData.Add(sight.id, sight);
            }

            var mgrSlot = Config.getCfgData<SlotMachineMgr>();
            foreach (SlotMachine slot in mgrSlot.SlotMachine)
            {
                slotMachines.Add(slot.id, slot);
            }

            var mgrVip = Config.getCfgData<VIPMgr>();
            foreach (VIP vip in mgrVip.VIP)
            {
                // Keyed by vipLevel, which is what GetVip and GetVipIncome receive.
                vips.Add(vip.vipLevel, vip);
            }

            var mgrVipGift = Config.getCfgData<VIPGiftMgr>();
            foreach(VIPGift giftVip in mgrVipGift.VIPGift)
            {
                vipGifts.Add(giftVip.id, giftVip);
                VipGifts.AddLast(giftVip);
            }

            // sum up all the research points to upgrade talents
            ResearchPointMax = 0;
            var mgrResearch = Config.getCfgData<ResearchTalentMgr>();
            foreach (ResearchTalent reTalent in mgrResearch.ResearchTalent)
            {
                researchTalents.Add(reTalent.id, reTalent);
                // For example, research talents with maxLevel 5, 3 and 10 give a ResearchPointMax
                // of 18.
                ResearchPointMax += reTalent.maxLevel;
            }
            
            TalentPointMax = 0;
            var mgrTalent = Config.getCfgData<TalentMgr>();
            foreach (Talent talent in mgrTalent.Talent)
           {
                talents.Add(talent.id, talent);
                // Like ResearchPointMax, this is the sum of every talent's maxLevel.
                TalentPointMax += talent.maxLevel;
                
                List<int> unlocks;
                // Talents are grouped by their unlockPoints value. For example, two talents with
                // unlockPoints 0 both end up in unlockTalents[0], listed in table order.
                if (!unlockTalents.TryGetValue(talent.unlockPoints, out unlocks))
                {
                    unlocks = new List<int>();
                    unlockTalents.Add(talent.unlockPoints, unlocks);
                }
                talentNames[talent.type] = talent.name;
                unlocks.Add(talent.id);
            }
            var mgrRefitEntry = Config.getCfgData<RefitEntryMgr>();
            foreach (RefitEntry entry in mgrRefitEntry.RefitEntry) {
                refitEntries.Add(entry.id, entry);
            }
            var mgrLottery = Config.getCfgData<GemLotteryMgr>();
            foreach (GemLottery lottery in mgrLottery.GemLottery) {
                gemLotteries.Add(lottery.id, lottery);
                // Only lotteries with itemNum above 0 are indexed by item. The indexer lets a
                // later lottery for the same item replace an earlier one.
                if (lottery.itemNum > 0) {
                    item2lottery[lottery.item] = lottery;
                }
            }
            var mgrLotteryPrice = Config.getCfgData<LotteryPriceMgr>();
            foreach (LotteryPrice lotteryPrice in mgrLotteryPrice.LotteryPrice) {
                lotteryPrices.Add(lotteryPrice.id, lotteryPrice);
            }
            var mgrLotteryExchange = Config.getCfgData<LotteryExchangeMgr>();
            foreach (LotteryExchange er in mgrLotteryExchange.LotteryExchange) {
                lotteryExchanges.Add(er.id, er);
                if (er.itemNum > 0) {
                    // Unlike item2lottery, this uses Add, so two exchanges with the same item
                    // throw.
                    item2exchange.Add(er.item, er);
                }
            }

            var mgrGift = Config.getCfgData<GiftMgr>();
            foreach (Gift gift in mgrGift.Gift) {
                // Gifts are keyed by giftLevel, which is the id GetGift and SetGiftDetail look up.
                // They are also grouped by type in sortGifts, in table order.
                gifts.Add(gift.giftLevel, gift);
                LinkedList<Gift> gs;
                if (!sortGifts.TryGetValue(gift.type, out gs)) {
                    sortGifts[gift.type] = gs = new LinkedList<Gift>();
                }
                gs.AddLast(gift);
            }

            var mgrCard = Config.getCfgData<CardMgr>();
            foreach (Card card in mgrCard.Card) {
                cards.Add(card.id, card);
                // Every item id in the card's item list points to this card.
                foreach (int itemid in card.item) {
                    item2card.Add(itemid, card);
                }
            }

            var mgrLiveness = Config.getCfgData<LivenessMgr>();
            foreach (Liveness liveness in mgrLiveness.Liveness) {
                // Keyed by type rather than id, so GetLiveness takes a type.
                livenesses.Add(liveness.type, liveness);
            }
            var mgrLiveReward = Config.getCfgData<LiveRewardMgr>();
            foreach (LiveReward reward in mgrLiveReward.LiveReward) {
                liveRewards.Add(reward.liveLevel, reward);
            }

            var mgrEsPrice = Config.getCfgData<EquipSetPriceMgr>();
            foreach (EquipSetPrice esPrice in mgrEsPrice.EquipSetPrice)
            {
                equipSetPrices.Add(esPrice.id, esPrice);
            }

            var rankUnlock = Config.getCfgData<RankUnlockMgr>();
            foreach (RankUnlock unlock in rankUnlock.RankUnlock) {
                // Keyed by name. Unlock(level) scans these values for an exact level match.
                rankUnlocks.Add(unlock.name, unlock);
            }

            var boardMgr = Config.getCfgData<ActivityBoardMgr>();
            foreach (ActivityBoard board in boardMgr.ActivityBoard) {
                // When GlobalConfigs.isInReview is set, boards with id 2 or 6 are left out of all
                // three board maps, so Boards and GetActivityBoard cannot return them.
                if ((board.id == 2 || board.id == 6) && GlobalConfigs.isInReview)
                {
                    continue;
                }
                boards.Add(board.id, board);
                var pf = board.platform.Trim();
                // Platform text of three or more characters is split on commas. Each resulting
                // name gets this board id in platboards.
                if (pf.Length > 2)
                {
                    var platforms = pf.Split(','); 
                    foreach (var platform in platforms)
                    {
                        List<int> list;
                        if (!platboards.TryGetValue(platform, out list))
                        {
                            list = new List<int>();
                            platboards.Add(platform, list);
                        }
                        list.Add(board.id);
                    }
                }

                List<int> glist;
                // Every board that was loaded is listed under its group, whatever its platform.
                if (!groupboards.TryGetValue(board.group, out glist)) {
                    glist = new List<int>();
                    groupboards.Add(board.group, glist);
                }
                glist.Add(board.id);
            }

            var priMgr = Config.getCfgData<PresentItemMgr>();
            foreach (PresentItem item in priMgr.PresentItem) {
                presentItems.Add(item.id, item);
            }

            var needMgr = Config.getCfgData<SubjoinMgr>();
            foreach (Subjoin need in needMgr.Subjoin) {
	            subjoins.Add(need.id, need);
	            // ActorParts.Find is a linear search, used here so that each actorPart string is
	            // added only once.
	            if (!string.IsNullOrEmpty(need.actorPart) && ActorParts.Find(need.actorPart) == null) {
	                ActorParts.AddLast(need.actorPart);
	            }
            }

            var bioPropertyMgr = Config.getCfgData<BioPropertyMgr>();
            foreach (BioProperty property in bioPropertyMgr.BioProperty) {
                bioProperties.Add(property.id, property);
            }

            var bioSkillMgr = Config.getCfgData<BioSkillMgr>();
            foreach (BioSkill skill in bioSkillMgr.BioSkill) {
                bioSkills.Add(skill.id, skill);
            }
            var tasksMgr = Config.getCfgData<DailyTaskMgr>();
            foreach (DailyTask task in tasksMgr.DailyTask) {
                dailyTasks.Add(task.id, task);
                DailyTasks.AddLast(task);
            }

            var gachaMgr = Config.getCfgData<GemGachaMgr>();
            foreach (GemGacha gacha in gachaMgr.GemGacha)
            {
                gemGachas.Add(gacha.ID, gacha);
                LinkedList<GemGacha> gemGachaList;
                // Gacha rows are grouped by type in table order, and GetTypeGachas returns these
                // lists.
                if (!typeGemGachas.TryGetValue(gacha.type, out gemGachaList)) {
                    typeGemGachas[gacha.type] = gemGachaList = new LinkedList<GemGacha>();
                }
                gemGachaList.AddLast(gacha);
                // A chanceType 2 row always overwrites TopMonthGachaId. A chanceType 1 row sets
                // TopDailyGachaId only while it is still 0, so the first such row is kept.
                if (gacha.chanceType == 2)
                {
                    TopMonthGachaId = gacha.ID;
                } else if (gacha.chanceType == 1 && TopDailyGachaId == 0)
                {
                    TopDailyGachaId = gacha.ID;
                }
            }
            var gachaRPMgr = Config.getCfgData<GachaRPMgr>();
            foreach (GachaRP gachaRP in gachaRPMgr.GachaRP)
            {
                gachaRPs[gachaRP.id] = gachaRP;
            }
            var fusionMgr = Config.getCfgData<FusionMgr>();
            foreach (Fusion fus in fusionMgr.Fusion)
            {
                // If two fusions share a partsId, the later row replaces the earlier one.
                fusions[fus.partsId] = fus;
            }
            clanExpansions = Config.getCfgData<ClanExpansionMgr>().ClanExpansion;
            clanRanks = Config.getCfgData<ClanRankMgr>().ClanRank;
            loginReward = Config.getCfgData<LoginRewardMgr>().LoginReward;
            // The event fires only after every table above has loaded.
            if (onConfigLoaded != null)
            {
                onConfigLoaded();
            }
        }
        catch (Exception e)
        {
            // The exception is logged and swallowed, so the caller still receives the instance.
            UnityEngine.Debug.LogError(e);
        }
    }

    /// <summary>
    /// Returns a new list of 30 rewards starting at dailyType × 30. GetRange throws when
    /// loginReward holds fewer than (dailyType + 1) × 30 entries.
    /// </summary>
    public List<LoginReward> DailyRewards
    {
        get
        {
            if (loginReward != null)
            {
                return loginReward.GetRange(dailyType * GameData.PRIZE_ONE_MONTH, GameData.PRIZE_ONE_MONTH);
            }
            return null;
        }
    }

    /// <summary>
    /// The sum of maxLevel over all talents, set once by the constructor.
    /// </summary>
    public int TalentPointMax {
        get; private set;
    }

    /// <summary>
    /// The sum of maxLevel over all research talents, set once by the constructor.
    /// </summary>
    public int ResearchPointMax { get; private set;  }

    /// <summary>
    /// Every read goes through InitInstance, so the first read builds all the tables synchronously.
    /// </summary>
    public static GameData instance
    {
        get
        {
            InitInstance();
            return mInstance;
        }
    }

    public static void InitInstance() {
        if (mInstance == null) {
            mInstance = new GameData();
        }
    }

    /// <summary>
    /// Picks a random tip using the shared random. With an empty list, Next(0) returns 0 and the
    /// index access throws.
    /// </summary>
    public string GetTip()
    {
        return tips[random.Next(tips.Count)].tip;
    }

    public string GetNotice() {
        return notices[random.Next(notices.Count)].content;
    }

    /// <summary>
    /// A single Random shared by GetTip, GetNotice and GetRadName.
    /// </summary>
    public static readonly System.Random random = new System.Random();

    /// <summary>
    /// Keeps drawing a prefix and a suffix until their combined length is under 8 characters, so
    /// the name lists must hold at least one such pair for this to return. For example, 3 + 4
    /// characters returns, while 4 + 4 draws again.
    /// </summary>
    public string GetRadName()
    {
        for (; ; )
        {
            string pre = namePre[random.Next(0, namePre.Count)];
            string post = namePost[random.Next(0, namePost.Count)];
            if ((pre.Length + post.Length) < 8)
            {
                return pre + post;
            }
        }
    }

    /// <summary>
    /// The index is 1-based: index 1 returns element 0.
    /// </summary>
    public OnlineReward GetOnlineReward(int index)
    {
        return onlineRewards[index - 1];
    }

    public EquipGroup getEquipGroup(int id)
    {
        EquipGroup group;
        if (groupMap.TryGetValue(id, out group))
        {
            return group;
        }
        return null;
    }

    /// <summary>
    /// Hot rows return group 8 without looking at the item. Otherwise the item's subType picks the
    /// group, and 8 is the fallback. The row's item must exist, since getItem returns null for an
    /// unknown id.
    /// </summary>
    public int GetShopGroup(Shop shop)
    {
        if (shop.hot)
        {
            return EQUIP_GROUP_HOT; //热销
        }

        Item item = getItem(shop.itemId);

        EquipGroup vo;

        if (groupMap.TryGetValue(item.subType, out vo))
        {
            return vo.group;
        }

        return EQUIP_GROUP_HOT;
    }

    /// <summary>
    /// The literal 8 matches EQUIP_GROUP_HOT and returns the hotItems list built in the
    /// constructor. Any other group returns its list from groupItems, or null.
    /// </summary>
    public LinkedList<Shop> getGroupItems(int id) {
        if (id == 8) {
            return hotItems;
        }
        LinkedList<Shop> goods;
        if (groupItems.TryGetValue(id, out goods)) {
            return goods;
        }

        return null;
    }

    /// <summary>
    /// Here type means an equip group id, which is the item subType used as the key when the shop
    /// rows were loaded.
    /// </summary>
    public LinkedList<Shop> getTypeItems(int type)
    {
        LinkedList<Shop> goods;
        if (typeItems.TryGetValue(type, out goods))
        {
            return goods;
        }

        return null;
    }

    public Shop getShop(int shopid)
    {
        Shop vo;
        shopItems.TryGetValue(shopid, out vo);
        return vo;
    }

    public Shop GetShop(int item, int version) {
	    return null;
    }

    public Price getPrice(int id)
    {
        Price price;
        priceMap.TryGetValue(id, out price);
        return price;
    }

    public Item getItem(int id)
    {
        Item itemc;
	    itemMap.TryGetValue(id, out itemc);
        return itemc;
    }

    public Gun GetGun(int id)
    {
        Gun gun;
        gunData.TryGetValue(id, out gun);
        return gun;
    }

	public WeaponSightOffset GetOffset(int id) {
	    WeaponSightOffset sof;
	    if (sightOffsets.TryGetValue(id, out sof))
        {
	        return sof;
	    }

	    return null;
	}

    public Ammo GetAmmo(int id)
    {
        Ammo ammoc;
        if (ammoData.TryGetValue(id, out ammoc))
        {
            return ammoc;
        }

        return null;
    }

    public Ammobag GetAmmobag(int id)
    {
        Ammobag ammoc;
        if (ammobags.TryGetValue(id, out ammoc))
        {
            return ammoc;
        }

        return null;
    }

	public Grenade GetGrenade(int id) {
        Grenade grenade;
        grenadeData.TryGetValue(id, out grenade);
        return grenade;
	}

	public Armor GetArmor(int id) {
	    Armor armor;
	    armorData.TryGetValue(id, out armor);
        return armor;
	}

	public Melee GetMelee(int id) {
	    Melee melee;
	    meleeData.TryGetValue(id, out melee);
        return melee;
	}

    public SAPI GetSAPI(int id)
    {
        SAPI sapi;
        sapiData.TryGetValue(id, out sapi);
        return sapi;
    }

    public Sight GetSight(int id)
    {
        Sight sight;
        if (sightData.TryGetValue(id, out sight))
        {
            return sight;
        }

        return null;
    }

    public Launcher GetLauncher(int id)
    {
        Launcher launcher;
        if (launchers.TryGetValue(id, out launcher))
        {
            return launcher;
        }

        return null;
    }

	/// <summary>
	/// Ids outside 1 to 5 are logged and replaced with 5. For example, hitid 0 reads
	/// coefficients[5]. The indexer throws if the table has no row for the resulting part.
	/// </summary>
	public DamageCoefficient GetCoefficient(int hitid) {
	    if (hitid < 1 || hitid > 5) {
            UnityEngine.Debug.Log("part missing," + hitid);
            hitid = 5;
	    }
		return coefficients[hitid];
	}

    public SlotMachine GetSlot(int id)
    {
        SlotMachine item;
        if (slotMachines.TryGetValue(id, out item))
        {
            return item;
        }

        return null;
    }

    public VIP GetVip(int level)
    {
        VIP item;
        if (vips.TryGetValue(level, out item))
        {
            return item;
        }

        return null;
    }

    public VIPGift GetVipGift(int id)
    {
        VIPGift item;
        if (vipGifts.TryGetValue(id, out item))
        {
            return item;
        }

        return null;
    }

    /// <summary>
    /// 某VIP等级，对应战队等级VIP，获取的战队的VIP经验
    /// </summary>
    /// <param name="level"></param>
    /// <returns></returns>
    public VIP GetVipIncome(int level) 
    {
        // Returns a new VIP whose exp and gold are summed over every level up to and including the
        // given one, while recharge comes from that level alone. For example, levels 1, 2 and 3
        // with exp 10, 20 and 30 give exp 30 for level 2. An unknown level returns null.
        VIP item = GetVip(level);
        if (item == null)
        {
            return null;
        }

        VIP sumup = new VIP();
        sumup.vipLevel = level;
        sumup.recharge = item.recharge;
        foreach (KeyValuePair<int, VIP> data in vips)
        {
            if (data.Value.vipLevel <= level)
            {
                sumup.exp += data.Value.exp;
                sumup.gold += data.Value.gold;
            }
        }

        return sumup;
    }

    public ResearchTalent GetResearchTalent(int id)
    {
        ResearchTalent item;
        if (researchTalents.TryGetValue(id, out item))
        {
            return item;
        }

        return null;
    }

    public Dictionary<int, ResearchTalent> ResearchTalents {
        get { return researchTalents; }
    }

    public Talent GetTalent(int id)
    {
        Talent item;
        if (talents.TryGetValue(id, out item))
        {
            return item;
        }

        return null;
    }

    public Dictionary<int, Talent> Talents {
        get { return talents; }
    }
    public Dictionary<int, List<int>> UnlockTalents {
        get { return unlockTalents; }
    }

    /// <summary>
    /// Returns the name stored for this talent type, or TextPool concept 30 when no talent has that
    /// type.
    /// </summary>
    public string GetTalentName(int type)
    {
        string name;
        if (talentNames.TryGetValue(type, out name))
        {
            return name;
        }

        return TextPool.GetConcept(30);
    }

    public RefitEntry GetRefitEntry(int id) {
        RefitEntry item;
        if (refitEntries.TryGetValue(id, out item)) {
            return item;
        }

        return null;
    }

    public GemLottery GetGemLottery(int id) {
        GemLottery item;
        if (gemLotteries.TryGetValue(id, out item)) {
            return item;
        }

        return null;
    }

    public LotteryPrice GetLotteryPrice(int id) {
        LotteryPrice item;
        if (lotteryPrices.TryGetValue(id, out item)) {
            return item;
        }

        // An unknown id falls back to the row keyed 1. The indexer throws if that row is missing
        // too.
        return lotteryPrices[1];
    }

    public LotteryExchange GetlotteryExchange(int id) {
        LotteryExchange item;
        if (lotteryExchanges.TryGetValue(id, out item)) {
            return item;
        }

        return null;
    }
    
    public Dictionary<int, LotteryExchange> LotteryExchanges {
        get { return lotteryExchanges; }
    }

    public Gift GetGift(int id)
    {
        Gift gift;
        if (gifts.TryGetValue(id, out gift)) {
            return gift;
        }
        return null;
    }

    /// <summary>
    /// 批量按type（gift表）获取新手礼包
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public LinkedList<Gift> GetGifts(int type) {
        LinkedList<Gift> gs;
        if (sortGifts.TryGetValue(type, out gs)) {
            return gs;
        }
        return null;
    }

    /// <summary>
    /// 按GiftType获取的数量
    /// </summary>
    public int GiftTypeCount {
        // Counts the distinct gift types, not the gifts themselves.
        get { return sortGifts.Count; }
    }

    public Card GetCard(int id) {
        Card card;
        if (cards.TryGetValue(id, out card)) {
            return card;
        }
        return null;
    }

    public Liveness GetLiveness(int type) {
        Liveness item;
        if (livenesses.TryGetValue(type, out item)) {
            return item;
        }

        return null;
    }

    public LiveReward GetLiveReward(int level) {
        LiveReward item;
        if (liveRewards.TryGetValue(level, out item)) {
            return item;
        }

        return null;
    }

    /// <summary>
    /// Returns the gem cost of the equipment set, or int.MaxValue when no row exists for the id.
    /// </summary>
    public int GetEquipGroupGem(int id)
    {
        EquipSetPrice esPrice;
        if (equipSetPrices.TryGetValue(id, out esPrice))
        {
            return esPrice.gem;
        }

        return int.MaxValue;
    }

    public RankUnlock GetRankUnlock(string name) {
        RankUnlock item;
        if (rankUnlocks.TryGetValue(name, out item)) {
            return item;
        }

        return null;
    }

    //解锁了新增武器
    public List<RankUnlock> Unlock(int level)
    {
        // Scans every rank unlock and collects the ones whose level equals the given level
        // exactly. The order follows the dictionary's enumeration.
        List<RankUnlock> unlocks = new List<RankUnlock>();
        foreach (KeyValuePair<string, RankUnlock> data in rankUnlocks)
        {
            if (level == data.Value.level)
            {
                unlocks.Add(data.Value);
            }
        }

        return unlocks;
    }

    public ActivityBoard GetActivityBoard(int id) {
        ActivityBoard item;
        if (boards.TryGetValue(id, out item)) {
            return item;
        }

        return null;
    }

    /// <summary>
    /// Builds a new list on each read, with at most one board per group. In each group, the first
    /// named board listed for the current platform wins and ends the scan of that group. Otherwise
    /// the last named board with an empty platform field is used. For example, in a group [3, 4, 5]
    /// where 3 has no platform and 5 lists the current one, 5 is chosen; without 5, board 3 would
    /// be chosen.
    /// </summary>
    public List<ActivityBoard> Boards {
        get {
            List<ActivityBoard> result = new List<ActivityBoard>();
            List<int> pidlist;
            var platform = ThirdPartyDelegate.Instance.PlatForm;
            // pidlist stays null when the current platform has no boards, so only boards with an
            // empty platform field can be chosen.
            platboards.TryGetValue(platform, out pidlist);

            foreach (var solist in groupboards) {
                List<int> gidlist = solist.Value;
                ActivityBoard pb = null;
	            ActivityBoard gb = null;

                foreach (var pid in gidlist)
                {
                    var board = GetActivityBoard(pid);
                    // Boards with an empty name are ignored, even when they are listed for the
                    // current platform.
                    if (String.IsNullOrEmpty(board.name))
                    {
                        continue;
                    }
                    if (pidlist != null && pidlist.IndexOf(pid) != -1)
                    {
                        pb = board;
	                    break;
                    }
                    if (string.IsNullOrEmpty(board.platform))
                    {
                        gb = board;
                    }
                }

                if (pb != null)
                {
                    result.Add(pb);
                }
                else if (gb != null)
                {
                    result.Add(gb);
                }
            }

            return result;
        }
    }

    public PresentItem GetPresentItem(int id) {
        PresentItem item;
        if (presentItems.TryGetValue(id, out item)) {
            return item;
        }

        return null;
    }

    /// <summary>
    /// The scan begins at index 1 and returns the first row whose members value is greater than
    /// capacity, or null if none is. For example, with members [10, 20, 30] and capacity 20, the
    /// row with 30 is returned.
    /// </summary>
    public ClanExpansion GetExpansion(int capacity) {
        for (int i = 1; i < clanExpansions.Count; i++) {
            if (capacity < clanExpansions[i].members) {
                return clanExpansions[i];
            }
        }

        return null;
    }

    public ClanRank GetClanRank(int level) {
        // The level is clamped into the list: level 0 or below gives the first rank, and a level
        // past the end gives the last rank.
        return clanRanks[UnityEngine.Mathf.Clamp(level - 1, 0, clanRanks.Count - 1)];
    }

    public string GetTaskIconPath(DailyTask task) {
        return string.Format("UI/Images/Icon/DailyTask/{0}", task.tasksIcon);
    }

    /// <summary>
    /// 获取战队名称著色
    /// </summary>
    /// <param name="name"></param>
    /// <param name="level"></param>
    /// <returns></returns>
    public string ColorByClan(string name, int level)
    {
        // Uses the shared static ColorBuilder and copies the result into a string at once, so the
        // next call can reuse the builder. Null or empty names return an empty string.
        if (string.IsNullOrEmpty(name))
        {
            return string.Empty;
        }
        StringBuilder sb = ColorByClan(ColorBuilder, name, level);
        return sb.ToString();
    }

    /// <summary>
    /// Uses a new builder on each call, so the caller can keep the result after other coloring
    /// calls.
    /// </summary>
    public StringBuilder ColorByClan2(string name, int level) {
        StringBuilder sb = new StringBuilder();
        return ColorByClan(sb, name, level);
    }

    /// <summary>
    /// Clears the given builder before writing to it. A level below 1, or a rank without a color,
    /// gives the plain name. Otherwise the name is wrapped as [color]name[-]; for example, color
    /// ff0000 and name Ace give [ff0000]Ace[-].
    /// </summary>
    StringBuilder ColorByClan(StringBuilder sb, string name, int level) {
        sb.Remove(0, sb.Length);

        if (level < 1)
        {
            sb.Append(name);
            return sb;
        }

        string color = GetClanRank(level).color;
        if (string.IsNullOrEmpty(color))
        {
            sb.Append(name);
            return sb;
        }

        sb.Append("[").Append(color).Append("]");
        sb.Append(name).Append("[-]");
        return sb;
    }

    /// <summary>
    /// Shared by every call of the string-returning ColorByClan, so its contents change on each
    /// call.
    /// </summary>
    public static readonly StringBuilder ColorBuilder = new StringBuilder();
    public Subjoin GetSubjoin(int id) {
        Subjoin item;
        if (subjoins.TryGetValue(id, out item)) {
            return item;
        }
        return null;
    }

    public BioProperty GetBioProperty(int id) {
        BioProperty item;
        bioProperties.TryGetValue(id, out item);
        return item;
    }

    public BioSkill GetBioSkill(int id) {
        BioSkill item;
        bioSkills.TryGetValue(id, out item);
        return item;
    }

    public DailyTask GetDailyTask(int id) {
        DailyTask item;
        if (dailyTasks.TryGetValue(id, out item)) {
            return item;
        }
        return null;
    }

    public GemGacha GetGacha(int id) {
        GemGacha item;
        if (gemGachas.TryGetValue(id, out item)) {
            return item;
        }
        return null;
    }
    
    public LinkedList<GemGacha> GetTypeGachas(int id) {
        LinkedList<GemGacha> item;
        // A missing type returns a new empty list instead of null. Changes to that list are not
        // stored anywhere.
        return typeGemGachas.TryGetValue(id, out item) ? item : new LinkedList<GemGacha>();
    }

    public Fusion GetFusion(int pieceid) {
        Fusion item;
        if (fusions.TryGetValue(pieceid, out item)) {
            return item;
        }
        return null;
    }

    public Card GetItemCard(int itemid) {
        Card item;
        if (item2card.TryGetValue(itemid, out item)) {
            return item;
        }
        return null;
    }

    public GemLottery GetItemLottery(int itemid) {
        GemLottery item;
        if (item2lottery.TryGetValue(itemid, out item)) {
            return item;
        }
        return null;
    }

    public LotteryExchange GetItemExchange(int itemid) {
        LotteryExchange item;
        if (item2exchange.TryGetValue(itemid, out item)) {
            return item;
        }
        return null;
    }

    public Shop GetItemShop(int itemid) {
        Shop item;
        if (item2shop.TryGetValue(itemid, out item)) {
            return item;
        }
        return null;
    }

    public Shop GetItemShopEx(int itemid) {
        Shop item;
        if (itemshops.TryGetValue(itemid, out item)) {
            return item;
        }
        return null;
    }

    /// <summary>
    /// An item counts as timed if it appears in any of the four indexes: a card item, a lottery or
    /// exchange item with itemNum above 0, or the item of a shop row whose item has maxTime above
    /// 0.
    /// </summary>
    public bool IsTimeItem(int itemid) {
        return GetItemCard(itemid) != null ||
            GetItemLottery(itemid) != null ||
            GetItemExchange(itemid) != null ||
            GetItemShop(itemid) != null;
    }

    public string GetIconPath(Item item) {
        return string.Format("{0}/{1}", "UI/Images/Icon/Item", item.spriteName);
    }

    public string GetVipPath(VIP vip) {
        return string.Format("UI/Images/VIPBG/{0}", vip.bg);
    }
    public string GetVipPath(int vip) {
        return string.Format("UI/Images/VIPBG/BG_Vip{0}", vip);
    }
    public string GetIconStretchPath(Item item) {
        return string.Format("{0}/{1}", "GunSketch", item.sketchSprite);
    }
    public string GetPartPath(string name, bool finish) {
        return string.Format(finish ? "UI/Images/Icon/Promote/{0}" : "UI/Images/Icon/Promote/{0}_Complete", name);
    }

    /// <summary>
    /// The currency is chosen in the order gold, honor, gem, exp, point, which differs from
    /// SetIconPrice where gem comes first. The label shows the concept text, an "x" and the amount.
    /// If every amount is 0, the widgets are left unchanged.
    /// </summary>
    public static void SetIconConceptPrice(UISprite icon, UILabel price, int gem, int honor, int gold, int exp = 0, int point = 0) {
        if (gold > 0) {
            icon.spriteName = "Icon_gold";
            price.text = string.Format("{0}x{1}", TextPool.GetConcept(1), gold);
        } else if (honor > 0) {
            icon.spriteName = "Icon_whitegem";
            price.text = string.Format("{0}x{1}", TextPool.GetConcept(TYPE_CURRENCY_HONOR), honor);
        } else if (gem > 0) {
            icon.spriteName = "Icon_Bluegem";
            price.text = string.Format("{0}x{1}", TextPool.GetConcept(3), gem);
        } else if (exp > 0) {
            icon.spriteName = "Icon_exp";
            price.text = string.Format("{0}x{1}", TextPool.GetConcept(4), exp);
        } else if (point > 0) {
            icon.spriteName = "Icon_ResearchPoints";
            price.text = string.Format("{0}x{1}", TextPool.GetConcept(105), point);
        }
    }

    /// <summary>
    /// The first positive amount in the order gem, honor, gold, exp, point sets the sprite. The
    /// label may be null, in which case only the icon changes. If every amount is 0, nothing
    /// changes.
    /// </summary>
    public static void SetIconPrice(UISprite icon, UILabel price, int gem, int honor, int gold, int exp = 0, int point = 0) {
        if (gem > 0) {
            icon.spriteName = "Icon_Bluegem";
            if (price != null)
            {
                price.text = gem.ToString(CultureInfo.InvariantCulture);
            }
        } else if (honor > 0) {
            icon.spriteName = "Icon_whitegem";
            if (price != null)
            {
                price.text = honor.ToString(CultureInfo.InvariantCulture);
            }
        } else if (gold > 0) {
            icon.spriteName = "Icon_gold";
            if (price != null)
            {
                price.text = gold.ToString(CultureInfo.InvariantCulture);
            }
        } else if (exp > 0) {
            icon.spriteName = "Icon_exp";
            if (price != null)
            {
                price.text = exp.ToString(CultureInfo.InvariantCulture);
            }
        }  else if (point > 0) {
            icon.spriteName = "Icon_ResearchPoints";
            if (price != null)
            {
                price.text = point.ToString(CultureInfo.InvariantCulture);
            }
        }
    }

    /// <summary>
    /// Returns the first positive amount in the order gem, honor, gold. For example, gem 0, honor 5
    /// and gold 100 give 5; all zeros give 0.
    /// </summary>
    public static int GetPrice(int gem, int honor, int gold) {
        if (gem > 0) {
            return gem;
        }
        if (honor > 0) {
            return honor;
        }
        if (gold > 0) {
            return gold;
        }

        return 0;
    }

    /// <summary>
    /// First hides every icon and clears every label, then fills slots from index 0 for each
    /// positive amount in a fixed order. For example, gem 0, honor 3 and gold 10 show honor in slot
    /// 0 and gold in slot 1. Both arrays need at least as many slots as there are positive amounts.
    /// </summary>
    public static void SetIconAmounts(UISprite[] icons, UILabel[] amounts, int gem, int honor, int gold, int exp, int points) {
        for (int i = 0; i < icons.Length; i++) {
            icons[i].gameObject.SetActive(false);
        }
        for (int j = 0; j < amounts.Length; j++) {
            amounts[j].text = string.Empty;
        }
        int n = 0;
        if(gem > 0) {
            icons[n].gameObject.SetActive(true);
            icons[n].spriteName = "Icon_Bluegem";
            amounts[n].text = string.Format("x{0}", gem);
            n++;
        }
        if(honor > 0) {
            icons[n].gameObject.SetActive(true);
            icons[n].spriteName = "Icon_whitegem";
            amounts[n].text = string.Format("x{0}", honor);
            n++;
        }
        if(gold > 0) {
            icons[n].gameObject.SetActive(true);
            icons[n].spriteName = "Icon_gold";
            amounts[n].text = string.Format("x{0}", gold);
            n++;
        }
        if (exp > 0) {
            icons[n].gameObject.SetActive(true);
            icons[n].spriteName = "Icon_exp";
            amounts[n].text = string.Format("x{0}", exp);
            n++;
        }
        if (points > 0) {
            icons[n].gameObject.SetActive(true);
            icons[n].spriteName = "Icon_ResearchPoints";
            amounts[n].text = string.Format("x{0}", points);
            n++;
        }

    }

    public static int GetPrice(Shop shop) {
        // The shop's bloodGem takes the place of the honor amount.
        return GetPrice(shop.gem, shop.bloodGem, shop.gold);
    }

    /// <summary>
    /// Looks the gift up by its giftLevel key. The first positive bonus field chooses the icon and
    /// texts, and addTime is shown multiplied by 20 (3 gives 60). The method returns true even when
    /// no bonus field is positive, leaving the widgets unchanged. A missing gift clears the texts
    /// and returns false.
    /// </summary>
    public static bool SetGiftDetail(UISprite icon, UILabel name, UILabel desc, int giftid) {
        Gift gift = GameData.instance.GetGift(giftid);
        if (gift != null) {
            if (gift.addHp > 0) {
                icon.spriteName = "Icon_Buff";
                name.text = TextPool.GetConcept(20);
                desc.text = TextPool.Get(396, gift.addHp);
            } else if (gift.addTime > 0) {
                icon.spriteName = "Icon_KuangLong";
                name.text = TextPool.GetConcept(21);
                desc.text = TextPool.Get(397, gift.addTime * 20);
            } else if (gift.addDmg > 0) {
                icon.spriteName = "Icon_MoLong";
                name.text = TextPool.GetConcept(22);
                desc.text = TextPool.Get(398, gift.addDmg);
            } else if (gift.lifeDrain > 0) {
                icon.spriteName = "Icon_Yanlong";
                name.text = TextPool.GetConcept(23);
                desc.text = TextPool.Get(399, gift.lifeDrain);
            } else if (gift.pistolrange > 0) {
                icon.spriteName = "Icon_xuelong";
                name.text = TextPool.GetConcept(97);
                desc.text = TextPool.Get(607, gift.pistolrange);
            } else if (gift.meleerange > 0) {
                icon.spriteName = "Icon_tulong";
                name.text = TextPool.GetConcept(98);
                desc.text = TextPool.Get(608, gift.meleerange);
            }
            return true;
        }
        name.text = string.Empty;
        desc.text = string.Empty;
        return false;
    }

    /// <summary>
    /// Counts above 1 give "name x count". Otherwise the name goes through ItemName with days
    /// enabled, so timed items show their duration.
    /// </summary>
    public static string ItemNameCount(Item item, int count) {
        if (count > 1) {
            return string.Format("{0}x{1}", item.name, count);
        }
        return ItemName(item, true);
    }
    
    /// <summary>
    /// The time text is added only for items with maxTime above 0 and days set to true. In every
    /// other case the bare name is returned.
    /// </summary>
    public static string ItemName(Item item, bool days = false) {
        if (item.maxTime > 0) {
            if (days) {
                string time = ActivityManager.FormatRemaineTime(item.maxTime);
                return TextPool.Get(435, item.name, time);
            }
            return item.name;
        }
        return item.name;
    }

    //计时的根据计算出剩余成日计时,数量的则固定指唯一的文本
    public static string ItemName(Item item, int secs, bool tag = false) {
        if (secs > 0)
        {
            string time = ActivityManager.FormatRemaineTime(secs);
            return TextPool.Get(435, item.name, time);
        }
        return tag ? TextPool.Get(435, item.name, TextPool.GetConcept(103)) : item.name;
    }

    /// <summary>
    /// A timed role shows concept 31 when days is false, or the formatted role.time when it is
    /// true. An untimed role gives its name.
    /// </summary>
    public static string RoleName(Role role, bool days = false) {
        if (role.time > 0) {
            string time = !days ? TextPool.GetConcept(31) : ActivityManager.FormatRemaineTime(role.time);
            return TextPool.Get(435, role.name, time);
        }
        return role.name;
    }

    /// <summary>
    /// Follows the same rules as the secs overload of ItemName, but for a role name.
    /// </summary>
    public static string RoleName(Role role, int secs, bool tag = false) {
        if (secs > 0) {
            string time = ActivityManager.FormatRemaineTime(secs);
            return TextPool.Get(435, role.name, time);
        }
        return tag ? TextPool.Get(435, role.name, TextPool.GetConcept(103)) : role.name;
    }

    /// <summary>
    /// The first positive currency in the order gold, bloodGem, gem is scaled by rate and rounded
    /// up. For example, rate 0.8 and gold 99 give 79.2, shown as 80. With no price it returns an
    /// empty string.
    /// </summary>
    public static string Currency(Shop shop, float rate = 1) {
        if (shop.gold > 0) {
            return string.Format("{0} {1}", UnityEngine.Mathf.CeilToInt(rate * shop.gold), TextPool.GetConcept(1));
        } else if (shop.bloodGem > 0) {
            return string.Format("{0} {1}", UnityEngine.Mathf.CeilToInt(rate * shop.bloodGem), TextPool.GetConcept(TYPE_CURRENCY_HONOR));
        } else if (shop.gem > 0) {
            return string.Format("{0} {1}", UnityEngine.Mathf.CeilToInt(rate * shop.gem), TextPool.GetConcept(3));
        }
        return string.Empty;
    }

    /// <summary>
    /// Formats the full shop price, the given price and their difference, all in the shop's first
    /// positive currency. For example, gold 100 and price 30 show 100, 30 and 70. With no price the
    /// name is returned unchanged.
    /// </summary>
    public static string CurrencyRenew(string name, Shop shop, int price) {
        if (shop.gold > 0) {
            return TextPool.Get(590, name, Currency(shop.gold, 1), Currency(price, 1), Currency(shop.gold - price, 1));
        } else if (shop.bloodGem > 0) {
            return TextPool.Get(590, name, Currency(shop.bloodGem, TYPE_CURRENCY_HONOR), Currency(price, TYPE_CURRENCY_HONOR), Currency(shop.bloodGem - price, TYPE_CURRENCY_HONOR));
        } else if (shop.gem > 0)
        {
            return TextPool.Get(590, name, Currency(shop.gem, 3), Currency(price, 3), Currency(shop.gem - price, 3));
        }
        return name;
    }

    /// <summary>
    /// The unit is a TextPool concept id, placed after the amount.
    /// </summary>
    private static string Currency(int sum, int unit) {
        return string.Format("{0} {1}", sum, TextPool.GetConcept(unit));
    }

    /// <summary>
    /// The currency is chosen in the order gem, bloodGem, gold, and the amount is scaled by rate
    /// and rounded up. If every amount is 0, the widgets are not touched.
    /// </summary>
    public static void SetIconPrice(UISprite icon, UILabel price, Shop shop, float rate = 1) {
        if (shop.gem > 0) {
            icon.spriteName = "Icon_Bluegem";
            price.text = UnityEngine.Mathf.CeilToInt(rate * shop.gem).ToString(CultureInfo.InvariantCulture);
        } else if (shop.bloodGem > 0) {
            icon.spriteName = "Icon_whitegem";
            price.text = UnityEngine.Mathf.CeilToInt(rate * shop.bloodGem).ToString(CultureInfo.InvariantCulture);
        } else if (shop.gold > 0) {
            icon.spriteName = "Icon_gold";
            price.text = UnityEngine.Mathf.CeilToInt(rate * shop.gold).ToString(CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// The first positive currency is multiplied by times. For example, gem 20 and times 10 show
    /// 200.
    /// </summary>
    public static void SetIconPrice(UISprite icon, UILabel value, Price price, int times = 1) {
        if (price.gem > 0) {
            icon.spriteName = "Icon_Bluegem";
            value.text = (times * price.gem).ToString(CultureInfo.InvariantCulture);
        } else if (price.bloodGem > 0) {
            icon.spriteName = "Icon_whitegem";
            value.text = (times * price.bloodGem).ToString(CultureInfo.InvariantCulture);
        } else if (price.gold > 0) {
            icon.spriteName = "Icon_gold";
            value.text = (times * price.gold).ToString(CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// Gender 1 selects the female icon; every other value selects the male icon.
    /// </summary>
    public static string IconGender(int gender) {
        switch (gender) {
            case 1:
                return "Icon_Female";
            default:
                return "Icon_Male";
        }
    }

    /// <summary>
    /// Prefers the old row if it has gem, then the new row if it has gem, then the same test for
    /// bloodGem, and otherwise keeps the old row. For example, old (gold) and new (bloodGem 5)
    /// return new.
    /// </summary>
    public static Shop Compare(Shop old, Shop now) {
        if (0 < old.gem) {
            return old;
        }
        if (0 < now.gem) {
            return now;
        }
        if (0 < old.bloodGem) {
            return old;
        }
        if (0 < now.bloodGem) {
            return now;
        }
        return old;
    }

    public static string GetGiftPath(string name) {
        return string.Format("UI/Images/Icon/PackIcon/{0}", name);
    }

    /// <summary>
    /// Returns priceCommon_1 when it is set, and otherwise the price row with id 14. The properties
    /// below follow the same pattern with ids 15 to 19.
    /// </summary>
    public Price GachaPriceCommon { get { return priceCommon_1 ?? getPrice(TYPE_GUN_RIFLE); } }
    private Price priceCommon_1;
    
    public Price GachaPriceAdvance { get { return priceAdvance_1 ?? getPrice(TYPE_GUN_MACHINE); } }
    private Price priceAdvance_1;

    public Price GachaPriceCommon10 { get { return priceCommon_10 ?? getPrice(TYPE_GUN_SNIPE); } }
    private Price priceCommon_10;

    public Price GachaPriceAdvance10 { get { return priceAdvance_10 ?? getPrice(17); } }
    private Price priceAdvance_10;

    public Price GachaPriceBig1 { get { return priceBig_1 ?? getPrice(18); } }
    private Price priceBig_1;

    public Price GachaPriceBig10 { get { return priceBig_10 ?? getPrice(19); } }
    private Price priceBig_10;
    
    /// <summary>
    /// 获取gacha抽奖概率服务器控制值
    /// </summary>
    /// <param name="type"></param>
    /// <param name="count"></param>
    /// <returns></returns>
    public GachaRP GetGachaRP(GachaType type, int count)
    {
        // Maps the tier and count to a GachaRP id: count 1 gives an odd id, any other count gives
        // the next even id. For example, Mid with count 10 reads id 4. An unknown type reads id 1,
        // and the indexer throws when the row is missing.
        switch (type)
        {
            // 1代表一次，否则10次
            case GachaType.Low:
                return gachaRPs[count == 1 ? 1 : 2];
            case GachaType.Mid:
                return gachaRPs[count == 1 ? 3 : 4];
            case GachaType.High:
                return gachaRPs[count == 1 ? 5 : 6];
            default:
                return gachaRPs[1];
        }
    }
}
