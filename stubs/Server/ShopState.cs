// Stands in for the game's lobby server: the shop's rules (the game's l_Tab, l_TabView, l_Product, l_ProductPackage, l_ProductFreeGacha and l_ItemGroup tables), gold and cash checked.
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
    public partial class Lobby
    {
        public partial class Player
        {
            /// <summary>How many of each product this player bought (the stock count and the rising price read it).</summary>
            public readonly Dictionary<int, int> ProductSales = new Dictionary<int, int>();
            /// <summary>When each free gacha was last drawn.</summary>
            public readonly Dictionary<int, DateTime> FreeGachaDt = new Dictionary<int, DateTime>();
            /// <summary>Tabs the player has looked at (their "new" mark is off).</summary>
            public readonly HashSet<int> SeenTabs = new HashSet<int>();
        }

        static int Cell(Dictionary<string, string> row, string column)
        {
            string value;
            return row.TryGetValue(column, out value) && value.Length > 0 ? int.Parse(value) : 0;
        }

        static T CellEnum<T>(Dictionary<string, string> row, string column)
        {
            return (T)System.Enum.Parse(typeof(T), row[column]);
        }

        public Dictionary<string, string> ProductRow(int productId)
        {
            return Rows("l_Product").FirstOrDefault(r => Cell(r, "ProductId") == productId);
        }

        /// <summary>The tabs the shop shows now (l_Tab, within their dates when they have them), in order.</summary>
        public List<Dictionary<string, string>> OpenTabs()
        {
            int today = int.Parse(DateTime.Now.ToString("yyyyMMdd"));
            return Rows("l_Tab").Where(t => CellEnum<ViewPlace>(t, "ViewPlace") != ViewPlace.None
                    && (Cell(t, "StartDate") == 0 || Cell(t, "StartDate") <= today) && (Cell(t, "EndDate") == 0 || today <= Cell(t, "EndDate")))
                .OrderBy(t => Cell(t, "Order")).ToList();
        }

        /// <summary>
        /// A tab's products (l_TabView rows of the tab, whose Id is the product's id) as this player
        /// sees them: BuyCount is the stock (0: no limit), each sale raises the price by the
        /// product's extra amount, a product whose stock is bought is sold out.
        /// </summary>
        public ShopTable Table(Player player, int tabId)
        {
            var products = new List<ShopProduct>();
            foreach (var view in Rows("l_TabView").Where(v => Cell(v, "TabId") == tabId).OrderBy(v => Cell(v, "Order")))
            {
                Dictionary<string, string> product = ProductRow(Cell(view, "Id"));
                if (product == null)
                    continue;
                int productId = Cell(product, "ProductId");
                int sales, stock = Cell(view, "BuyCount") > 0 ? Cell(view, "BuyCount") : -1;
                player.ProductSales.TryGetValue(productId, out sales);
                products.Add(new ShopProduct
                {
                    ProductId = productId,
                    Discount = Cell(product, "Discount"),
                    Stock = stock,
                    Sales = sales,
                    Limited = DateTime.MinValue,
                    Ribbon = Cell(product, "EventLabel"),
                    Status = stock > 0 && sales >= stock ? ProductStatus.SoldOut : FreeGachaWaiting(player, product) ? ProductStatus.Ended : ProductStatus.Normal,
                    InitType = Cell(view, "InitType"),
                    EventType = 0,
                    EventParam = 0,
                });
            }
            return new ShopTable { TabId = tabId, Products = products, New = !player.SeenTabs.Contains(tabId), RefreshCount = 0 };
        }

        /// <summary>A free gacha drawn less than its delay (seconds, l_ProductFreeGacha) ago waits.</summary>
        bool FreeGachaWaiting(Player player, Dictionary<string, string> product)
        {
            if (CellEnum<ProductType>(product, "ProductType") != ProductType.FreeGacha)
                return false;
            DateTime last;
            var free = Rows("l_ProductFreeGacha").FirstOrDefault(r => Cell(r, "ProductId") == Cell(product, "ProductId"));
            return free != null && player.FreeGachaDt.TryGetValue(Cell(product, "ProductId"), out last) && DateTime.Now < last.AddSeconds(Cell(free, "Delay"));
        }

        public int TabOf(int productId)
        {
            var view = Rows("l_TabView").FirstOrDefault(v => Cell(v, "Id") == productId);
            return view == null ? 0 : Cell(view, "TabId");
        }

        /// <summary>
        /// Buys a product shown in an open tab: paid in gold (the player's) or cash (the account's);
        /// real-money products are sold only through the store's purchase. Gives the product's
        /// items: money to the balances, a package's items (l_ProductPackage), a gacha's draws from
        /// its box's reward group (l_ItemGroup, by rate), otherwise the item itself.
        /// </summary>
        public List<vt_PlayerItem> Buy(Account account, Player player, int productId, Random random)
        {
            Dictionary<string, string> product = ProductRow(productId);
            int tabId = TabOf(productId);
            if (product == null || !OpenTabs().Any(t => Cell(t, "TabId") == tabId))
                throw Error(ContentsErrorCode.IapInvalidProductId, "product " + productId);
            ShopProduct shown = Table(player, tabId).Products.First(p => p.ProductId == productId);
            if (shown.Status == ProductStatus.SoldOut)
                throw Error(ContentsErrorCode.ShopProductExceedBuyCount);
            if (shown.Status != ProductStatus.Normal)
                throw Error(CellEnum<ProductType>(product, "ProductType") == ProductType.FreeGacha ? ContentsErrorCode.CantBuyFreeGacha : ContentsErrorCode.ShopProductInvalidCondition);

            int price = Cell(product, "MoneyAmount") + Cell(product, "MoneyExtraAmount") * shown.Sales;
            switch (CellEnum<ItemSubCategory>(product, "MoneyType"))
            {
                case ItemSubCategory.Gold:
                    if (player.Row.Gold < price)
                        throw Error(ContentsErrorCode.NotEnoughGold);
                    player.Row.Gold -= price;
                    break;
                case ItemSubCategory.Goldbar:
                    if (account.Row.Cash < price)
                        throw Error(ContentsErrorCode.NotEnoughCash);
                    account.Row.Cash -= price;
                    break;
                case ItemSubCategory.IAP:
                    throw Error(ContentsErrorCode.IapCannotPurchaseProduct);
                default:
                    if (price > 0)
                        throw Error(ContentsErrorCode.ShopProductInvalidCondition, "paid in " + product["MoneyType"]);
                    break;
            }

            var given = new List<vt_PlayerItem>();
            int itemId = Cell(product, "ItemId"), count = Cell(product, "ItemCount");
            switch (CellEnum<ProductType>(product, "ProductType"))
            {
                case ProductType.Package:
                    foreach (var part in Rows("l_ProductPackage").Where(r => Cell(r, "ProductId") == productId))
                        given.Add(GiveGoods(account, player, Cell(part, "ItemId"), Cell(part, "ItemCount")));
                    break;
                case ProductType.Gacha:
                case ProductType.FreeGacha:
                    given.AddRange(Draw(account, player, itemId, Math.Max(1, count), random));
                    player.FreeGachaDt[productId] = DateTime.Now;
                    break;
                default:
                    given.Add(GiveGoods(account, player, itemId, count));
                    break;
            }
            player.ProductSales[productId] = shown.Sales + 1;
            return given;
        }

        /// <summary>Money goes to the balance (the answer names it as an item not kept); anything else is a new item.</summary>
        public vt_PlayerItem GiveGoods(Account account, Player player, int itemId, int count)
        {
            l_Item template = l_Item.List.Find(e => e.Id == itemId);
            if (template == null)
                throw Error(ContentsErrorCode.ItemDoesNotExist, "item " + itemId);
            if (template.MainCategory != ItemMainCategory.Money)
                return GiveItem(player, itemId, count);
            if (template.SubCategory == ItemSubCategory.Gold)
                player.Row.Gold += count;
            else if (template.SubCategory == ItemSubCategory.Goldbar)
                account.Row.Cash += count;
            else
                throw Error(ContentsErrorCode.InvalidRequest, "money " + template.SubCategory);
            return new vt_PlayerItem { ItemId = itemId, PlayerId = player.Row.PlayerId, Count = count, Rank = template.Rank, Elv = 1, CreateDt = DateTime.Now, Quality = 1 };
        }

        /// <summary>Draws from the box item's reward group (l_ItemGroup rows of any arena), each draw by the rows' rates.</summary>
        List<vt_PlayerItem> Draw(Account account, Player player, int boxItemId, int draws, Random random)
        {
            l_Item box = l_Item.List.Find(e => e.Id == boxItemId);
            var group = box == null ? new List<Dictionary<string, string>>()
                : Rows("l_ItemGroup").Where(r => Cell(r, "RewardGroup") == box.RewardGroup && Cell(r, "Rate") > 0).ToList();
            if (group.Count == 0)
                throw Error(ContentsErrorCode.ShopUnInitialized, "no reward group for box " + boxItemId);
            var drawn = new List<vt_PlayerItem>();
            int total = group.Sum(r => Cell(r, "Rate"));
            for (int i = 0; i < draws; i++)
            {
                int roll = random.Next(total);
                var pick = group.First(r => (roll -= Cell(r, "Rate")) < 0);
                drawn.Add(GiveGoods(account, player, Cell(pick, "ItemID"), Math.Max(1, Cell(pick, "Count"))));
            }
            return drawn;
        }

        /// <summary>The free gachas the player drew and when each is free again.</summary>
        public List<vt_PlayerFreeGacha> FreeGachas(Player player)
        {
            return Rows("l_ProductFreeGacha").Select(r => new vt_PlayerFreeGacha
            {
                PlayerId = player.Row.PlayerId,
                ProductId = Cell(r, "ProductId"),
                RewardCount = Cell(r, "RewardCount"),
                FreeGachaDt = player.FreeGachaDt.ContainsKey(Cell(r, "ProductId")) ? player.FreeGachaDt[Cell(r, "ProductId")] : DateTime.MinValue,
                StartTimeForChargeFreeGacha = Cell(r, "Delay"),
            }).ToList();
        }
    }
}

