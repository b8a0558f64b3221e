/*
 * Holds item table rows loaded from CSV text, merges vehicle and weapon rows into the same list,
 * and indexes them by Id for lookup. LoadFromCSV replaces List and restarts the running checksum
 * secureHashedValue. IntegrateData appends converted l_Vehicle and l_Weapon rows through
 * AddToForSecure. LoadDictionary then builds DicTable from List, so find and tryFind see only rows
 * present when it last ran. Every shown path that changes List also updates secureHashedValue, and
 * verifySecure recomputes the XOR of the numeric and enum fields over List from the same seed and
 * compares the two.
 */
using ZENVIRIX;
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[Serializable]
[Table("l_Item")]
public class l_Item
{
	/// <summary>
	/// Each field below is exposed through a same-named property, and SetFieldValues and the merge
	/// methods write through those properties rather than the fields.
	/// </summary>
	[PacketSerializeField] [SerializeField] int id;
	[PacketSerializeField] [SerializeField] ItemMainCategory mainCategory;
	[PacketSerializeField] [SerializeField] string mainCateName;
	[PacketSerializeField] [SerializeField] ItemSubCategory subCategory;
	[PacketSerializeField] [SerializeField] string subCateName;
	[PacketSerializeField] [SerializeField] BodyType bodyType;
	[PacketSerializeField] [SerializeField] int plv;
	[PacketSerializeField] [SerializeField] int exp;
	[PacketSerializeField] [SerializeField] int tier;
	[PacketSerializeField] [SerializeField] int rank;
	[PacketSerializeField] [SerializeField] int stack;
	[PacketSerializeField] [SerializeField] ItemSubCategory sellCoinType;
	[PacketSerializeField] [SerializeField] int sellCoinCount;
	[PacketSerializeField] [SerializeField] int rewardGroup;
	[PacketSerializeField] [SerializeField] int arenaRank;
	[PacketSerializeField] [SerializeField] int coolTime;
	[PacketSerializeField] [SerializeField] int skillId1;
	[PacketSerializeField] [SerializeField] int skillId2;
	[PacketSerializeField] [SerializeField] int skillId3;
	[PacketSerializeField] [SerializeField] int socketCount;
	[PacketSerializeField] [SerializeField] StatOption baseOptionType;
	[PacketSerializeField] [SerializeField] int baseOptionValueMin;
	[PacketSerializeField] [SerializeField] int baseOptionValueMax;
	[PacketSerializeField] [SerializeField] StatOption normalOptionType;
	[PacketSerializeField] [SerializeField] int normalOptionValueMin;
	[PacketSerializeField] [SerializeField] int normalOptionValueMax;
	/// <summary>
	/// Backing store for SpecialOption1 and SpecialOption2, which read indices 0 and 1, so it must
	/// keep at least two elements; it starts as [0, 0]. Unlike the fields around it, it has no
	/// PacketSerializeField attribute.
	/// </summary>
	[SerializeField] public List<int> SpecialOption = Enumerable.Range(0, 2).Select(e => 0).ToList();
	[PacketSerializeField] [SerializeField] int evolutionItemId;
	[PacketSerializeField] [SerializeField] int enchantCategory;
	[PacketSerializeField] [SerializeField] ItemSubCategory randomStatCoinType;
	[PacketSerializeField] [SerializeField] int randomStatCoinCount;
	[PacketSerializeField] [SerializeField] int assetGroup;
	[PacketSerializeField] [SerializeField] string assetName;
	[PacketSerializeField] [SerializeField] string battlePrefab;
	[PacketSerializeField] [SerializeField] int audioItemId;
	[PacketSerializeField] [SerializeField] int setItemId;

	/// <summary>
	/// Item ids that GetConsumablleItemIdForBot picks from.
	/// </summary>
	static List<int> ms_lstConsumableItems = new List<int> {20007, 20008, 20009, 20010};

	/// <summary>
	/// Id-to-row index that LoadDictionary replaces as a whole; it is null until a load with at
	/// least one row has run.
	/// </summary>
	public static Dictionary<int, l_Item> DicTable { get; set; }

