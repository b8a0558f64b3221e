// Stands in for the game's lobby server: accounts, players and their items, with the rules that make and change them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace GameServer
{
    public partial class Lobby
    {
        public partial class Account
        {
            public vt_Account Row;
            /// <summary>Who signed in: the platform ("Guest") and its id for the user.</summary>
            public string Platform;
            public string PlatformId;
            /// <summary>The token of the last certificate; Join and Restore must bring it.</summary>
            public string Token;
            public bool WithdrawalRequested;
            public bool PushAlarm;
            public bool NightPushAlarm;
            public readonly List<Player> Players = new List<Player>();
        }

        public partial class Player
        {
            public vt_Player Row;
            public vt_PlayerCostume Costume;
            public readonly List<vt_PlayerItem> Items = new List<vt_PlayerItem>();
            public SkillBook SkillBook;
            public int ArenaPoint;
            public readonly Dictionary<int, int> ExtraActions = new Dictionary<int, int>();
        }

        readonly Dictionary<long, Account> accounts = new Dictionary<long, Account>();
        readonly Dictionary<string, Account> byPlatformId = new Dictionary<string, Account>();
        long lastAccountId = 100000;
        long lastPlayerId = 200000;
        long lastItemUiid = 300000;
        Dictionary<int, string> systemValues;

        public IEnumerable<Account> Accounts { get { return accounts.Values; } }

        partial void LoadTables()
        {
            // The rules below use the game's own table code (items, slots, levels), as the game's
            // server did; the client loads the same files again when it starts.
            l_SystemVariable.LoadFromCSV(File.ReadAllText(Path.Combine(tablesFolder, "l_SystemVariable.csv")));
            l_Item.LoadFromCSV(File.ReadAllText(Path.Combine(tablesFolder, "l_Item.csv")));
            l_Weapon.LoadFromCSV(File.ReadAllText(Path.Combine(tablesFolder, "l_Weapon.csv")));
            l_Vehicle.LoadFromCSV(File.ReadAllText(Path.Combine(tablesFolder, "l_Vehicle.csv")));
            l_Character.LoadFromCSV(File.ReadAllText(Path.Combine(tablesFolder, "l_Character.csv")));
            l_Equip.LoadFromCSV(File.ReadAllText(Path.Combine(tablesFolder, "l_Equip.csv")));
            l_Skill.LoadFromCSV(File.ReadAllText(Path.Combine(tablesFolder, "l_Skill.csv")));
            l_PvpMission.LoadFromCSV(File.ReadAllText(Path.Combine(tablesFolder, "l_PvpMission.csv")));
            l_StatType.LoadFromCSV(File.ReadAllText(Path.Combine(tablesFolder, "l_StatType.csv")));
            l_SkilledArrowDamageInc.LoadFromCSV(File.ReadAllText(Path.Combine(tablesFolder, "l_SkilledArrowDamageInc.csv")));
            l_SpecialOptionActive.LoadFromCSV(File.ReadAllText(Path.Combine(tablesFolder, "l_SpecialOptionActive.csv")));
            l_Item.IntegrateData();
            l_Item.LoadDictionary();
            systemValues = Rows("l_SystemVariable").ToDictionary(r => int.Parse(r["Id"]), r => r["Data"]);
        }

        public int SystemValue(SystemVariable id)
        {
            string value;
            if (!systemValues.TryGetValue((int)id, out value))
                throw Error(ContentsErrorCode.UndefinedException, "no system variable " + id);
            return int.Parse(value);
        }

        public static Hwal2Exception Error(ContentsErrorCode code, string why = null)
        {
            return new Hwal2Exception { ErrorCode = code, Why = why ?? code.ToString() };
        }

        // ---- accounts

        /// <summary>
        /// The account of this platform id, made on its first sign-in; a new certificate token each time.
        /// An empty id (a guest after withdrawal: SocialGuest.Disconnect saves it) is an id like any other.
        /// </summary>
        public Account SignIn(string platform, string platformId, string language, string country)
        {
            Account account;
            if (!byPlatformId.TryGetValue(platform + ":" + platformId, out account))
            {
                account = new Account
                {
                    Platform = platform,
                    PlatformId = platformId,
                    Row = new vt_Account
                    {
                        AccountId = ++lastAccountId,
                        LastPlayerId = 0,
                        Cash = SystemValue(SystemVariable.GiveGoldbar),
                        CreateDt = DateTime.Now,
                        LastLoginDt = DateTime.Now,
                        Language = language ?? "",
                        Location = country ?? "",
                    },
                };
                accounts.Add(account.Row.AccountId, account);
                byPlatformId.Add(platform + ":" + platformId, account);
            }
            account.Token = Guid.NewGuid().ToString("N");
            return account;
        }

        /// <summary>The account, if the token is the one its last certificate carried.</summary>
        public Account Authorized(long accountId, string token)
        {
            Account account;
            if (!accounts.TryGetValue(accountId, out account))
                throw Error(ContentsErrorCode.NeedToCreateAccount);
            if (account.Token == null || account.Token != token)
                throw Error(ContentsErrorCode.InvalidToken);
            return account;
        }

        public Account FindAccount(long accountId)
        {
            Account account;
            return accounts.TryGetValue(accountId, out account) ? account : null;
        }

        // ---- players

        public bool NameTaken(string name)
        {
            return accounts.Values.SelectMany(a => a.Players).Any(p => string.Equals(p.Row.PlayerName, name, StringComparison.OrdinalIgnoreCase));
        }

        public void CheckName(string name)
        {
            int min = SystemValue(SystemVariable.CharacterNameStringMin), max = SystemValue(SystemVariable.CharacterNameStringMax);
            if (string.IsNullOrEmpty(name) || name.Length < min || name.Length > max)
                throw Error(ContentsErrorCode.PlaerNameMismatchLengthRule);
            if (!name.All(char.IsLetterOrDigit))
                throw Error(ContentsErrorCode.PlayerNameHasInvalidSpecialCharacter);
            foreach (var row in Rows("l_Prohibited"))
                if (row["Text"].Length > 0 && name.IndexOf(row["Text"], StringComparison.OrdinalIgnoreCase) >= 0)
                    throw Error(ContentsErrorCode.PlayerNameHasProhibitWord);
            if (NameTaken(name))
                throw Error(ContentsErrorCode.PlayernameAlreadyExists);
        }

        /// <summary>
        /// A level 1 player in the first arena rank with the starting gold, the basic face and hair of
        /// the body type, and the starting items of the body type (l_Equip), worn.
        /// </summary>
        public Player CreatePlayer(Account account, BodyType bodyType, string name)
        {
            if (bodyType == BodyType.None || !Enum.IsDefined(typeof(BodyType), bodyType))
                throw Error(ContentsErrorCode.InvalidRequest, "body type " + bodyType);
            CheckName(name);
            int firstArenaRank = Rows("l_ArenaRank").Select(r => int.Parse(r["ArenaRankId"])).DefaultIfEmpty(0).Min();
            var player = new Player
            {
                Row = new vt_Player
                {
                    PlayerId = ++lastPlayerId,
                    AccountId = account.Row.AccountId,
                    PlayerName = name,
                    BodyType = bodyType,
                    Level = 1,
                    Exp = 0,
                    StatPoint = SystemValue(SystemVariable.CharacterBaseStatPoint),
                    Gold = SystemValue(SystemVariable.GiveGold),
                    Inventory = SystemValue(SystemVariable.InventoryCount),
                    ArenaRank = firstArenaRank,
                    TopArenaRank = firstArenaRank,
                    TotalSkillPages = 1,
                    CurrentSkillPages = 0,
                    Face = BasicLook(bodyType, true),
                    Hair = BasicLook(bodyType, false),
                    ShowHelmetCostume = true,
                    ShowChestCostume = true,
                    ShowArmsCostume = true,
                    ShowBootsCostume = true,
                    CreateDt = DateTime.Now,
                    LastLoginDt = DateTime.Now,
                    LastLevelupDt = DateTime.Now,
                },
                SkillBook = new SkillBook { Pages = new List<SkillPage> { new SkillPage { Skills = new List<vt_StatOption>() } }, SelectedPage = 0, SkillPoints = 0 },
            };
            foreach (l_Equip start in l_Equip.List.Where(e => e.BodyType == bodyType))
                GiveItem(player, start.ItemId, start.ItemStack, true);
            player.Costume = vt_PlayerCostume.CreatePlayerCostume(player.Row.PlayerId, bodyType, null,
                player.Items.Where(i => l_Item.GetEquipSlotType(l_Item.List.Find(e => e.Id == i.ItemId)) != EquipSlotType.None).ToList());
            account.Players.Add(player);
            account.Row.LastPlayerId = player.Row.PlayerId;
            return player;
        }

        int BasicLook(BodyType bodyType, bool face)
        {
            switch (bodyType)
            {
                case BodyType.Small: return SystemValue(face ? SystemVariable.SlimBasicFace : SystemVariable.SlimBasicHair);
                case BodyType.Big: return SystemValue(face ? SystemVariable.HeavyBasicFace : SystemVariable.HeavyBasicHair);
                default: return SystemValue(face ? SystemVariable.StandardBasicFace : SystemVariable.StandardBasicHair);
            }
        }

        /// <summary>A new item of the table's kind, with its base stat at the table's minimum.</summary>
        public vt_PlayerItem GiveItem(Player player, int itemId, int count, bool first = false)
        {
            l_Item template = l_Item.List.Find(e => e.Id == itemId);
            if (template == null)
                throw Error(ContentsErrorCode.ItemDoesNotExist, "item " + itemId);
            var item = new vt_PlayerItem
            {
                ItemUiid = ++lastItemUiid,
                ItemId = itemId,
                PlayerId = player.Row.PlayerId,
                Count = count,
                Rank = template.Rank,
                Elv = 1,
                CreateDt = DateTime.Now,
                BaseStatType = template.BaseOptionType,
                BaseStatValue = template.BaseOptionValueMin,
                OrigBaseStatValue = template.BaseOptionValueMin,
                NormalOptionType = template.NormalOptionType,
                NormalOptionValue = template.NormalOptionValueMin,
                SpecialOption01 = template.SpecialOption1,
                SpecialOption02 = template.SpecialOption2,
                Quality = 1,
                IsNew = !first,
            };
            player.Items.Add(item);
            return item;
        }

        public Player FindPlayer(Account account, long playerId)
        {
            Player player = account.Players.FirstOrDefault(p => p.Row.PlayerId == playerId);
            if (player == null)
                throw Error(ContentsErrorCode.MyPlayerInfoUnInitialized, "no player " + playerId + " in account " + account.Row.AccountId);
            return player;
        }

        /// <summary>A name made of a first and a last name of the language's tables that no player has yet.</summary>
        public string MakeName(string language, Random random)
        {
            string suffix = NameTableSuffix(language);
            var first = Rows("l_FirstName_" + suffix).Select(r => r["Text"]).Where(t => t.Length > 0).ToList();
            var last = Rows("l_LastName_" + suffix).Select(r => r["Text"]).Where(t => t.Length > 0).ToList();
            if (first.Count == 0 || last.Count == 0)
                throw Error(ContentsErrorCode.UndefinedException, "no name table for " + language);
            for (int tries = 0; tries < 100; tries++)
            {
                string name = first[random.Next(first.Count)] + last[random.Next(last.Count)];
                if (!NameTaken(name))
                    return name;
            }
            throw Error(ContentsErrorCode.PlayernameAlreadyExists);
        }

        static string NameTableSuffix(string language)
        {
            switch ((language ?? "").ToUpperInvariant())
            {
                case "KO": return "Kr";
                case "JA": return "Ja";
                case "TH": return "Th";
                case "VI": return "Vi";
                case "UG": return "UG";
                case "ZH_CN": return "CN";
                case "ZH_TW": return "TW";
                default: return "En";
            }
        }
    }
}