namespace GameServer
{
    // Stands in for the game's lobby server: attendance (l_AttendanceMaster, l_Attendance), quests (l_Quest) and achievements (l_Achievement), each reward given once.
    public partial class Lobby
    {
        public partial class Account
        {
            /// <summary>The account's attendance boards by type.</summary>
            public readonly Dictionary<AttendanceType, vt_Attendance> Attendance = new Dictionary<AttendanceType, vt_Attendance>();
        }

        public partial class Player
        {
            /// <summary>Progress of each quest or achievement by its id, and those whose reward was given.</summary>
            public readonly Dictionary<int, int> QuestCounts = new Dictionary<int, int>();
            public readonly HashSet<int> QuestsRewarded = new HashSet<int>();
            public readonly Dictionary<int, int> AchievementCounts = new Dictionary<int, int>();
            public readonly HashSet<int> AchievementsRewarded = new HashSet<int>();
            public DateTime DailyAchievementsDay;
        }

        // ---- attendance

        /// <summary>The board of the type that runs now (l_AttendanceMaster), or null.</summary>
        public l_AttendanceMaster AttendanceBoard(AttendanceType type)
        {
            foreach (var r in Rows("l_AttendanceMaster"))
            {
                DateTime start = DateTime.ParseExact(r["StartDate"], "yyyyMMddHHmmss", null), end = DateTime.ParseExact(r["EndDate"], "yyyyMMddHHmmss", null);
                if (CellEnum<AttendanceType>(r, "Type") == type && start <= DateTime.Now && DateTime.Now <= end)
                    return new l_AttendanceMaster
                    {
                        Id = Cell(r, "Id"), Type = type, UserType = CellEnum<AttendanceUserType>(r, "UserType"), AttendanceGroup = Cell(r, "AttendanceGroup"),
                        StartDate = start, EndDate = end, ResetType = CellEnum<AttendanceResetType>(r, "ResetType"), ResetValue = Cell(r, "ResetValue"), RoofLimit = Cell(r, "RoofLimit"),
                    };
            }
            return null;
        }

