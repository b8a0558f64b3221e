// Stands in for the game's lobby server: the rules of the player's items (equip, lock, sell, slots, enchant, evolve, mix and break materials, arena time boxes), from the game's tables.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace GameServer
{
    public partial class Lobby
    {
        public partial class Player
        {
            /// <summary>The arena chests the player holds (won in the arena, or given by a test).</summary>
            public readonly List<TimeBox> TimeBoxes = new List<TimeBox>();
            /// <summary>Ranked wins counted toward the next arena chest.</summary>
            public int ArenaBoxWins;
        }

        readonly Random boxRandom = new Random();

        bool itemTablesLoaded;

        /// <summary>The tables the item rules read, besides those LobbyState.cs loads; loaded on first use.</summary>
        public void LoadItemTables()
        {
            if (itemTablesLoaded)
                return;
            l_Enchant.LoadFromCSV(File.ReadAllText(Path.Combine(tablesFolder, "l_Enchant.csv")));
            l_Enchant.LoadDictionary();
            l_Evolution.LoadFromCSV(File.ReadAllText(Path.Combine(tablesFolder, "l_Evolution.csv")));
            l_Disassemble.LoadFromCSV(File.ReadAllText(Path.Combine(tablesFolder, "l_Disassemble.csv")));
            l_ItemGroup.LoadFromCSV(File.ReadAllText(Path.Combine(tablesFolder, "l_ItemGroup.csv")));
            l_SpecialOption.LoadFromCSV(File.ReadAllText(Path.Combine(tablesFolder, "l_SpecialOption.csv")));
            itemTablesLoaded = true;
        }

        static bool IsGear(vt_PlayerItem item)
        {
            ItemMainCategory category = item.Item.MainCategory;
            return category == ItemMainCategory.Weapon || category == ItemMainCategory.Armor
                || category == ItemMainCategory.Costume || category == ItemMainCategory.Vehicle;
        }

        static bool IsMaterial(l_Item item)
        {
            return item.MainCategory == ItemMainCategory.WeaponMaterial || item.MainCategory == ItemMainCategory.ItemMaterial
                || item.MainCategory == ItemMainCategory.VehicleMaterial;
        }

        public vt_PlayerItem OwnedItem(Player player, long itemUiid)
        {
            vt_PlayerItem item = player.Items.FirstOrDefault(i => i.ItemUiid == itemUiid);
            if (item == null)
                throw Error(ContentsErrorCode.ItemDoesNotExist, "item " + itemUiid);
            return item;
        }

        public static bool IsEquipped(Player player, long itemUiid)
        {
            return itemUiid != 0 && player.Costume.AllItemUiids.Contains(itemUiid);
        }

        /// <summary>The gear that takes inventory slots: what is not worn (as the client counts it).</summary>
        public static int UsedSlots(Player player)
        {
            return player.Items.Count(i => IsGear(i) && !IsEquipped(player, i.ItemUiid));
        }

        /// <summary>An item that may be spent or sold: owned, not worn, not locked.</summary>
        vt_PlayerItem FreeItem(Player player, long itemUiid)
        {
            vt_PlayerItem item = OwnedItem(player, itemUiid);
            if (IsEquipped(player, itemUiid))
                throw Error(ContentsErrorCode.InvalidRequest, "item " + itemUiid + " is worn");
            if (item.IsLocked)
                throw Error(ContentsErrorCode.InvalidRequest, "item " + itemUiid + " is locked");
            return item;
        }

        static void Pay(Account account, Player player, ItemSubCategory coin, long amount)
        {
            if (amount <= 0)
                return;
            switch (coin)
            {
                case ItemSubCategory.Gold:
                    if (player.Row.Gold < amount)
                        throw Error(ContentsErrorCode.NotEnoughGold);
                    player.Row.Gold -= amount;
                    break;
                case ItemSubCategory.Goldbar:
                    if (account.Row.Cash < amount)
                        throw Error(ContentsErrorCode.NotEnoughCash);
                    account.Row.Cash -= amount;
                    break;
                default:
                    throw Error(ContentsErrorCode.InvalidRequest, "no payment in " + coin);
            }
        }

        static void Credit(Account account, Player player, ItemSubCategory coin, long amount)
        {
            switch (coin)
            {
                case ItemSubCategory.Gold: player.Row.Gold += amount; break;
                case ItemSubCategory.Goldbar: account.Row.Cash += amount; break;
                case ItemSubCategory.FreeCash: player.Row.FreeMarketPoint += (int)amount; break;
            }
        }

        /// <summary>How many of a stackable item the player holds, over all its stacks.</summary>
        static int Held(Player player, int itemId)
        {
            return player.Items.Where(i => i.ItemId == itemId).Sum(i => i.Count);
        }

        /// <summary>Takes count of a stackable item from its stacks; empty stacks go.</summary>
        static void Take(Player player, int itemId, int count)
        {
            if (Held(player, itemId) < count)
                throw Error(ContentsErrorCode.NotEnoughMaterialItem, "item " + itemId);
            foreach (vt_PlayerItem stack in player.Items.Where(i => i.ItemId == itemId).ToList())
            {
                int taken = Math.Min(stack.Count, count);
                stack.Count -= taken;
                count -= taken;
                if (stack.Count == 0)
                    player.Items.Remove(stack);
                if (count == 0)
                    break;
            }
        }

        /// <summary>Gives items: money goes to the purse, a stackable item onto its stack, gear one item each.</summary>
        List<vt_PlayerItem> Give(Account account, Player player, int itemId, int count)
        {
            l_Item template = l_Item.List.Find(e => e.Id == itemId);
            if (template == null)
                throw Error(ContentsErrorCode.ItemDoesNotExist, "item " + itemId);
            if (template.MainCategory == ItemMainCategory.Money)
            {
                Credit(account, player, template.SubCategory, count);
                return new List<vt_PlayerItem> { new vt_PlayerItem { ItemId = itemId, Count = count, PlayerId = player.Row.PlayerId, Rank = template.Rank, CreateDt = DateTime.Now } };
            }
            if (template.Stack > 1)
            {
                vt_PlayerItem stack = player.Items.FirstOrDefault(i => i.ItemId == itemId);
                if (stack == null)
                    return new List<vt_PlayerItem> { GiveItem(player, itemId, count) };
                stack.Count += count;
                stack.IsNew = true;
                return new List<vt_PlayerItem> { stack };
            }
            return Enumerable.Range(0, count).Select(_ => GiveItem(player, itemId, 1)).ToList();
        }

        // ---- equip, lock, look

        /// <summary>Wears an owned item in its slot (armor and costumes of the player's body type; the player's level must fit it).</summary>
        public vt_PlayerCostume Equip(Player player, long itemUiid)
        {
            vt_PlayerItem item = OwnedItem(player, itemUiid);
            l_Item template = item.Item;
            if (l_Item.GetEquipSlotType(template) == EquipSlotType.None)
                throw Error(ContentsErrorCode.UnhandledEquipSlot, "item " + item.ItemId);
            bool worn = template.MainCategory == ItemMainCategory.Armor || template.MainCategory == ItemMainCategory.Costume;
            if (worn && template.BodyType != BodyType.None && template.BodyType != player.Row.BodyType)
                throw Error(ContentsErrorCode.BodyTypesDoNotMach);
            if (template.Plv > player.Row.Level)
                throw Error(ContentsErrorCode.NotEnoughLevel);
            vt_PlayerCostume.Equip(player.Costume, item);
            item.IsNew = false;
            return player.Costume;
        }

        /// <summary>Takes off a worn costume; gear is only ever changed for other gear.</summary>
        public vt_PlayerCostume UnEquip(Player player, long itemUiid)
        {
            vt_PlayerItem item = OwnedItem(player, itemUiid);
            if (!IsEquipped(player, itemUiid))
                throw Error(ContentsErrorCode.CantFindItemFromCostume);
            if (item.Item.MainCategory != ItemMainCategory.Costume)
                throw Error(ContentsErrorCode.InvalidRequest, "gear is not taken off");
            return vt_PlayerCostume.UnEquip(player.Costume, item, player.Row.BodyType, player.Items);
        }

        public vt_PlayerItem SetLock(Player player, long itemUiid, bool locked)
        {
            vt_PlayerItem item = OwnedItem(player, itemUiid);
            item.IsLocked = locked;
            return item;
        }

        public vt_Player SetCostumeLook(Player player, bool helmet, bool chest, bool arms, bool boots)
        {
            player.Row.ShowHelmetCostume = helmet;
            player.Row.ShowChestCostume = chest;
            player.Row.ShowArmsCostume = arms;
            player.Row.ShowBootsCostume = boots;
            return player.Row;
        }

        // ---- sell, slots

        /// <summary>Sells items (whole stacks) for their table price; worn and locked items are refused, and nothing is sold then.</summary>
        public void Sell(Account account, Player player, IEnumerable<long> itemUiids)
        {
            List<long> uiids = (itemUiids ?? Enumerable.Empty<long>()).Distinct().ToList();
            if (uiids.Count == 0)
                throw Error(ContentsErrorCode.InvalidRequest, "nothing to sell");
            List<vt_PlayerItem> items = uiids.Select(u => FreeItem(player, u)).ToList();
            foreach (vt_PlayerItem item in items)
            {
                Credit(account, player, item.Item.SellCoinType, (long)item.Item.SellCoinCount * item.Count);
                player.Items.Remove(item);
            }
        }

        /// <summary>Sells every stack of a material.</summary>
        public void SellMaterial(Account account, Player player, int itemId)
        {
            List<vt_PlayerItem> stacks = player.Items.Where(i => i.ItemId == itemId).ToList();
            if (stacks.Count == 0)
                throw Error(ContentsErrorCode.MaterialItemDoesNotExist, "item " + itemId);
            if (!IsMaterial(stacks[0].Item))
                throw Error(ContentsErrorCode.InvalideMainCategory, "item " + itemId + " is no material");
            Sell(account, player, stacks.Select(s => s.ItemUiid));
        }

        /// <summary>Adds InventoryAddCount slots for InventoryAddPrice gold bars, up to InventoryAddLimited purchases.</summary>
        public vt_Player BuyInventory(Account account, Player player)
        {
            int count = SystemValue(SystemVariable.InventoryCount), add = SystemValue(SystemVariable.InventoryAddCount);
            int limit = SystemValue(SystemVariable.InventoryAddLimited), price = SystemValue(SystemVariable.InventoryAddPrice);
            if (player.Row.Inventory >= count + limit * add)
                throw Error(ContentsErrorCode.MaxInventoryReached);
            Pay(account, player, ItemSubCategory.Goldbar, price);
            player.Row.Inventory += add;
            return player.Row;
        }

        // ---- enchant

        static l_Enchant EnchantRow(vt_PlayerItem item)
        {
            l_Enchant row;
            return l_Enchant.DicTable.TryGetValue(new EnchantKey(item.Item.EnchantCategory, item.Elv), out row) ? row : null;
        }

        /// <summary>The item's base stat at its enchant level: the original stat times the level's percent.</summary>
        static void ApplyEnchantLevel(vt_PlayerItem item)
        {
            l_Enchant row = EnchantRow(item);
            if (row != null)
                item.BaseStatValue = vt_PlayerItemCalc.GetEnchantItemOriginal(item, row);
        }

        /// <summary>
        /// Feeds materials of the target's kind to it: each gives the exp of its own level's row and
        /// costs that row's coins; the target rises while its exp covers its level's need, and
        /// stops at the last level (a row needing 0).
        /// </summary>
        public void Enchant(Player player, long itemUiid, List<long> materialUiids)
        {
            LoadItemTables();
            vt_PlayerItem target = OwnedItem(player, itemUiid);
            l_Enchant level = EnchantRow(target);
            if (level == null || level.NeedExp == 0)
                throw Error(ContentsErrorCode.MaxElvReached);
            List<long> uiids = (materialUiids ?? new List<long>()).Distinct().ToList();
            if (uiids.Count == 0)
                throw Error(ContentsErrorCode.NotEnoughtMaterialForEnchant);
            if (uiids.Count > SystemValue(SystemVariable.EnchantMaterialCount) || uiids.Contains(itemUiid))
                throw Error(ContentsErrorCode.InvalidRequest, "materials");
            List<vt_PlayerItem> materials = uiids.Select(u => FreeItem(player, u)).ToList();
            if (materials.Any(m => m.Item.SubCategory != target.Item.SubCategory))
                throw Error(ContentsErrorCode.InvalideSubCategory);
            int exp = 0, cost = 0;
            foreach (vt_PlayerItem material in materials)
            {
                l_Enchant row = EnchantRow(material);
                if (row == null)
                    continue;
                exp += row.MaterialExp;
                cost += row.CoinCount;
            }
            Pay(null, player, ItemSubCategory.Gold, cost);
            foreach (vt_PlayerItem material in materials)
                player.Items.Remove(material);
            target.Exp += exp;
            for (level = EnchantRow(target); level != null && level.NeedExp > 0 && target.Exp >= level.NeedExp; level = EnchantRow(target))
            {
                target.Exp -= level.NeedExp;
                target.Elv++;
            }
            if (level == null || level.NeedExp == 0)
                target.Exp = 0;
            ApplyEnchantLevel(target);
        }

        /// <summary>
        /// One level at once for the row's OnlyCoinCount gold; not past EnchantMaxLevel, the
        /// table's last level or the player's level.
        /// </summary>
        public void EnchantImmediately(Player player, long itemUiid)
        {
            LoadItemTables();
            vt_PlayerItem target = OwnedItem(player, itemUiid);
            l_Enchant level = l_Enchant.List.Find(x => x.EnchantCategory == target.Item.EnchantCategory && x.Enchant == target.Elv && x.Rank == target.Rank);
            if (level == null || level.NeedExp == 0 || level.OnlyCoinCount <= 0 || target.Elv >= SystemValue(SystemVariable.EnchantMaxLevel))
                throw Error(ContentsErrorCode.MaxElvReached);
            if (target.Elv >= player.Row.Level)
                throw Error(ContentsErrorCode.NotEnoughLevel);
            Pay(null, player, ItemSubCategory.Gold, level.OnlyCoinCount);
            target.Elv++;
            target.Exp = 0;
            ApplyEnchantLevel(target);
        }

        // ---- evolve, mix, break

        /// <summary>
        /// Turns the item into its next stage (l_Item EvolutionItemId) for the l_Evolution row of
        /// its kind and rank: the row's materials, NeedItemCount other items of the same category
        /// and rank, and its coins. The enchant level carries over.
        /// </summary>
        public void Evolve(Player player, long itemUiid, List<long> itemUiids)
        {
            LoadItemTables();
            vt_PlayerItem target = OwnedItem(player, itemUiid);
            l_Evolution row = l_Evolution.List.Find(x => x.SubCategory == target.Item.SubCategory && x.Rank == target.Rank);
            if (target.Item.EvolutionItemId == 0 || row == null)
                throw Error(ContentsErrorCode.MaxRankReached);
            List<long> uiids = (itemUiids ?? new List<long>()).Distinct().ToList();
            if (uiids.Count != row.NeedItemCount || uiids.Contains(itemUiid))
                throw Error(ContentsErrorCode.NotEnoughMaterialForUpRank);
            List<vt_PlayerItem> spent = uiids.Select(u => FreeItem(player, u)).ToList();
            if (spent.Any(i => i.Item.MainCategory != target.Item.MainCategory || i.Rank != target.Rank))
                throw Error(ContentsErrorCode.NotEnoughMaterialForUpRank);
            for (int i = 0; i < row.MaterialId.Count; i++)
                if (row.MaterialId[i] != 0 && Held(player, row.MaterialId[i]) < row.MaterialCount[i])
                    throw Error(ContentsErrorCode.NotEnoughMaterialItem, "item " + row.MaterialId[i]);
            Pay(null, player, row.CoinType, row.CoinCount);
            for (int i = 0; i < row.MaterialId.Count; i++)
                if (row.MaterialId[i] != 0)
                    Take(player, row.MaterialId[i], row.MaterialCount[i]);
            foreach (vt_PlayerItem item in spent)
                player.Items.Remove(item);
            target.evolute();
            l_Item next = target.Item;
            target.OrigBaseStatValue = vt_PlayerItemCalc.GetBaseOptionValue(target, next);
            // The next stage has its own enchant table: the level is kept where that table has it.
            while (target.Elv > 1 && EnchantRow(target) == null)
                target.Elv--;
            ApplyEnchantLevel(target);
            target.IsNew = true;
        }

        /// <summary>
        /// Makes count of a material from the one a rank below (the material whose EvolutionItemId
        /// it is): the l_Evolution row of that one's kind and rank takes MaterialCount1 and
        /// CoinCount for each.
        /// </summary>
        public void Mix(Account account, Player player, int itemId, int count)
        {
            LoadItemTables();
            l_Item source = l_Item.List.Find(x => x.EvolutionItemId == itemId && IsMaterial(x));
            if (count <= 0 || source == null)
                throw Error(ContentsErrorCode.InvalidRequest, "mix " + itemId + " x" + count);
            l_Evolution row = l_Evolution.List.Find(x => x.SubCategory == source.SubCategory && x.Rank == source.Rank);
            if (row == null)
                throw Error(ContentsErrorCode.InvalidRequest, "no mix for " + itemId);
            if (Held(player, source.Id) < row.MaterialCount1 * count)
                throw Error(ContentsErrorCode.NotEnoughMaterialItem);
            Pay(account, player, row.CoinType, (long)row.CoinCount * count);
            Take(player, source.Id, row.MaterialCount1 * count);
            Give(account, player, itemId, count);
        }

        /// <summary>Breaks count of a material into its l_Disassemble result, for CoinCount each.</summary>
        public void Break(Account account, Player player, int itemId, int count)
        {
            LoadItemTables();
            l_Disassemble row = l_Disassemble.List.Find(x => x.ItemId == itemId);
            if (count <= 0 || row == null || row.ResultItemId == 0)
                throw Error(ContentsErrorCode.InvalidRequest, "break " + itemId + " x" + count);
            if (Held(player, itemId) < count)
                throw Error(ContentsErrorCode.NotEnoughMaterialItem);
            Pay(account, player, row.CoinType, (long)row.CoinCount * count);
            Take(player, itemId, count);
            Give(account, player, row.ResultItemId, row.ResultItemCount * count);
        }

        // ---- arena time boxes

        /// <summary>A new locked box of the item (an ArenaBox of l_Item) in a free slot (ArenaBoxSlotMax).</summary>
        public TimeBox GiveTimeBox(Player player, int itemId)
        {
            l_Item template = l_Item.List.Find(e => e.Id == itemId);
            if (template == null || template.SubCategory != ItemSubCategory.ArenaBox)
                throw Error(ContentsErrorCode.ItemDoesNotExist, "box " + itemId);
            if (player.TimeBoxes.Count >= SystemValue(SystemVariable.ArenaBoxSlotMax))
                throw Error(ContentsErrorCode.MaxItemCountReached, "no free box slot");
            var box = new TimeBox { ItemId = itemId, Itemuiid = ++lastItemUiid, State = TimeBox.cnst_iBoxStateLocked, OpenTime = DateTime.Now };
            player.TimeBoxes.Add(box);
            return box;
        }

        /// <summary>
        /// A ranked battle's end for the arena chests: a win counts toward the next chest; at
        /// ConditionWinCountGetArenaBox wins, with a slot free, the chest of the player's arena is
        /// given (drawn by rate from the l_ItemGroup group that l_ArenaPvpReward's
        /// ArenaBoxRewardGroupId names, rows of that arena or of any) and the count starts again;
        /// with every slot taken the count waits, full. The answer carries the new chest and the
        /// count as it stood at the end (full when a chest was given), as the result form shows them.
        /// </summary>
        public GetTimeBoxResult ArenaBoxReward(Player player, bool rankedWin)
        {
            LoadItemTables();
            var result = new GetTimeBoxResult { Boxes = new List<TimeBox>(), StarBoxRewardCoolTimeStamp = DateTime.Now, Extras = new List<Extra>(), Buffs = new List<Buff>() };
            int needed = Math.Max(1, SystemValue(SystemVariable.ConditionWinCountGetArenaBox));
            if (rankedWin)
                player.ArenaBoxWins = Math.Min(needed, player.ArenaBoxWins + 1);
            result.ArenaBoxRewardBattleCount = player.ArenaBoxWins;
            var reward = Rows("l_ArenaPvpReward").FirstOrDefault(r => Cell(r, "ArenaRank") == player.Row.ArenaRank);
            if (!rankedWin || player.ArenaBoxWins < needed || reward == null || player.TimeBoxes.Count >= SystemValue(SystemVariable.ArenaBoxSlotMax))
                return result;
            var group = l_ItemGroup.List.Where(g => g.RewardGroup == Cell(reward, "ArenaBoxRewardGroupId") && g.Rate > 0
                && (g.Arena == -1 || g.Arena == player.Row.ArenaRank)).ToList();
            if (group.Count == 0)
                return result;
            int roll = boxRandom.Next(group.Sum(g => g.Rate));
            result.Boxes.Add(GiveTimeBox(player, group.First(g => (roll -= g.Rate) < 0).ItemID));
            player.ArenaBoxWins = 0;
            return result;
        }

        /// <summary>
        /// The boxes as they stand now: an opening box whose time has come is unlocked; a locked box
        /// would open its whole CoolTime from now (what opening it at once is priced by).
        /// </summary>
        public List<TimeBox> TimeBoxes(Player player)
        {
            foreach (TimeBox box in player.TimeBoxes)
            {
                if (box.State == TimeBox.cnst_iBoxStateOpening && box.OpenTime <= DateTime.Now)
                    box.State = TimeBox.cnst_iBoxStateUnLocked;
                if (box.State == TimeBox.cnst_iBoxStateLocked)
                    box.OpenTime = DateTime.Now.AddSeconds(l_Item.List.Find(e => e.Id == box.ItemId).CoolTime);
            }
            return player.TimeBoxes;
        }

        TimeBox FindBox(Player player, long itemUiid)
        {
            TimeBox box = TimeBoxes(player).FirstOrDefault(b => b.Itemuiid == itemUiid);
            if (box == null)
                throw Error(ContentsErrorCode.NotFoundBox);
            return box;
        }

        /// <summary>Starts a locked box's countdown (its l_Item CoolTime); one box opens at a time.</summary>
        public void StartTimeBox(Player player, long itemUiid)
        {
            TimeBox box = FindBox(player, itemUiid);
            if (box.State != TimeBox.cnst_iBoxStateLocked)
                throw Error(ContentsErrorCode.AlreadyOpenedBox);
            if (player.TimeBoxes.Any(b => b.State == TimeBox.cnst_iBoxStateOpening))
                throw Error(ContentsErrorCode.AlreadyOpeningOtherBox);
            box.State = TimeBox.cnst_iBoxStateOpening;
            box.OpenTime = DateTime.Now.AddSeconds(l_Item.List.Find(e => e.Id == box.ItemId).CoolTime);
        }

        /// <summary>Opens an unlocked box: its reward group (l_ItemGroup of its RewardGroup) is given and the slot is freed.</summary>
        public List<vt_PlayerItem> OpenTimeBox(Account account, Player player, long itemUiid)
        {
            TimeBox box = FindBox(player, itemUiid);
            if (box.State != TimeBox.cnst_iBoxStateUnLocked && box.State != TimeBox.cnst_iBoxStateFreeUnLocked
                && box.State != TimeBox.cnst_iBoxStateImediateBufUnLocked)
                throw Error(ContentsErrorCode.LockedBox);
            return Open(account, player, box);
        }

        /// <summary>
        /// Opens a box at once for gold bars: InstantCompletG per InstantCompletK seconds it still
        /// has to wait (a locked box its whole CoolTime), rounded up, as the client prices it.
        /// </summary>
        public List<vt_PlayerItem> OpenTimeBoxNow(Account account, Player player, long itemUiid)
        {
            TimeBox box = FindBox(player, itemUiid);
            double seconds = box.State == TimeBox.cnst_iBoxStateLocked ? l_Item.List.Find(e => e.Id == box.ItemId).CoolTime
                : box.State == TimeBox.cnst_iBoxStateOpening ? Math.Max(0, (box.OpenTime - DateTime.Now).TotalSeconds) : 0;
            int price = (int)Math.Ceiling(SystemValue(SystemVariable.InstantCompletG) * seconds / SystemValue(SystemVariable.InstantCompletK));
            Pay(account, player, ItemSubCategory.Goldbar, price);
            return Open(account, player, box);
        }

        /// <summary>Opens a box whose player watched an ad to its end (the client shows the ad).</summary>
        public List<vt_PlayerItem> OpenTimeBoxForAd(Account account, Player player, long itemUiid)
        {
            TimeBox box = FindBox(player, itemUiid);
            return Open(account, player, box);
        }

        List<vt_PlayerItem> Open(Account account, Player player, TimeBox box)
        {
            LoadItemTables();
            if (UsedSlots(player) >= player.Row.Inventory)
                throw Error(ContentsErrorCode.InventoryIsFull);
            int group = l_Item.List.Find(e => e.Id == box.ItemId).RewardGroup;
            var given = new List<vt_PlayerItem>();
            foreach (l_ItemGroup reward in l_ItemGroup.List.Where(g => g.RewardGroup == group))
                given.AddRange(Give(account, player, reward.ItemID, reward.Count));
            player.TimeBoxes.Remove(box);
            return given;
        }
    }
}
