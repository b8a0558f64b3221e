/*
 * Parses an enchant table from CSV text into a static row list, offers a lookup by category and
 * enchant level, and keeps a running XOR checksum over row values. LoadFromCSV maps header names
 * to column positions, seeds the checksum from the type name's hash, and folds in each row's
 * fields as it parses them. LoadDictionary reads List, so it must run after List has been loaded.
 * AddToForSecure and RemoveAt keep the checksum in step with List, and verifySecure rebuilds the
 * checksum from List and compares the two.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

[Serializable]
[Table("l_Enchant")]
public class l_Enchant
{
	[SerializeField]
	[ZENVIRIX.PacketSerializeField]
	private Int32 id;
	[SerializeField]
    [ZENVIRIX.PacketSerializeField]
	private Int32 enchantCategory;
	[SerializeField]
    [ZENVIRIX.PacketSerializeField]
	private Int32 rank;
	[SerializeField]
    [ZENVIRIX.PacketSerializeField]
	private Int32 enchant;
	[SerializeField]
    [ZENVIRIX.PacketSerializeField]
	private Int32 needExp;
	[SerializeField]
    [ZENVIRIX.PacketSerializeField]
	private Int32 materialExp;
	[SerializeField]
    [ZENVIRIX.PacketSerializeField]
	private Int32 baseOptionValuePercent;
	[SerializeField]
    [ZENVIRIX.PacketSerializeField]
	private Int32 rankStat;
	[SerializeField]
    [ZENVIRIX.PacketSerializeField]
	private ItemSubCategory coinType;
	[SerializeField]
    [ZENVIRIX.PacketSerializeField]
	private Int32 coinCount;
	[SerializeField]
    [ZENVIRIX.PacketSerializeField]
	private Int32 onlyCoinCount;

	private static Dictionary<int, int> DicMaxEnchantValue = new Dictionary<int, int>();

	public static Dictionary<EnchantKey, l_Enchant> DicTable
    {
        get;
        set;
    }

    public static void LoadDictionary()
    {
        // Add throws on a second row with the same category and enchant pair, and DicTable is only
        // assigned after the loop, so a failed build leaves the previous table in place.
        Dictionary<EnchantKey, l_Enchant> dic = new Dictionary<EnchantKey, l_Enchant>(new EnchantKeyEqualityComparer());
        for (int i = 0; i < List.Count; i++)
        {
            var key = new EnchantKey(List[i].EnchantCategory, List[i].Enchant);
            dic.Add(key, List[i]);
        }

        DicTable = dic;
    }

	
    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.None)]
    [Column(Order = 0)]
    public int Id 
	{
		get
		{
			return id;
		}
		set
		{
			id = value;
		}
	}
	
	public int EnchantCategory
	{
		get
		{
			return enchantCategory;
		}
		set
		{
			enchantCategory = value;
		}
	}
	public int Rank
	{
		get
		{
			return rank;
		}
		set
		{
			rank = value;
		}
	}
	public int Enchant
	{
		get
		{
			return enchant;
		}
		set
		{
			enchant = value;
		}
	}
	public int NeedExp
	{
		get
		{
			return needExp;
		}
		set
		{
			needExp = value;
		}
	}
	public int MaterialExp
	{
		get
		{
			return materialExp;
		}
		set
		{
			materialExp = value;
		}
	}
	public int BaseOptionValuePercent
	{
		get
		{
			return baseOptionValuePercent;
		}
		set
		{
			baseOptionValuePercent = value;
		}
	}
	public int RankStat
	{
		get
		{
			return rankStat;
		}
		set
		{
			rankStat = value;
		}
	}
	public ItemSubCategory CoinType
	{
		get
		{
			return coinType;
		}
		set
		{
			coinType = value;
		}
	}
	public int CoinCount
	{
		get
		{
			return coinCount;
		}
		set
		{
			coinCount = value;
		}
	}
	public int OnlyCoinCount
	{
		get
		{
			return onlyCoinCount;
		}
		set
		{
			onlyCoinCount = value;
		}
	}

	private static UInt32 secureHashedValue;
	
	public static bool verifySecure()
	{
		// XOR is order-independent, so the result does not depend on row order in List, only on
		// the seed and the set of field values.
		UInt32 seed = (UInt32)(typeof(l_Enchant).Name.GetHashCode() ^ 0xEDB88320);

		return secureHashedValue == calcSecureHashed(seed);
	}

	public static void AddToForSecure(l_Enchant a_item)
	{
		// Folding the new row into the stored value before appending avoids rescanning List, and
		// it matches what a full recompute would give.
		secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);

		List.Add( a_item);
	}

	public static void RemoveAt(int idx)
	{
		// An index at or past Count returns silently; a negative index reaches List.RemoveAt,
		// which throws ArgumentOutOfRangeException.
		if ( List.Count <= idx)
			return;

		List.RemoveAt( idx);

		// After a removal, the checksum is rebuilt from the seed over the remaining rows instead
		// of being patched.
		secureHashedValue = (UInt32)(typeof(l_Enchant).Name.GetHashCode() ^ 0xEDB88320);
		secureHashedValue = calcSecureHashed( secureHashedValue);
	}
	
	public static List<l_Enchant> List { get; set; }

    public static void LoadFromCSV(string csv)
    {

		var dataList = new List<l_Enchant>();

		using (var reader = new StringReader(csv))
		{
			// The first line is the header. If a column name repeats, the later position
			// overwrites the earlier one in posDic.
			var headers = reader.ReadLine();
			var index = 0;
			var posDic = new Dictionary<string, int>();
			headers.Split(new[]{','}).ToList().ForEach(s => posDic[s] = index++);

			secureHashedValue = (UInt32)(typeof(l_Enchant).Name.GetHashCode() ^ 0xEDB88320);

			while (true)
			{
				var line = reader.ReadLine();
				// Reading stops at the end of the text or at the first blank line, so any rows
				// after a blank line are not loaded.
				if (string.IsNullOrEmpty(line))
					break;

				var row = new l_Enchant();
				// The plain comma split has no quoting, so no field may contain a comma.
				SetFieldValues(row, posDic, line.Split(new[]{','}));

				dataList.Add(row);
			}
		}

		
        // List is only replaced once every row has parsed. DicTable is not rebuilt here, so
        // LoadDictionary must be called afterwards.
        List = dataList;
    }

	private static UInt32 calcSecureHashed(UInt32 a_hashValue)
	{
		List.ForEach(
						row =>
						{
							a_hashValue = calcSecureHashedRow(row, a_hashValue);
						}
					);

		return a_hashValue;
	}
	
	private static void SetFieldValues(l_Enchant row, Dictionary<string, int> posDic, string[] values)
	{
				// Id is parsed but not folded into the checksum, which matches
				// calcSecureHashedRow. A missing header throws KeyNotFoundException, and
				// non-numeric text throws FormatException.
				row.Id = Convert.ToInt32(values[posDic["Id"]]);
		row.EnchantCategory = Convert.ToInt32(values[posDic["EnchantCategory"]]);
		secureHashedValue ^= (UInt32)row.EnchantCategory;
		row.Rank = Convert.ToInt32(values[posDic["Rank"]]);
		secureHashedValue ^= (UInt32)row.Rank;
		row.Enchant = Convert.ToInt32(values[posDic["Enchant"]]);
		secureHashedValue ^= (UInt32)row.Enchant;
		row.NeedExp = Convert.ToInt32(values[posDic["NeedExp"]]);
		secureHashedValue ^= (UInt32)row.NeedExp;
		row.MaterialExp = Convert.ToInt32(values[posDic["MaterialExp"]]);
		secureHashedValue ^= (UInt32)row.MaterialExp;
		row.BaseOptionValuePercent = Convert.ToInt32(values[posDic["BaseOptionValuePercent"]]);
		secureHashedValue ^= (UInt32)row.BaseOptionValuePercent;
		row.RankStat = Convert.ToInt32(values[posDic["RankStat"]]);
		secureHashedValue ^= (UInt32)row.RankStat;
		// Enum.Parse accepts either a member name or a numeric string, case-sensitively.
		row.CoinType = (ItemSubCategory)Enum.Parse(typeof(ItemSubCategory),values[posDic["CoinType"]]);
		secureHashedValue ^= (UInt32)row.CoinType;
		row.CoinCount = Convert.ToInt32(values[posDic["CoinCount"]]);
		secureHashedValue ^= (UInt32)row.CoinCount;
		row.OnlyCoinCount = Convert.ToInt32(values[posDic["OnlyCoinCount"]]);
		secureHashedValue ^= (UInt32)row.OnlyCoinCount;
	}


	/// <summary>
	/// Casting a negative int to UInt32 reinterprets its bits in the default unchecked context, so
	/// negative values still fold in.
	/// </summary>
	private static UInt32 calcSecureHashedRow(l_Enchant row, UInt32 a_hashValue)
	{
		a_hashValue ^= (UInt32)row.EnchantCategory;
		a_hashValue ^= (UInt32)row.Rank;
		a_hashValue ^= (UInt32)row.Enchant;
		a_hashValue ^= (UInt32)row.NeedExp;
		a_hashValue ^= (UInt32)row.MaterialExp;
		a_hashValue ^= (UInt32)row.BaseOptionValuePercent;
		a_hashValue ^= (UInt32)row.RankStat;
		a_hashValue ^= (UInt32)row.CoinType;
		a_hashValue ^= (UInt32)row.CoinCount;
		a_hashValue ^= (UInt32)row.OnlyCoinCount;
		
		return a_hashValue;
	}
	public static int GetEnchantId(ItemMainCategory mainCategory, ItemSubCategory subCategory, int plv, int rank, int enchant) 
	{
		// Packs the values as enchant in bits 0–6, rank in 7–11, plv in 12–18, subCategory in
		// 19–26 and mainCategory from bit 27 up, with no masking. For example, 1, 2, 3, 4, 5 gives
		// 134217728 + 1048576 + 12288 + 512 + 5 = 135279109.
		return ((int)mainCategory << 27 | (int)subCategory << 19 | plv << 12 | rank << 7 | enchant);
	}

	public static int CalcEnchantPercent(int BaseStatValue, int BaseOptionValuePercent1)
	{
		float _BaseStatValue = BaseStatValue;
		float _BaseOptionValuePercent1 = BaseOptionValuePercent1;
		// The product is divided by 100 and truncated toward zero. For example, 250 at 35 percent
		// gives 87.5, which returns 87.
		_BaseStatValue = _BaseStatValue * _BaseOptionValuePercent1 / 100f;
		return (int)_BaseStatValue;
	}
}

/// <summary>
/// Compares ints by value and hashes each one through its decimal string, so equal ints always get
/// equal hashes.
/// </summary>
public class ItemKeyEqualityComparer : IEqualityComparer<int>
{
    public ItemKeyEqualityComparer()
    {
    }

    public bool Equals(int x, int y)
    {
		return x == y;
    }

    public int GetHashCode(int obj)
    {
		string key = obj.ToString();
		return key.GetHashCode();
    }
}