        /// <summary>The account's record of a board; a month board starts again in a new month.</summary>
        public vt_Attendance AttendanceOf(Account account, AttendanceType type)
        {
            vt_Attendance att;
            if (!account.Attendance.TryGetValue(type, out att)
                || (AttendanceBoard(type) != null && AttendanceBoard(type).ResetType == AttendanceResetType.Month && att.Month != DateTime.Now.Month))
                account.Attendance[type] = att = vt_Attendance.CreateAttendance(account.Row.AccountId, type);
            return att;
        }

        /// <summary>Whether today's stamp of the board is still to be taken.</summary>
        public bool AttendanceDue(Account account, AttendanceType type)
        {
            l_AttendanceMaster board = AttendanceBoard(type);
            if (board == null)
                return false;
            try { return vt_Attendance.IsAccureAttendanceReward(AttendanceOf(account, type), board, DateTime.Now); }
            catch (Hwal2Exception) { return false; }
        }

        /// <summary>
        /// Stamps today on the board (once a day, up to the board's days: the game's own rule in
        /// vt_Attendance) and sends the day's reward (l_Attendance's reward group in l_ItemGroup) to
        /// the player's mail box as a gift, kept AttendanceRewardExpireTime days; the answer names it.
        /// </summary>
        public vt_PlayerItem Attend(Account account, Player player, AttendanceType type)
        {
            l_AttendanceMaster board = AttendanceBoard(type);
            if (board == null)
                throw Error(ContentsErrorCode.NoAttendanceEvent);
            vt_Attendance att = AttendanceOf(account, type);
            vt_Attendance.IsAccureAttendanceReward(att, board, DateTime.Now);
            int day = att.Day + 1;
            var dayRow = Rows("l_Attendance").FirstOrDefault(r => Cell(r, "AttendanceGroup") == board.AttendanceGroup && Cell(r, "CountValue") == day);
            var reward = dayRow == null ? null : Rows("l_ItemGroup").FirstOrDefault(r => Cell(r, "RewardGroup") == Cell(dayRow, "RewardGroup"));
            if (reward == null)
                throw Error(ContentsErrorCode.NoAttendanceEvent, "no reward for day " + day);
            l_Item template = l_Item.List.Find(e => e.Id == Cell(reward, "ItemID"));
            if (template == null)
                throw Error(ContentsErrorCode.ItemDoesNotExist, "item " + Cell(reward, "ItemID"));
            AddGift(null, player, AttendanceGiftTitle, "", template.Id, Cell(reward, "Count"), SystemValueOr(SystemVariable.AttendanceRewardExpireTime, 7), GiftType.PlayerGift);
            var given = new vt_PlayerItem { ItemId = template.Id, PlayerId = player.Row.PlayerId, Count = Cell(reward, "Count"), Rank = template.Rank, Elv = 1, CreateDt = DateTime.Now, Quality = 1 };
            att.Day = day;
            att.Month = DateTime.Now.Month;
            att.LastRewardTimeStamp = DateTime.Now;
            att.RewardedItem = given.ItemId;
            att.RewardedItemCount = given.Count;
            att.RewardedCount++;
            return given;
        }

