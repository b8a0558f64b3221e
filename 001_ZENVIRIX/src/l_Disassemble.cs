/*
 * Holds the disassembly table. Each row, parsed from CSV, links an item id to a coin type and
 * count, a result item and count, and a hidden item with its rate and count. LoadFromCSV fills the
 * static List and uses SetFieldValues to XOR every field except Id into secureHashedValue.
 * AddToForSecure and RemoveAt keep that value matched to List, and verifySecure recomputes it from
 * List to detect rows changed after loading. LoadFromCSV must run first, because the lookups,
 * AddToForSecure, RemoveAt and verifySecure all dereference List.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;
using ZENVIRIX;

[Serializable]
[System.ComponentModel.DataAnnotations.Schema.Table("l_Disassemble")]
public class l_Disassemble
{
	[PacketSerializeField]
	[SerializeField]
	private 
	int id;

	[PacketSerializeField]
	[SerializeField]
	private 
	int itemId;

	[PacketSerializeField]
	[SerializeField]
	private 
	ItemSubCategory coinType;

	[PacketSerializeField]
	[SerializeField]
	private 
	int coinCount;

	[PacketSerializeField]
	[SerializeField]
	private 
	int resultItemId;

	[PacketSerializeField]
	[SerializeField]
	private 
	int resultItemCount;

	[PacketSerializeField]
	[SerializeField]
	private 
	int hiddenItemRate;

	[PacketSerializeField]
	[SerializeField]
	private 
	int hiddenItemId;

	[PacketSerializeField]
	[SerializeField]
	private 
	int hiddenItemCount;

	/// <summary>
	/// Running XOR checksum shared by the whole table, and not one of the serialized fields. Only
	/// LoadFromCSV, AddToForSecure and RemoveAt update it, so writing List or a row's hashed
	/// properties directly leaves it stale, and verifySecure then normally returns false.
	/// </summary>
	private static uint secureHashedValue;


	/// <summary>
	/// The table key. Its values come from the data and are not generated by a database, and it is
	/// parsed but never mixed into the checksum.
	/// </summary>
	[System.ComponentModel.DataAnnotations.Key]
	[System.ComponentModel.DataAnnotations.Schema.DatabaseGenerated(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
	[System.ComponentModel.DataAnnotations.Schema.Column(Order=0)]
	public int Id
	{
		get { return this.id; }
		set { this.id = value; }
	}
	public int ItemId
	{
		get { return this.itemId; }
		set { this.itemId = value; }
	}
	public ItemSubCategory CoinType
	{
		get { return this.coinType; }
		set { this.coinType = value; }
	}
	public int CoinCount
	{
		get { return this.coinCount; }
		set { this.coinCount = value; }
	}
	public int ResultItemId
	{
		get { return this.resultItemId; }
		set { this.resultItemId = value; }
	}
	public int ResultItemCount
	{
		get { return this.resultItemCount; }
		set { this.resultItemCount = value; }
	}
	public int HiddenItemRate
	{
		get { return this.hiddenItemRate; }
		set { this.hiddenItemRate = value; }
	}
	public int HiddenItemId
	{
		get { return this.hiddenItemId; }
		set { this.hiddenItemId = value; }
	}
	public int HiddenItemCount
	{
		get { return this.hiddenItemCount; }
		set { this.hiddenItemCount = value; }
	}

	/// <summary>
	/// Rebuilds the checksum from the seed LoadFromCSV uses (the class-name hash XOR a fixed
	/// constant) and compares it with the stored value. XOR does not depend on order, so reordering
	/// List changes nothing. Editing a hashed field does: changing one row's CoinCount from 3 to 5
	/// flips the bits of 3^5 = 6 in the recomputed value, so it no longer matches.
	/// </summary>
	public static bool verifySecure()
	{
		uint originValue = (uint)(-306674912 ^ typeof(l_Disassemble).Name.GetHashCode());
		return (secureHashedValue == calcSecureHashed(originValue));
	}

	/// <summary>
	/// XORs the new row's hashed fields into the stored checksum before appending, so the stored
	/// value still equals what verifySecure recomputes over the longer List.
	/// </summary>
	public static void AddToForSecure(l_Disassemble a_item)
	{
		secureHashedValue = l_Disassemble.calcSecureHashedRow(a_item, secureHashedValue);
		l_Disassemble.List.Add(a_item);
	}
	public static void RemoveAt(int idx)
	{
		// An index at or past Count is ignored silently. A negative index reaches List.RemoveAt
		// and throws ArgumentOutOfRangeException.
		if (l_Disassemble.List.Count <= idx)
			return;
		l_Disassemble.List.RemoveAt(idx);
		// The checksum is not adjusted by XORing the removed row out; it is rebuilt from the seed
		// over the remaining rows.
		l_Disassemble.secureHashedValue = (uint)(-306674912 ^ typeof(l_Disassemble).Name.GetHashCode());
		l_Disassemble.secureHashedValue = l_Disassemble.calcSecureHashed(l_Disassemble.secureHashedValue);
	}

	public static List<l_Disassemble> List { get; set; }

	/// <summary>
	/// Expects a header line naming the columns, then one row per line. Columns are looked up by
	/// name, so their order in the file is free. Reading stops at the end of the text or at the
	/// first empty line, and anything after that line is dropped.
	/// </summary>
	public static void LoadFromCSV(string csv)
	{
		List<l_Disassemble> list = new List<l_Disassemble>();
		using (var reader = new System.IO.StringReader(csv))
		{
			var line = reader.ReadLine();
			var posDic = new Dictionary<string, int>();
			int iPos = 0;
			// Maps each header name to its column index, and a repeated name keeps its last index.
			// The header is required: with empty text ReadLine returns null and Split throws.
			line.Split(',').ToList().ForEach(s => posDic[s] = iPos++);
			// The checksum is reseeded before any row is parsed, because SetFieldValues XORs each
			// row into it as it goes.
			l_Disassemble.secureHashedValue = (uint)(-306674912 ^ typeof(l_Disassemble).Name.GetHashCode());
			while (((line = reader.ReadLine()) != null) && !string.IsNullOrEmpty(line))
			{
				l_Disassemble item = new l_Disassemble();
				SetFieldValues(item, posDic, line.Split(','));
				list.Add(item);
			}
		}
		// List is replaced only after every row has parsed. If a row throws, the old List stays,
		// but the checksum has already been reseeded and partly mixed.
		List = list;
	}

	private static uint calcSecureHashed(uint a_hashValue)
	{
		l_Disassemble.List.ForEach(row =>
		{
			a_hashValue = l_Disassemble.calcSecureHashedRow(row, a_hashValue);
		});
		return a_hashValue;
	}

	/// <summary>
	/// Every named column must be in the header (otherwise KeyNotFoundException), and
	/// Convert.ToInt32 throws FormatException on non-numeric text. This method XORs the same eight
	/// fields as calcSecureHashedRow, which is why verifySecure matches right after loading.
	/// </summary>
	static void SetFieldValues(l_Disassemble row, Dictionary<string, int> posDic, string[] values)
	{
		row.Id = Convert.ToInt32(values[posDic["Id"]]);
		row.ItemId = Convert.ToInt32(values[posDic["ItemId"]]);
		l_Disassemble.secureHashedValue ^= (uint)row.ItemId;
		// Enum.Parse accepts a member name or its numeric text, and the enum's integer value is
		// what enters the checksum.
		row.CoinType = (ItemSubCategory)Enum.Parse(typeof(ItemSubCategory), values[posDic["CoinType"]]);
		l_Disassemble.secureHashedValue ^= (uint)(int)row.CoinType;
		row.CoinCount = Convert.ToInt32(values[posDic["CoinCount"]]);
		l_Disassemble.secureHashedValue ^= (uint)row.CoinCount;
		row.ResultItemId = Convert.ToInt32(values[posDic["ResultItemId"]]);
		l_Disassemble.secureHashedValue ^= (uint)row.ResultItemId;
		row.ResultItemCount = Convert.ToInt32(values[posDic["ResultItemCount"]]);
		l_Disassemble.secureHashedValue ^= (uint)row.ResultItemCount;
		row.HiddenItemRate = Convert.ToInt32(values[posDic["HiddenItemRate"]]);
		l_Disassemble.secureHashedValue ^= (uint)row.HiddenItemRate;
		row.HiddenItemId = Convert.ToInt32(values[posDic["HiddenItemId"]]);
		l_Disassemble.secureHashedValue ^= (uint)row.HiddenItemId;
		row.HiddenItemCount = Convert.ToInt32(values[posDic["HiddenItemCount"]]);
		l_Disassemble.secureHashedValue ^= (uint)row.HiddenItemCount;
	}

	/// <summary>
	/// The casts to uint keep the bit pattern, so a negative value such as -1 contributes
	/// 0xFFFFFFFF.
	/// </summary>
	static uint calcSecureHashedRow(l_Disassemble row, uint a_hashValue)
	{
		a_hashValue ^= (uint)row.ItemId;
		a_hashValue ^= (uint)(int)row.CoinType;
		a_hashValue ^= (uint)row.CoinCount;
		a_hashValue ^= (uint)row.ResultItemId;
		a_hashValue ^= (uint)row.ResultItemCount;
		a_hashValue ^= (uint)row.HiddenItemRate;
		a_hashValue ^= (uint)row.HiddenItemId;
		a_hashValue ^= (uint)row.HiddenItemCount;
		return a_hashValue;
	}

	/// <summary>
	/// Returns one entry per target, in the same order. Each entry is the first row whose itemId
	/// matches; a target with no row yields a null entry, so callers must check each element.
	/// </summary>
	public static List<l_Disassemble> GetDisassembleDataList(List<vt_PlayerItem> targetItems)
	{
		List<l_Disassemble> result = new List<l_Disassemble>();
		for (int n = 0; n < targetItems.Count; n++)
		{
			vt_PlayerItem target = targetItems[n];
			result.Add(l_Disassemble.List.Find(x => x.itemId == target.ItemId));
		}
		return result;
	}

	/// <summary>
	/// Returns the first matching row, or null when the item has no disassembly entry.
	/// </summary>
	public static l_Disassemble GetDisassembleData(vt_PlayerItem targetItem)
	{
		return l_Disassemble.List.Find(x => x.itemId == targetItem.ItemId);
	}

	/// <summary>
	/// True exactly when GetDisassembleData would return a non-null row.
	/// </summary>
	public static bool Disassembleable(vt_PlayerItem item)
	{
		l_Disassemble data = l_Disassemble.List.Find(x => item.ItemId == x.ItemId);
		if (data == null)
			return false;
		return true;
	}
}
