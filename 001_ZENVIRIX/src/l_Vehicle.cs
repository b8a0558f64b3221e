/*
 * Keeps the vehicle table as a static list of rows parsed from CSV text, plus an XOR checksum over
 * the numeric and enum columns that lets callers detect changes to the loaded rows. LoadFromCSV
 * resets the checksum to a seed built from the type name, and SetFieldValues folds each parsed
 * value into it while filling a row; the finished list then replaces List. AddToForSecure and
 * RemoveAt keep the checksum in step with added or removed rows, and verifySecure recomputes it
 * from List and compares.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using ZENVIRIX;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

/// <summary>
/// l_Vehicle 테이블의 row 클래스
/// </summary>
[Serializable]
[Table("l_Vehicle")]
public class l_Vehicle
{
	/// <summary>
	/// 테이블의 컬럼. 주의! 이 멤버 변수들의 이름을 변경하지 마세요
	/// </summary>
	[SerializeField, PacketSerializeField] private int id;
	/// <summary>
	/// The key value comes from the table data rather than being generated by a database; Id is
	/// parsed on load but left out of the checksum.
	/// </summary>
	[Key]
	[Column (Order=0)]
	[DatabaseGenerated(DatabaseGeneratedOption.None)]
	public int Id { get { return id; } set { id = value; } }
	/// <summary>
	/// Enum columns are parsed by name or number with Enum.Parse and enter the checksum through
	/// their integer value.
	/// </summary>
	[SerializeField, PacketSerializeField] private ItemMainCategory mainCategory;
	public ItemMainCategory MainCategory { get { return mainCategory; } set { mainCategory = value; } }
	/// <summary>
	/// In the CSV a comma inside this text is written as {comma} and restored on load; text columns
	/// are not checksummed.
	/// </summary>
	[SerializeField, PacketSerializeField] private string mainCateName;
	public string MainCateName { get { return mainCateName; } set { mainCateName = value; } }
	[SerializeField, PacketSerializeField] private ItemSubCategory subCategory;
	public ItemSubCategory SubCategory { get { return subCategory; } set { subCategory = value; } }
	[SerializeField, PacketSerializeField] private string subCateName;
	public string SubCateName { get { return subCateName; } set { subCateName = value; } }
	/// <summary>
	/// Ints enter the checksum cast to uint; in the default unchecked context a negative value
	/// keeps its bits, so -1 contributes 0xFFFFFFFF.
	/// </summary>
	[SerializeField, PacketSerializeField] private int speed;
	public int Speed { get { return speed; } set { speed = value; } }
	[SerializeField, PacketSerializeField] private int acceleration;
	public int Acceleration { get { return acceleration; } set { acceleration = value; } }
	[SerializeField, PacketSerializeField] private int directionSwitch;
	public int DirectionSwitch { get { return directionSwitch; } set { directionSwitch = value; } }
	[SerializeField, PacketSerializeField] private int freezeDuration;
	public int FreezeDuration { get { return freezeDuration; } set { freezeDuration = value; } }
	[SerializeField, PacketSerializeField] private BodyType bodyType;
	public BodyType BodyType { get { return bodyType; } set { bodyType = value; } }
	[SerializeField, PacketSerializeField] private int plv;
	public int Plv { get { return plv; } set { plv = value; } }
	[SerializeField, PacketSerializeField] private int exp;
	public int Exp { get { return exp; } set { exp = value; } }
	[SerializeField, PacketSerializeField] private int tier;
	public int Tier { get { return tier; } set { tier = value; } }
	[SerializeField, PacketSerializeField] private int rank;
	public int Rank { get { return rank; } set { rank = value; } }
	[SerializeField, PacketSerializeField] private int stack;
	public int Stack { get { return stack; } set { stack = value; } }
	[SerializeField, PacketSerializeField] private ItemSubCategory sellCoinType;
	public ItemSubCategory SellCoinType { get { return sellCoinType; } set { sellCoinType = value; } }
	[SerializeField, PacketSerializeField] private int sellCoinCount;
	public int SellCoinCount { get { return sellCoinCount; } set { sellCoinCount = value; } }
	[SerializeField, PacketSerializeField] private int rewardGroup;
	public int RewardGroup { get { return rewardGroup; } set { rewardGroup = value; } }
	[SerializeField, PacketSerializeField] private int coolTime;
	public int CoolTime { get { return coolTime; } set { coolTime = value; } }
	[SerializeField, PacketSerializeField] private int skillId1;
	public int SkillId1 { get { return skillId1; } set { skillId1 = value; } }
	[SerializeField, PacketSerializeField] private int skillId2;
	public int SkillId2 { get { return skillId2; } set { skillId2 = value; } }
	[SerializeField, PacketSerializeField] private int skillId3;
	public int SkillId3 { get { return skillId3; } set { skillId3 = value; } }
	[SerializeField, PacketSerializeField] private int socketCount;
	public int SocketCount { get { return socketCount; } set { socketCount = value; } }
	[SerializeField, PacketSerializeField] private StatOption baseOptionType;
	public StatOption BaseOptionType { get { return baseOptionType; } set { baseOptionType = value; } }
	[SerializeField, PacketSerializeField] private int baseOptionValueMin;
	public int BaseOptionValueMin { get { return baseOptionValueMin; } set { baseOptionValueMin = value; } }
	[SerializeField, PacketSerializeField] private int baseOptionValueMax;
	public int BaseOptionValueMax { get { return baseOptionValueMax; } set { baseOptionValueMax = value; } }
	[SerializeField, PacketSerializeField] private StatOption normalOptionType;
	public StatOption NormalOptionType { get { return normalOptionType; } set { normalOptionType = value; } }
	[SerializeField, PacketSerializeField] private int normalOptionValueMin;
	public int NormalOptionValueMin { get { return normalOptionValueMin; } set { normalOptionValueMin = value; } }
	[SerializeField, PacketSerializeField] private int normalOptionValueMax;
	public int NormalOptionValueMax { get { return normalOptionValueMax; } set { normalOptionValueMax = value; } }
	/// <summary>
	/// Backing list for SpecialOption1 and SpecialOption2, created with exactly two zeros so the
	/// CSV setters can write slots 0 and 1; a list with fewer entries makes those properties throw
	/// ArgumentOutOfRangeException.
	/// </summary>
	[SerializeField] public List<int> SpecialOption = Enumerable.Range (0, 2).Select (e => 0).ToList ();
	public int SpecialOption1 { get { return this.SpecialOption [0]; } set { this.SpecialOption [0] = value; } }	//	Csv Column
	public int SpecialOption2 { get { return this.SpecialOption [1]; } set { this.SpecialOption [1] = value; } }	//	Csv Column
	[SerializeField, PacketSerializeField] private int evolutionItemId;
	public int EvolutionItemId { get { return evolutionItemId; } set { evolutionItemId = value; } }
	[SerializeField, PacketSerializeField] private int enchantCategory;
	public int EnchantCategory { get { return enchantCategory; } set { enchantCategory = value; } }
	[SerializeField, PacketSerializeField] private ItemSubCategory randomStatCoinType;
	public ItemSubCategory RandomStatCoinType { get { return randomStatCoinType; } set { randomStatCoinType = value; } }
	[SerializeField, PacketSerializeField] private int randomStatCoinCount;
	public int RandomStatCoinCount { get { return randomStatCoinCount; } set { randomStatCoinCount = value; } }
	[SerializeField, PacketSerializeField] private int assetGroup;
	public int AssetGroup { get { return assetGroup; } set { assetGroup = value; } }
	[SerializeField, PacketSerializeField] private string assetName;
	public string AssetName { get { return assetName; } set { assetName = value; } }
	[SerializeField, PacketSerializeField] private string battlePrefab;
	public string BattlePrefab { get { return battlePrefab; } set { battlePrefab = value; } }
	[SerializeField, PacketSerializeField] private int audioItemId;
	public int AudioItemId { get { return audioItemId; } set { audioItemId = value; } }
	[SerializeField, PacketSerializeField] private int vehiclePatternId;
	public int VehiclePatternId { get { return vehiclePatternId; } set { vehiclePatternId = value; } }

	/// <summary>
	/// Running checksum shared by the static methods; it matches verifySecure only while List and
	/// its rows are changed solely through LoadFromCSV, AddToForSecure or RemoveAt.
	/// </summary>
	private static uint secureHashedValue;

	/// <summary>
	/// Rebuilds the checksum from the seed over all rows in List and compares it with the stored
	/// value; since XOR ignores order, reordering List does not change the result.
	/// </summary>
	public static bool verifySecure()
	{
		// Seed computed the same way here, in LoadFromCSV and in RemoveAt, so all three agree
		// within one process.
		uint tempValue = (uint)(0xEDB88320 ^ typeof(l_Vehicle).Name.GetHashCode ());
		return (secureHashedValue == calcSecureHashed (tempValue));
	}

	/// <summary>
	/// Folds the new row into the checksum and appends it; calling List.Add directly instead would
	/// leave the checksum without that row.
	/// </summary>
	public static void AddToForSecure(l_Vehicle a_item)
	{		
		secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
		// The checksum is updated before the row is appended, so List must already exist; a null
		// List throws here after secureHashedValue has already changed.
		List.Add (a_item);
	}

	/// <summary>
	/// Removes the row at idx and rebuilds the checksum over the remaining rows from the seed. An
	/// idx at or past the end is ignored; a negative one reaches List.RemoveAt, which throws
	/// ArgumentOutOfRangeException.
	/// </summary>
	public static void RemoveAt(int idx)
	{
		if (List.Count <= idx) {
			return;
		}
		List.RemoveAt (idx);

		secureHashedValue = (uint)(0xEDB88320 ^ typeof(l_Vehicle).Name.GetHashCode ());
		secureHashedValue = calcSecureHashed (secureHashedValue);
	}

    /// <summary>
    /// Null until LoadFromCSV or an outside assignment sets it; LoadFromCSV swaps in a new list
    /// rather than clearing this one.
    /// </summary>
    public static List<l_Vehicle> List { get; set; }

    /// <summary>
    /// Reads a header line of column names, then one row per line, splitting on plain commas with
    /// no quoting. Rows collect in a new list that replaces List only after all lines parse, so a
    /// parse error keeps the old List while the checksum has already been reset.
    /// </summary>
    public static void LoadFromCSV(string csv)
    {
        var temp = new List<l_Vehicle>();

        using (var sr = new StringReader(csv))
        {
            // An empty string has no header line, so columns is null and Split throws
            // NullReferenceException.
            var columns = sr.ReadLine();
            var posDic = new Dictionary<string, int>();

            var i = 0;
            // Maps each header name to its position, e.g. "Id,Speed" gives Id 0 and Speed 1, so
            // columns may come in any order and extras are ignored; a repeated name keeps its last
            // position.
            columns.Split(',').ToList().ForEach(s => posDic[s] = i++);

			// Reset before parsing because SetFieldValues XORs into it directly.
			secureHashedValue = (uint)(0xEDB88320 ^ typeof(l_Vehicle).Name.GetHashCode ());
			while (true)
			{
				var line = sr.ReadLine();
				// Stops at the end of the text or at the first empty line; rows after a blank line
				// are never read.
				if (string.IsNullOrEmpty(line) == true) {
					break;
				}

				var row = new l_Vehicle();
				SetFieldValues(row, posDic, line.Split(','));
				temp.Add(row);
			}
        }

        // A header-only CSV leaves an empty List with the checksum at the seed, which verifySecure
        // accepts.
        List = temp;
    }

	/// <summary>
	/// Folds every row of List into the starting value; List must not be null. For seed S and two
	/// rows whose hashed columns XOR to 5 and 3, the result is S ^ 5 ^ 3, which is S ^ 6.
	/// </summary>
	private static uint calcSecureHashed(uint a_hashValue)
	{
		l_Vehicle.List.ForEach (row => 
			{
				a_hashValue = calcSecureHashedRow(row, a_hashValue);
			});
		return a_hashValue;
	}

    /// <summary>
    /// Fills one row by looking up each column's index in posDic, XORing each hashed value into
    /// secureHashedValue as it goes. A missing header throws KeyNotFoundException, a short line
    /// IndexOutOfRangeException, a non-numeric cell FormatException and an unknown enum name
    /// ArgumentException. The columns hashed here must match calcSecureHashedRow, or verifySecure
    /// fails right after loading.
    /// </summary>
    private static void SetFieldValues(l_Vehicle row, Dictionary<string, int> posDic, string[] values)
    {
        row.Id = Convert.ToInt32(values[posDic["Id"]]);
        row.MainCategory = (ItemMainCategory) Enum.Parse(typeof(ItemMainCategory), values[posDic["MainCategory"]]);
        secureHashedValue ^= (uint)row.MainCategory;
        row.MainCateName = values[posDic["MainCateName"]].Replace("{comma}", ",");
        row.SubCategory = (ItemSubCategory) Enum.Parse(typeof(ItemSubCategory), values[posDic["SubCategory"]]);
        secureHashedValue ^= (uint)row.SubCategory;
        row.SubCateName = values[posDic["SubCateName"]].Replace("{comma}", ",");
        row.Speed = Convert.ToInt32(values[posDic["Speed"]]);
        secureHashedValue ^= (uint)row.Speed;
        row.Acceleration = Convert.ToInt32(values[posDic["Acceleration"]]);
        secureHashedValue ^= (uint)row.Acceleration;
        row.DirectionSwitch = Convert.ToInt32(values[posDic["DirectionSwitch"]]);
        secureHashedValue ^= (uint)row.DirectionSwitch;
        row.FreezeDuration = Convert.ToInt32(values[posDic["FreezeDuration"]]);
        secureHashedValue ^= (uint)row.FreezeDuration;
        row.BodyType = (BodyType) Enum.Parse(typeof(BodyType), values[posDic["BodyType"]]);
        secureHashedValue ^= (uint)row.BodyType;
        row.Plv = Convert.ToInt32(values[posDic["Plv"]]);
        secureHashedValue ^= (uint)row.Plv;
        row.Exp = Convert.ToInt32(values[posDic["Exp"]]);
        secureHashedValue ^= (uint)row.Exp;
        row.Tier = Convert.ToInt32(values[posDic["Tier"]]);
        secureHashedValue ^= (uint)row.Tier;
        row.Rank = Convert.ToInt32(values[posDic["Rank"]]);
        secureHashedValue ^= (uint)row.Rank;
        row.Stack = Convert.ToInt32(values[posDic["Stack"]]);
        secureHashedValue ^= (uint)row.Stack;
        row.SellCoinType = (ItemSubCategory) Enum.Parse(typeof(ItemSubCategory), values[posDic["SellCoinType"]]);
        secureHashedValue ^= (uint)row.SellCoinType;
        row.SellCoinCount = Convert.ToInt32(values[posDic["SellCoinCount"]]);
        secureHashedValue ^= (uint)row.SellCoinCount;
        row.RewardGroup = Convert.ToInt32(values[posDic["RewardGroup"]]);
        secureHashedValue ^= (uint)row.RewardGroup;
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
        row.BaseOptionType = (StatOption) Enum.Parse(typeof(StatOption), values[posDic["BaseOptionType"]]);
        secureHashedValue ^= (uint)row.BaseOptionType;
        row.BaseOptionValueMin = Convert.ToInt32(values[posDic["BaseOptionValueMin"]]);
        secureHashedValue ^= (uint)row.BaseOptionValueMin;
        row.BaseOptionValueMax = Convert.ToInt32(values[posDic["BaseOptionValueMax"]]);
        secureHashedValue ^= (uint)row.BaseOptionValueMax;
        row.NormalOptionType = (StatOption) Enum.Parse(typeof(StatOption), values[posDic["NormalOptionType"]]);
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
        row.RandomStatCoinType = (ItemSubCategory) Enum.Parse(typeof(ItemSubCategory), values[posDic["RandomStatCoinType"]]);
        secureHashedValue ^= (uint)row.RandomStatCoinType;
        row.RandomStatCoinCount = Convert.ToInt32(values[posDic["RandomStatCoinCount"]]);
        secureHashedValue ^= (uint)row.RandomStatCoinCount;
        row.AssetGroup = Convert.ToInt32(values[posDic["AssetGroup"]]);
        secureHashedValue ^= (uint)row.AssetGroup;
        row.AssetName = values[posDic["AssetName"]].Replace("{comma}", ",");
        row.BattlePrefab = values[posDic["BattlePrefab"]].Replace("{comma}", ",");
        row.AudioItemId = Convert.ToInt32(values[posDic["AudioItemId"]]);
        secureHashedValue ^= (uint)row.AudioItemId;
        row.VehiclePatternId = Convert.ToInt32(values[posDic["VehiclePatternId"]]);
        secureHashedValue ^= (uint)row.VehiclePatternId;
    }

	/// <summary>
	/// XORs one row's numeric and enum columns into a_hashValue and returns it; AddToForSecure uses
	/// it for a single row and calcSecureHashed for the whole list.
	/// </summary>
	private static uint calcSecureHashedRow(l_Vehicle row, uint a_hashValue)
	{
		a_hashValue ^= (uint)row.MainCategory;
		a_hashValue ^= (uint)row.SubCategory;
		a_hashValue ^= (uint)row.Speed;
		a_hashValue ^= (uint)row.Acceleration;
		a_hashValue ^= (uint)row.DirectionSwitch;
		a_hashValue ^= (uint)row.FreezeDuration;
		a_hashValue ^= (uint)row.BodyType;
		a_hashValue ^= (uint)row.Plv;
		a_hashValue ^= (uint)row.Exp;
		a_hashValue ^= (uint)row.Tier;
		a_hashValue ^= (uint)row.Rank;
		a_hashValue ^= (uint)row.Stack;
		a_hashValue ^= (uint)row.SellCoinType;
		a_hashValue ^= (uint)row.SellCoinCount;
		a_hashValue ^= (uint)row.RewardGroup;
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
		a_hashValue ^= (uint)row.VehiclePatternId;
		return a_hashValue;
	}
}