        public const string AttendanceGiftTitle = "Attendance reward";

        // ---- quests: one chain (l_Quest BeforeId), the next quest opens when the one before was rewarded

        public List<Dictionary<string, string>> QuestRows()
        {
            return Rows("l_Quest");
        }

        /// <summary>The quests the player has reached: those rewarded, then the current one.</summary>
        public List<vv_Quest> Quests(Player player)
        {
            var reached = new List<vv_Quest>();
            var rows = QuestRows();
            var quest = rows.FirstOrDefault(r => Cell(r, "BeforeId") == 0);
            while (quest != null)
            {
                int id = Cell(quest, "Id"), count;
                player.QuestCounts.TryGetValue(id, out count);
                reached.Add(new vv_Quest
                {
                    PlayerId = player.Row.PlayerId, QuestId = id, ActionCode = Cell(quest, "QuestCode"), GoalCount = Cell(quest, "Data"),
                    CurrentCount = count, Completed = count >= Cell(quest, "Data"), IsReward = player.QuestsRewarded.Contains(id),
                });
                if (!player.QuestsRewarded.Contains(id))
                    break;
                quest = rows.FirstOrDefault(r => Cell(r, "BeforeId") == id);
            }
            return reached;
        }

        /// <summary>The current quest counts what the player did of its code, up to its goal.</summary>
        public void QuestAction(Player player, int code, int count)
        {
            vv_Quest current = Quests(player).LastOrDefault();
            if (current == null || current.IsReward || current.ActionCode != code || count <= 0)
                return;
            player.QuestCounts[current.QuestId] = Math.Min(current.GoalCount, current.CurrentCount + count);
        }