	/// <summary>
	/// Looks up by Id and turns a missing key into a Hwal2Exception with
	/// ContentsErrorCode.ItemDoesNotExist, so callers get the game's error code instead of
	/// KeyNotFoundException; DicTable must already be built.
	/// </summary>
	public static l_Item find(int itemId)
	{
		try {
			return DicTable[itemId];
		} catch (KeyNotFoundException) {
			throw new Hwal2Exception { ErrorCode = ContentsErrorCode.ItemDoesNotExist };
		}
	}
	/// <summary>
	/// Non-throwing lookup: returns null when itemId is absent, so callers must check the result.
	/// </summary>
	public static l_Item tryFind(int itemId)
	{
		l_Item item = null;
		DicTable.TryGetValue(itemId, out item);
		return item;
	}
	/// <summary>
	/// Builds a fresh dictionary and swaps it in whole, so readers never see a half-filled
	/// DicTable. An empty List leaves the previous DicTable untouched, and a duplicate Id makes
	/// Dictionary.Add throw ArgumentException before the swap. Call it after LoadFromCSV and
	/// IntegrateData so merged rows are indexed.
	/// </summary>
	public static void LoadDictionary() {
		if (List.Count == 0)
			return;
		var newDic = new Dictionary<int, l_Item>();
		List.ForEach((x) => {
			newDic.Add(x.Id, x);
		});
		DicTable = newDic;
	}