        /// <summary>
        /// The reward of a reached, completed quest, given once: sent to the player's mail box as gifts, kept
        /// QuestRewardExpireTime days (the special reward QuestSpecialRewardExpireTime days).
        /// </summary>
        public void QuestCompensate(Account account, Player player, int questId)
        {
            vv_Quest quest = Quests(player).FirstOrDefault(q => q.QuestId == questId);
            if (quest == null || !quest.Completed)
                throw Error(ContentsErrorCode.TaskDontComplete, "quest " + questId);
            if (quest.IsReward)
                throw Error(ContentsErrorCode.InvalidTaskId, "quest " + questId + " already rewarded");
            var row = QuestRows().First(r => Cell(r, "Id") == questId);
            if (Cell(row, "RewardItem") != 0)
                AddGift(null, player, QuestGiftTitle, "", Cell(row, "RewardItem"), Cell(row, "RewardCount"), SystemValueOr(SystemVariable.QuestRewardExpireTime, 7), GiftType.PlayerGift);
            if (Cell(row, "SpecialRewardItem") != 0)
                AddGift(null, player, QuestGiftTitle, "", Cell(row, "SpecialRewardItem"), Cell(row, "SpecialRewardCount"), SystemValueOr(SystemVariable.QuestSpecialRewardExpireTime, 7), GiftType.PlayerGift);
            player.QuestsRewarded.Add(questId);
        }

        public const string QuestGiftTitle = "Quest reward";

        // ---- achievements: chains (l_Achievement BeforetId) of accrued and of daily ones (counted again each day)

        void DailyReset(Player player)
        {
            if (player.DailyAchievementsDay == DateTime.Today)
                return;
            player.DailyAchievementsDay = DateTime.Today;
            foreach (var r in Rows("l_Achievement").Where(r => CellEnum<AchievementType>(r, "Type") == AchievementType.Daily))
            {
                player.AchievementCounts.Remove(Cell(r, "Id"));
                player.AchievementsRewarded.Remove(Cell(r, "Id"));
            }
        }

        /// <summary>Of each chain of the type, the first achievement not rewarded (or the last one).</summary>
        public List<Dictionary<string, string>> CurrentAchievements(Player player, AchievementType type)
        {
            DailyReset(player);
            var rows = Rows("l_Achievement").Where(r => CellEnum<AchievementType>(r, "Type") == type).ToList();
            var current = new List<Dictionary<string, string>>();
            foreach (var first in rows.Where(r => Cell(r, "BeforetId") == 0))
            {
                var a = first;
                Dictionary<string, string> next;
                while (player.AchievementsRewarded.Contains(Cell(a, "Id")) && (next = rows.FirstOrDefault(r => Cell(r, "BeforetId") == Cell(a, "Id"))) != null)
                    a = next;
                current.Add(a);
            }
            return current;
        }

        public int AchievementCount(Player player, Dictionary<string, string> row)
        {
            int count;
            player.AchievementCounts.TryGetValue(Cell(row, "Id"), out count);
            return count;
        }

        /// <summary>What the player did counts for the current achievements of its code; returns how many of them it completed.</summary>
        public int AchievementAction(Player player, int code, int count)
        {
            int completed = 0;
            foreach (var a in CurrentAchievements(player, AchievementType.Normal).Concat(CurrentAchievements(player, AchievementType.Daily)))
            {
                if ((int)CellEnum<AchievementCode>(a, "Code") != code || player.AchievementsRewarded.Contains(Cell(a, "Id")))
                    continue;
                int before = AchievementCount(player, a), after = Math.Min(Cell(a, "Data"), before + Math.Max(0, count));
                player.AchievementCounts[Cell(a, "Id")] = after;
                if (before < Cell(a, "Data") && after >= Cell(a, "Data"))
                    completed++;
            }
            return completed;
        }

        /// <summary>The reward of a current, completed achievement, given once.</summary>
        public void AchievementCompensate(Account account, Player player, int achieveId)
        {
            var a = CurrentAchievements(player, AchievementType.Normal).Concat(CurrentAchievements(player, AchievementType.Daily))
                .FirstOrDefault(r => Cell(r, "Id") == achieveId);
            if (a == null || player.AchievementsRewarded.Contains(achieveId))
                throw Error(ContentsErrorCode.InvalidAchievementData, "achievement " + achieveId + " not to be rewarded");
            if (AchievementCount(player, a) < Cell(a, "Data"))
                throw Error(ContentsErrorCode.TaskDontComplete, "achievement " + achieveId);
            GiveGoods(account, player, Cell(a, "RewardItemId"), Cell(a, "RewardItemStack"));
            player.AchievementsRewarded.Add(achieveId);
        }
    }
}

namespace GameServer
{
    // Stands in for the game's lobby server: the events that run (the attendance events of l_EventAttendanceMaster), one stamp a day.
    public partial class Lobby
    {
        public partial class Account
        {
            /// <summary>Days stamped of each attendance event and when the last stamp was.</summary>
            public readonly Dictionary<long, int> EventDays = new Dictionary<long, int>();
            public readonly Dictionary<long, DateTime> EventLastStamp = new Dictionary<long, DateTime>();
        }

        const string EventAttendancePrefab = "EventModule_Attendance";

        /// <summary>The attendance events (their day rewards in l_EventAttendance), as the account stands in them; they end with the month.</summary>
        public List<vv_EventElement> Events(Account account)
        {
            return Rows("l_EventAttendanceMaster").Select(r => EventOf(account, long.Parse(r["EventId"])))
                .Concat(EventGachas.Where(g => g.Value.Value > DateTime.Now).Select(g => GachaEventOf(account, g.Key, false))).ToList();
        }

        public vv_EventElement EventOf(Account account, long eventId)
        {
            if (EventGachas.ContainsKey(eventId))
                return GachaEventOf(account, eventId, false);
            var master = Rows("l_EventAttendanceMaster").FirstOrDefault(r => long.Parse(r["EventId"]) == eventId);
            if (master == null)
                throw Error(ContentsErrorCode.NoAttendanceEvent, "event " + eventId);
            int days, total = Rows("l_EventAttendance").Count(d => Cell(d, "AttendanceGroup") == Cell(master, "AttendanceGroup"));
            DateTime last;
            account.EventDays.TryGetValue(eventId, out days);
            bool today = account.EventLastStamp.TryGetValue(eventId, out last) && last.Date == DateTime.Today;
            return new vv_EventElement
            {
                EventId = eventId,
                EvtType = 0,
                State = days >= total || today ? EEventJoinStatus.Completed : EEventJoinStatus.Achieved,
                RewardTable = ERewardTable.Item,
                RewardId = 0,
                EndTime = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).AddMonths(1),
                PrefabName = EventAttendancePrefab,
                IsNew = !today && days < total,
                TitleId = 0,
                TitleInfoId = 0,
                TitleTopId = 0,
                Extension = "{\"attDate\":" + days + ",\"titleInfo\":0}",
            };
        }

        /// <summary>Today's stamp of an attendance event: the next day's item, once a day, until its days are done.</summary>
        public EventResult EventAction(Account account, Player player, long eventId, Random random)
        {
            if (EventGachas.ContainsKey(eventId))
                return GachaDraw(account, player, eventId, random);
            vv_EventElement element = EventOf(account, eventId);
            if (element.State != EEventJoinStatus.Achieved)
                throw Error(ContentsErrorCode.AlreadyRewardedForAttendance, "event " + eventId);
            var master = Rows("l_EventAttendanceMaster").First(r => long.Parse(r["EventId"]) == eventId);
            int days;
            account.EventDays.TryGetValue(eventId, out days);
            var day = Rows("l_EventAttendance").First(d => Cell(d, "AttendanceGroup") == Cell(master, "AttendanceGroup") && Cell(d, "CountValue") == days + 1);
            vt_PlayerItem reward = GiveGoods(account, player, Cell(day, "ItemId"), 1);
            account.EventDays[eventId] = days + 1;
            account.EventLastStamp[eventId] = DateTime.Now;
            return new EventResult { EventElement = EventOf(account, eventId), RewardItems = new List<vt_PlayerItem> { reward }, HasReward = true };
        }
    }
}