	/// <summary>
	/// Id is the table key, is not database-generated, and is left out of the checksum.
	/// </summary>
	[DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
	[Column(Order=0)]
	[Key]
	public int Id { get { return id; } set { id = value; } }
	public ItemMainCategory MainCategory { get { return mainCategory; } set { mainCategory = value; } }
	public string MainCateName { get { return mainCateName; } set { mainCateName = value; } }
	public ItemSubCategory SubCategory { get { return subCategory; } set { subCategory = value; } }
	public string SubCateName { get { return subCateName; } set { subCateName = value; } }
	public BodyType BodyType { get { return bodyType; } set { bodyType = value; } }
	public int Plv { get { return plv; } set { plv = value; } }
	public int Exp { get { return exp; } set { exp = value; } }
	public int Tier { get { return tier; } set { tier = value; } }
	public int Rank { get { return rank; } set { rank = value; } }
	public int Stack { get { return stack; } set { stack = value; } }
	public ItemSubCategory SellCoinType { get { return sellCoinType; } set { sellCoinType = value; } }
	public int SellCoinCount { get { return sellCoinCount; } set { sellCoinCount = value; } }
	public int RewardGroup { get { return rewardGroup; } set { rewardGroup = value; } }
	public int ArenaRank { get { return arenaRank; } set { arenaRank = value; } }
	public int CoolTime { get { return coolTime; } set { coolTime = value; } }
	public int SkillId1 { get { return skillId1; } set { skillId1 = value; } }
	public int SkillId2 { get { return skillId2; } set { skillId2 = value; } }
	public int SkillId3 { get { return skillId3; } set { skillId3 = value; } }
	public int SocketCount { get { return socketCount; } set { socketCount = value; } }
	public StatOption BaseOptionType { get { return baseOptionType; } set { baseOptionType = value; } }
	public int BaseOptionValueMin { get { return baseOptionValueMin; } set { baseOptionValueMin = value; } }
	public int BaseOptionValueMax { get { return baseOptionValueMax; } set { baseOptionValueMax = value; } }
	public StatOption NormalOptionType { get { return normalOptionType; } set { normalOptionType = value; } }
	public int NormalOptionValueMin { get { return normalOptionValueMin; } set { normalOptionValueMin = value; } }
	public int NormalOptionValueMax { get { return normalOptionValueMax; } set { normalOptionValueMax = value; } }
	/// <summary>
	/// These two pass through to SpecialOption, so they throw ArgumentOutOfRangeException if that
	/// list holds fewer than two elements.
	/// </summary>
	public int SpecialOption1 { get { return SpecialOption[0]; } set { SpecialOption[0] = value; } }
	public int SpecialOption2 { get { return SpecialOption[1]; } set { SpecialOption[1] = value; } }
	public int EvolutionItemId { get { return evolutionItemId; } set { evolutionItemId = value; } }
	public int EnchantCategory { get { return enchantCategory; } set { enchantCategory = value; } }
	public ItemSubCategory RandomStatCoinType { get { return randomStatCoinType; } set { randomStatCoinType = value; } }
	public int RandomStatCoinCount { get { return randomStatCoinCount; } set { randomStatCoinCount = value; } }
	public int AssetGroup { get { return assetGroup; } set { assetGroup = value; } }
	public string AssetName { get { return assetName; } set { assetName = value; } }
	public string BattlePrefab { get { return battlePrefab; } set { battlePrefab = value; } }
	public int AudioItemId { get { return audioItemId; } set { audioItemId = value; } }
	public int SetItemId { get { return setItemId; } set { setItemId = value; } }





	/// <summary>
	/// Running XOR checksum over the rows in List; LoadFromCSV seeds it, and AddToForSecure and
	/// RemoveAt keep it in step with List.
	/// </summary>
	static uint secureHashedValue = 0;
	static Func<int, int> fnl;
	/// <summary>
	/// Rebuilds the checksum from the seed over the current List and compares it with the running
	/// value. A hashed field set to a different value through its setter after loading makes this
	/// return false unless the running value is updated too. XOR ignores order, so row order does
	/// not matter: (S ^ 3) ^ 5 equals (S ^ 5) ^ 3.
	/// </summary>
	public static bool verifySecure() {
		// The seed mixes a fixed constant with the hash code of the type name; RemoveAt and
		// LoadFromCSV build it with the same expression, and all three must stay identical.
		uint startPoint = (uint)(-306674912 ^ typeof(l_Item).Name.GetHashCode());
		return secureHashedValue == calcSecureHashed(startPoint);
	}
	/// <summary>
	/// Folds the new row into the checksum before appending it, which keeps verifySecure true;
	/// adding straight to List would not.
	/// </summary>
	public static void AddToForSecure(l_Item a_item)
	{
		secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
		List.Add(a_item);
	}

	/// <summary>
	/// Indices at or past the end are ignored; a negative index reaches List.RemoveAt, which throws
	/// ArgumentOutOfRangeException.
	/// </summary>
	public static void RemoveAt(int idx)
	{
		if (List.Count <= idx)
			return;

		List.RemoveAt(idx);

		// Instead of removing one row's contribution, the checksum is rebuilt from the seed over
		// the remaining rows.
		secureHashedValue = (uint)(-306674912 ^ typeof(l_Item).Name.GetHashCode());
		secureHashedValue = calcSecureHashed(secureHashedValue);
	}

//CSV TEXT
	public static List<l_Item> List { get; set; }
	public static void LoadFromCSV(string csv)
	{
		var dataList = new List<l_Item>();
		using (var reader = new StringReader(csv))
		{
			// The first line is a header naming the columns; posDic maps each name to its
			// position, so columns may appear in any order, and a repeated name keeps its last
			// position.
			var firstLine = reader.ReadLine();
			var posDic = new Dictionary<string, int>();
			int pos = 0;
			firstLine.Split(',').ToList().ForEach((s) => posDic[s] = pos++);
			// Resets the checksum to the seed; SetFieldValues then XORs each row's hashed fields
			// into it as rows are parsed.
			secureHashedValue = (uint)(-306674912 ^ typeof(l_Item).Name.GetHashCode());
			// Reading stops at the end of the text or at the first empty line, so any rows after a
			// blank line are skipped.
			for(;;)
			{
				var line = reader.ReadLine();
				if (string.IsNullOrEmpty(line))
					break;
				var row = new l_Item();
				SetFieldValues(row, posDic, line.Split(','));
				dataList.Add(row);
			}
		}
		// List is replaced only after every row has parsed, so an exception during parsing leaves
		// the earlier rows in List.
		List = dataList;
	}
	/// <summary>
	/// XORs every row of List into the given starting value; with an empty List it returns the
	/// start unchanged.
	/// </summary>
	static uint calcSecureHashed(uint a_hashValue) {
			List.ForEach((row) => {
				a_hashValue = calcSecureHashedRow(row, a_hashValue);
			});
	return a_hashValue;
	}
	/// <summary>
	/// Looks up each column by header name. A missing column throws KeyNotFoundException, a
	/// non-numeric value throws FormatException from Convert.ToInt32, and an unknown enum name
	/// throws from Enum.Parse. Each hashed field is XORed into secureHashedValue right after it is
	/// set, covering the same fields as calcSecureHashedRow, so adding a field in one place needs
	/// the same change in the other.
	/// </summary>
	static void SetFieldValues(l_Item row, Dictionary<string, int> posDic, string[] values)
	{
			row.Id = Convert.ToInt32(values[posDic["Id"]]);
			row.MainCategory = (ItemMainCategory)Enum.Parse (typeof(ItemMainCategory), values[posDic["MainCategory"]]);
			secureHashedValue ^= (uint)row.MainCategory;
			// Text columns store commas as {comma} because rows are split on raw commas; the token
			// is turned back into a comma here, and text fields are not part of the checksum.
			row.MainCateName = values[posDic["MainCateName"]].Replace("{comma}", ",");
			row.SubCategory = (ItemSubCategory)Enum.Parse (typeof(ItemSubCategory), values[posDic["SubCategory"]]);
			secureHashedValue ^= (uint)row.SubCategory;
			row.SubCateName = values[posDic["SubCateName"]].Replace("{comma}", ",");
			row.BodyType = (BodyType)Enum.Parse (typeof(BodyType), values[posDic["BodyType"]]);
			secureHashedValue ^= (uint)row.BodyType;
			row.Plv = Convert.ToInt32(values[posDic["Plv"]]);
			// The unchecked uint cast keeps a negative value's bit pattern, so -1 contributes
			// 4294967295.
			secureHashedValue ^= (uint)row.Plv;
			row.Exp = Convert.ToInt32(values[posDic["Exp"]]);
			secureHashedValue ^= (uint)row.Exp;
			row.Tier = Convert.ToInt32(values[posDic["Tier"]]);
			secureHashedValue ^= (uint)row.Tier;
			row.Rank = Convert.ToInt32(values[posDic["Rank"]]);
			secureHashedValue ^= (uint)row.Rank;
			row.Stack = Convert.ToInt32(values[posDic["Stack"]]);
			secureHashedValue ^= (uint)row.Stack;
			row.SellCoinType = (ItemSubCategory)Enum.Parse (typeof(ItemSubCategory), values[posDic["SellCoinType"]]);
			secureHashedValue ^= (uint)row.SellCoinType;
			row.SellCoinCount = Convert.ToInt32(values[posDic["SellCoinCount"]]);
			secureHashedValue ^= (uint)row.SellCoinCount;
			row.RewardGroup = Convert.ToInt32(values[posDic["RewardGroup"]]);
			secureHashedValue ^= (uint)row.RewardGroup;
			row.ArenaRank = Convert.ToInt32(values[posDic["ArenaRank"]]);
			secureHashedValue ^= (uint)row.ArenaRank;
			row.CoolTime = Convert.ToInt32(values[posDic["CoolTime"]]);
			secureHashedValue ^= (uint)row.CoolTime;
			row.SkillId1 = Convert.ToInt32(values[posDic["SkillId1"]]);
			secureHashedValue ^= (uint)row.SkillId1;
			row.SkillId2 = Convert.ToInt32(values[posDic["SkillId2"]]);
			secureHashedValue ^= (uint)row.SkillId2;
			row.SkillId3 = Convert.ToInt32(values[posDic["SkillId3"]]);
			secureHashedValue ^= (uint)row.SkillId3;
			row.SocketCount = Convert.ToInt32(values[posDic["SocketCount"]]);
			secureHashedValue ^= (uint)row.SocketCount;
			row.BaseOptionType = (StatOption)Enum.Parse (typeof(StatOption), values[posDic["BaseOptionType"]]);
			secureHashedValue ^= (uint)row.BaseOptionType;
			row.BaseOptionValueMin = Convert.ToInt32(values[posDic["BaseOptionValueMin"]]);
			secureHashedValue ^= (uint)row.BaseOptionValueMin;
			row.BaseOptionValueMax = Convert.ToInt32(values[posDic["BaseOptionValueMax"]]);
			secureHashedValue ^= (uint)row.BaseOptionValueMax;
			row.NormalOptionType = (StatOption)Enum.Parse (typeof(StatOption), values[posDic["NormalOptionType"]]);
			secureHashedValue ^= (uint)row.NormalOptionType;
			row.NormalOptionValueMin = Convert.ToInt32(values[posDic["NormalOptionValueMin"]]);
			secureHashedValue ^= (uint)row.NormalOptionValueMin;
			row.NormalOptionValueMax = Convert.ToInt32(values[posDic["NormalOptionValueMax"]]);
			secureHashedValue ^= (uint)row.NormalOptionValueMax;
			row.SpecialOption1 = Convert.ToInt32(values[posDic["SpecialOption1"]]);
			secureHashedValue ^= (uint)row.SpecialOption1;
			row.SpecialOption2 = Convert.ToInt32(values[posDic["SpecialOption2"]]);
			secureHashedValue ^= (uint)row.SpecialOption2;
			row.EvolutionItemId = Convert.ToInt32(values[posDic["EvolutionItemId"]]);
			secureHashedValue ^= (uint)row.EvolutionItemId;
			row.EnchantCategory = Convert.ToInt32(values[posDic["EnchantCategory"]]);
			secureHashedValue ^= (uint)row.EnchantCategory;
			row.RandomStatCoinType = (ItemSubCategory)Enum.Parse (typeof(ItemSubCategory), values[posDic["RandomStatCoinType"]]);
			secureHashedValue ^= (uint)row.RandomStatCoinType;
			row.RandomStatCoinCount = Convert.ToInt32(values[posDic["RandomStatCoinCount"]]);
			secureHashedValue ^= (uint)row.RandomStatCoinCount;
			row.AssetGroup = Convert.ToInt32(values[posDic["AssetGroup"]]);
			secureHashedValue ^= (uint)row.AssetGroup;
			row.AssetName = values[posDic["AssetName"]].Replace("{comma}", ",");
			row.BattlePrefab = values[posDic["BattlePrefab"]].Replace("{comma}", ",");
			row.AudioItemId = Convert.ToInt32(values[posDic["AudioItemId"]]);
			secureHashedValue ^= (uint)row.AudioItemId;
			row.SetItemId = Convert.ToInt32(values[posDic["SetItemId"]]);
			secureHashedValue ^= (uint)row.SetItemId;
	}
	/// <summary>
	/// Applies one row's fields to a checksum value; it skips Id and the text fields, matching the
	/// fields SetFieldValues hashes.
	/// </summary>
	static uint calcSecureHashedRow(l_Item row, uint a_hashValue) {
			a_hashValue ^= (uint)row.MainCategory;
			a_hashValue ^= (uint)row.SubCategory;
			a_hashValue ^= (uint)row.BodyType;
			a_hashValue ^= (uint)row.Plv;
			a_hashValue ^= (uint)row.Exp;
			a_hashValue ^= (uint)row.Tier;
			a_hashValue ^= (uint)row.Rank;
			a_hashValue ^= (uint)row.Stack;
			a_hashValue ^= (uint)row.SellCoinType;
			a_hashValue ^= (uint)row.SellCoinCount;
			a_hashValue ^= (uint)row.RewardGroup;
			a_hashValue ^= (uint)row.ArenaRank;
			a_hashValue ^= (uint)row.CoolTime;
			a_hashValue ^= (uint)row.SkillId1;
			a_hashValue ^= (uint)row.SkillId2;
			a_hashValue ^= (uint)row.SkillId3;
			a_hashValue ^= (uint)row.SocketCount;
			a_hashValue ^= (uint)row.BaseOptionType;
			a_hashValue ^= (uint)row.BaseOptionValueMin;
			a_hashValue ^= (uint)row.BaseOptionValueMax;
			a_hashValue ^= (uint)row.NormalOptionType;
			a_hashValue ^= (uint)row.NormalOptionValueMin;
			a_hashValue ^= (uint)row.NormalOptionValueMax;
			a_hashValue ^= (uint)row.SpecialOption1;
			a_hashValue ^= (uint)row.SpecialOption2;
			a_hashValue ^= (uint)row.EvolutionItemId;
			a_hashValue ^= (uint)row.EnchantCategory;
			a_hashValue ^= (uint)row.RandomStatCoinType;
			a_hashValue ^= (uint)row.RandomStatCoinCount;
			a_hashValue ^= (uint)row.AssetGroup;
			a_hashValue ^= (uint)row.AudioItemId;
			a_hashValue ^= (uint)row.SetItemId;
	return a_hashValue;
	}

	/// <summary>
	/// Armor and Costume items are resolved by subCategory, and an unlisted subcategory yields
	/// None; a null item or an unlisted main category also yields None.
	/// </summary>
	static public EquipSlotType GetEquipSlotType(l_Item item)
	{
		if (null == item)
			return EquipSlotType.None;

		switch (item.mainCategory)
		{
		case ItemMainCategory.None:
		case ItemMainCategory.Money:
		case ItemMainCategory.Weapon:
			return EquipSlotType.Weapon;
		case ItemMainCategory.Armor:
			switch(item.subCategory)
			{
			case ItemSubCategory.Helmet:
				return EquipSlotType.Helmet;
			case ItemSubCategory.Chest:
				return EquipSlotType.Chest;
			case ItemSubCategory.Vambrace:
				return EquipSlotType.Arms;
			case ItemSubCategory.Boots:
				return EquipSlotType.Boots;
			case ItemSubCategory.Accessory:
				return EquipSlotType.Accessory;
			}
			return EquipSlotType.None;
		// Some costume subcategories share a slot: Hair and Helmet both map to CostumeHelmet, and
		// Top and Chest both map to CostumeChest.
		case ItemMainCategory.Costume:
			switch(item.subCategory)
			{
				case ItemSubCategory.Face:
					return EquipSlotType.Face;
				case ItemSubCategory.Hair:
					return EquipSlotType.CostumeHelmet;
				case ItemSubCategory.Helmet:
					return EquipSlotType.CostumeHelmet;
				case ItemSubCategory.Top:
					return EquipSlotType.CostumeChest;
				case ItemSubCategory.Chest:
					return EquipSlotType.CostumeChest;
				case ItemSubCategory.Arm:
					return EquipSlotType.CostumeArms;
				case ItemSubCategory.Bottom:
					return EquipSlotType.CostumeBoots;
				case ItemSubCategory.Accessory:
					return EquipSlotType.Accessory;
			}
			return EquipSlotType.None;
		case ItemMainCategory.Vehicle:
				return EquipSlotType.Vehicle;
		// Etc items go to the first action-item slot.
		case ItemMainCategory.Etc:
				return EquipSlotType.ActionItem1;
		default:
			break;
		}

		return EquipSlotType.None;
	}

	/// <summary>
	/// Must run after LoadFromCSV, which replaces List and resets the checksum, and after
	/// l_Vehicle.List and l_Weapon.List are loaded; run LoadDictionary afterwards to index the
	/// merged rows. Vehicles are appended before weapons.
	/// </summary>
	public static void IntegrateData()
	{
		AddVehicleData();
		AddWeaponData();
	}

	/// <summary>
	/// Converts each vehicle row into an l_Item with the shared columns and appends it through
	/// AddToForSecure so the checksum covers it. An Id already in List is not rejected here, but it
	/// makes LoadDictionary throw later.
	/// </summary>
	private static void AddVehicleData()
	{
		foreach(l_Vehicle row in l_Vehicle.List)
		{
			l_Item tempItem = new l_Item();
			tempItem.Id = row.Id;
			tempItem.MainCategory = row.MainCategory;
			tempItem.SubCategory = row.SubCategory;
			tempItem.BodyType = row.BodyType;
			tempItem.Plv = row.Plv;
			tempItem.Exp = row.Exp;
			tempItem.Tier = row.Tier;
			tempItem.Rank = row.Rank;
			tempItem.Stack = row.Stack;
			tempItem.SellCoinType = row.SellCoinType;
			tempItem.SellCoinCount = row.SellCoinCount;
			tempItem.BaseOptionType = row.BaseOptionType;
			tempItem.BaseOptionValueMax = row.BaseOptionValueMax;
			tempItem.BaseOptionValueMin = row.BaseOptionValueMin;
			tempItem.NormalOptionType = row.NormalOptionType;
			tempItem.NormalOptionValueMax = row.NormalOptionValueMax;
			tempItem.NormalOptionValueMin = row.NormalOptionValueMin;
			tempItem.AssetName = row.AssetName;
			tempItem.BattlePrefab = row.BattlePrefab;
			tempItem.AudioItemId = row.AudioItemId;
			tempItem.SkillId1 = row.SkillId1;
			tempItem.SkillId2 = row.SkillId2;
			tempItem.SkillId3 = row.SkillId3;
			tempItem.RandomStatCoinType = row.RandomStatCoinType;
			tempItem.RandomStatCoinCount = row.RandomStatCoinCount;
			tempItem.AssetGroup = row.AssetGroup;
			// Replaces the new item's own [0, 0] list, so SpecialOption1 and SpecialOption2 read
			// from the source row's list, which needs at least two elements.
			tempItem.SpecialOption = row.SpecialOption;
			tempItem.EvolutionItemId = row.EvolutionItemId;
			tempItem.EnchantCategory = row.EnchantCategory;

			AddToForSecure(tempItem);
		}
	}

	/// <summary>
	/// Same conversion as AddVehicleData, taking l_Weapon rows.
	/// </summary>
	private static void AddWeaponData()
	{
		foreach(l_Weapon row in l_Weapon.List)
		{
			l_Item tempItem = new l_Item();
			tempItem.Id = row.Id;
			tempItem.MainCategory = row.MainCategory;
			tempItem.SubCategory = row.SubCategory;
			tempItem.BodyType = row.BodyType;
			tempItem.Plv = row.Plv;
			tempItem.Exp = row.Exp;
			tempItem.Tier = row.Tier;
			tempItem.Rank = row.Rank;
			tempItem.Stack = row.Stack;
			tempItem.SellCoinType = row.SellCoinType;
			tempItem.SellCoinCount = row.SellCoinCount;
			tempItem.BaseOptionType = row.BaseOptionType;
			tempItem.BaseOptionValueMax = row.BaseOptionValueMax;
			tempItem.BaseOptionValueMin = row.BaseOptionValueMin;
			tempItem.NormalOptionType = row.NormalOptionType;
			tempItem.NormalOptionValueMax = row.NormalOptionValueMax;
			tempItem.NormalOptionValueMin = row.NormalOptionValueMin;
			tempItem.AssetName = row.AssetName;
			tempItem.BattlePrefab = row.BattlePrefab;
			tempItem.AudioItemId = row.AudioItemId;
			tempItem.SkillId1 = row.SkillId1;
			tempItem.SkillId2 = row.SkillId2;
			tempItem.SkillId3 = row.SkillId3;
			tempItem.RandomStatCoinType = row.RandomStatCoinType;
			tempItem.RandomStatCoinCount = row.RandomStatCoinCount;
			tempItem.AssetGroup = row.AssetGroup;
			tempItem.SpecialOption = row.SpecialOption;
			tempItem.EvolutionItemId = row.EvolutionItemId;
			tempItem.EnchantCategory = row.EnchantCategory;

			AddToForSecure(tempItem);
		}
	}

	/// <summary>
	/// random.Next(count) returns 0 to count - 1, so with four ids each is equally likely; a draw
	/// of 2 returns 20009.
	/// </summary>
	public static int GetConsumablleItemIdForBot(System.Random random)
	{
		var count = ms_lstConsumableItems.Count;
		return ms_lstConsumableItems[random.Next(count)];
	}
}