namespace GameServer
{
    // Stands in for the game's lobby server: hot-time buffs, those the stand-in ships and those scheduled by whoever runs the server.
    public partial class Lobby
    {
        /// <summary>The hot-time buffs scheduled on this server: each an event element with its end time, its title texts and its icon (PrefabName).</summary>
        public readonly List<vv_EventElement> HotTimes = new List<vv_EventElement>();

        /// <summary>Schedules a hot-time buff from now until its end.</summary>
        public vv_EventElement ScheduleHotTime(long eventId, DateTime end, int titleId, int titleInfoId, string icon)
        {
            var buff = new vv_EventElement
            {
                EventId = eventId, EvtType = 0, State = EEventJoinStatus.Joined, RewardTable = ERewardTable.None, RewardId = 0,
                EndTime = end, PrefabName = icon, IsNew = true, TitleId = titleId, TitleInfoId = titleInfoId, TitleTopId = 0, Extension = "",
            };
            lock (this) HotTimes.Add(buff);
            return buff;
        }

        /// <summary>The scheduled buffs that have not ended.</summary>
        public List<vv_EventElement> RunningHotTimes()
        {
            return HotTimes.Where(b => b.EndTime > DateTime.Now).ToList();
        }

        /// <summary>The rows of a data file that the stand-in ships (Data/*.csv, built into it).</summary>
        static List<Dictionary<string, string>> ShippedRows(string file)
        {
            using (var stream = typeof(Lobby).Assembly.GetManifestResourceStream("GameServer.Data." + file))
            using (var reader = new System.IO.StreamReader(stream))
                return new CSVReader(reader.ReadToEnd()).Rows;
        }

        /// <summary>
        /// From the server's start, the hot times of Data/HotTimes.csv, the event gachas of
        /// Data/EventGachas.csv and the rival ranking of Data/RivalRankings.csv run, each for its Hours.
        /// </summary>
        partial void ScheduleShippedEvents()
        {
            foreach (var r in ShippedRows("RivalRankings.csv"))
                RivalRankingEnd = DateTime.Now.AddHours(Cell(r, "Hours"));
            foreach (var r in ShippedRows("HotTimes.csv"))
                ScheduleHotTime(long.Parse(r["EventId"]), DateTime.Now.AddHours(Cell(r, "Hours")), Cell(r, "TitleId"), Cell(r, "TitleInfoId"), r["Icon"]);
            foreach (var r in ShippedRows("EventGachas.csv"))
                ScheduleEventGacha(long.Parse(r["EventId"]), new EventGachaBox
                {
                    boxItemId = Cell(r, "BoxItemId"), costType = Cell(r, "CostType"), baseCost = Cell(r, "BaseCost"), extraPercent = Cell(r, "ExtraPercent"),
                    daylimit = Cell(r, "DayLimit"), lottomin = Cell(r, "LottoMin"), lottomax = Cell(r, "LottoMax"), lottoseed = Cell(r, "LottoSeed"),
                }, DateTime.Now.AddHours(Cell(r, "Hours")));
        }
    }
}

namespace GameServer
{
    // Stands in for the game's lobby server: event gachas (a draw paid in gold or goldbars that pays a multiple back), those the stand-in ships and those scheduled by whoever runs the server.
    public partial class Lobby
    {
        public partial class Account
        {
            /// <summary>Draws of each event gacha today (and which day that was) and the last draw's pay-out.</summary>
            public readonly Dictionary<long, int> GachaDrawsToday = new Dictionary<long, int>();
            public readonly Dictionary<long, DateTime> GachaDay = new Dictionary<long, DateTime>();
            public readonly Dictionary<long, int> GachaLastLotto = new Dictionary<long, int>();
        }

        const string EventGachaPrefab = "EventModule_Gacha";
        public readonly Dictionary<long, KeyValuePair<EventGachaBox, DateTime>> EventGachas = new Dictionary<long, KeyValuePair<EventGachaBox, DateTime>>();

        /// <summary>Schedules an event gacha until its end.</summary>
        public void ScheduleEventGacha(long eventId, EventGachaBox box, DateTime end)
        {
            lock (this) EventGachas[eventId] = new KeyValuePair<EventGachaBox, DateTime>(box, end);
        }

        int GachaDraws(Account account, long eventId)
        {
            DateTime day;
            int draws;
            return account.GachaDay.TryGetValue(eventId, out day) && day == DateTime.Today && account.GachaDrawsToday.TryGetValue(eventId, out draws) ? draws : 0;
        }

        /// <summary>The event gacha as the account stands in it: drawn up to the box's daily limit (a limit of 0: no limit).</summary>
        vv_EventElement GachaEventOf(Account account, long eventId, bool justDrawn)
        {
            EventGachaBox box = EventGachas[eventId].Key;
            int draws = GachaDraws(account, eventId), lotto;
            account.GachaLastLotto.TryGetValue(eventId, out lotto);
            var state = justDrawn ? EEventJoinStatus.Completed : box.daylimit != 0 && draws >= box.daylimit ? EEventJoinStatus.CannotJoin : EEventJoinStatus.Joined;
            var json = new Newtonsoft.Json.Linq.JObject
            {
                ["gacha"] = new Newtonsoft.Json.Linq.JObject
                {
                    ["box"] = new Newtonsoft.Json.Linq.JObject { ["type"] = 0, ["list"] = Newtonsoft.Json.Linq.JArray.FromObject(new[] { box }) },
                    ["progress"] = Newtonsoft.Json.Linq.JArray.FromObject(new[] { new EventGachaBoxProgress { id = 0, state = (int)state, dayjoin = draws, lotto = lotto } }),
                },
            };
            return new vv_EventElement
            {
                EventId = eventId, EvtType = 0, State = state, RewardTable = ERewardTable.Item, RewardId = box.costType,
                EndTime = EventGachas[eventId].Value, PrefabName = EventGachaPrefab, IsNew = draws == 0,
                TitleId = 0, TitleInfoId = 0, TitleTopId = 0, Extension = json.ToString(Newtonsoft.Json.Formatting.None),
            };
        }

        /// <summary>
        /// One draw: its price is the box's base cost, raised by its extra percent for each draw
        /// made today (as the event page prices it), paid in the box's money (gold or goldbars);
        /// it pays back a multiple (lottomin up to lottomax) of the box's seed in that money.
        /// </summary>
        EventResult GachaDraw(Account account, Player player, long eventId, Random random)
        {
            EventGachaBox box = EventGachas[eventId].Key;
            int draws = GachaDraws(account, eventId);
            if (box.daylimit != 0 && draws >= box.daylimit)
                throw Error(ContentsErrorCode.OverRewardedCountForMiniGame, "event " + eventId);
            int cost = (int)((draws == 0 ? 1 : Math.Pow(box.extraPercent * 0.01f, draws)) * box.baseCost);
            l_Item money = l_Item.List.Find(i => i.Id == box.costType);
            bool gold = money != null && money.SubCategory == ItemSubCategory.Gold, cash = money != null && money.SubCategory == ItemSubCategory.Goldbar;
            if (!gold && !cash)
                throw Error(ContentsErrorCode.ShopProductInvalidCondition, "paid in item " + box.costType);
            if (gold ? player.Row.Gold < cost : account.Row.Cash < cost)
                throw Error(gold ? ContentsErrorCode.NotEnoughGold : ContentsErrorCode.NotEnoughCash);
            if (gold) player.Row.Gold -= cost; else account.Row.Cash -= cost;
            int lotto = random.Next(box.lottomin, box.lottomax) * box.lottoseed;
            vt_PlayerItem reward = GiveGoods(account, player, box.costType, lotto);
            account.GachaDay[eventId] = DateTime.Today;
            account.GachaDrawsToday[eventId] = draws + 1;
            account.GachaLastLotto[eventId] = lotto;
            return new EventResult { EventElement = GachaEventOf(account, eventId, true), RewardItems = new List<vt_PlayerItem> { reward }, HasReward = true };
        }
    }
}
