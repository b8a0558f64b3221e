	/*
	 * Loads chapter rows from CSV into the static List and guards their numeric fields with an XOR
	 * checksum. LoadFromCSV seeds secureHashedValue from the class name, and SetFieldValues folds
	 * each parsed number into it, including the ClearCountCoinType enum. verifySecure repeats that
	 * fold over List from the seed and compares the two values. AddToForSecure and RemoveAt keep
	 * List and the checksum in step. Id, Name and MapAssetName are not folded in.
	 */
	using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using ZENVIRIX;
using UnityEngine;

[Serializable]
[Table("l_Chapter")]
public class l_Chapter {
	[PacketSerializeField, SerializeField] private int id;
	[PacketSerializeField, SerializeField] private string name;
	[PacketSerializeField, SerializeField] private int needArenaRank;
	[PacketSerializeField, SerializeField] private int rankClearCount1;
	[PacketSerializeField, SerializeField] private int rankClearItemId1;
	[PacketSerializeField, SerializeField] private int rankClearItemCount1;
	[PacketSerializeField, SerializeField] private int rankClearCount2;
	[PacketSerializeField, SerializeField] private int rankClearItemId2;
	[PacketSerializeField, SerializeField] private int rankClearItemCount2;
	[PacketSerializeField, SerializeField] private int clearCount;
	[PacketSerializeField, SerializeField] private ItemSubCategory clearCountCoinType;
	[PacketSerializeField, SerializeField] private int clearCountCoinCount;
	[PacketSerializeField, SerializeField] private string mapAssetName;

	public l_Chapter ()
	{
	}

	/// <summary>
	/// Key taken from the CSV; DatabaseGeneratedOption.None means the database does not assign it.
	/// </summary>
	[DatabaseGenerated(DatabaseGeneratedOption.None), Key, Column(Order = 0)]
	public int Id {
		get {
			return id;
		}
		set {
			id = value;
		}
	}

	public string Name {
		get {
			return name;
		}
		set {
			name = value;
		}
	}

	public int NeedArenaRank {
		get {
			return needArenaRank;
		}
		set {
			needArenaRank = value;
		}
	}

	public int RankClearCount1 {
		get {
			return rankClearCount1;
		}
		set {
			rankClearCount1 = value;
		}
	}

	public int RankClearItemId1 {
		get {
			return rankClearItemId1;
		}
		set {
			rankClearItemId1 = value;
		}
	}

	public int RankClearItemCount1 {
		get {
			return rankClearItemCount1;
		}
		set {
			rankClearItemCount1 = value;
		}
	}

	public int RankClearCount2 {
		get {
			return rankClearCount2;
		}
		set {
			rankClearCount2 = value;
		}
	}

	public int RankClearItemId2 {
		get {
			return rankClearItemId2;
		}
		set {
			rankClearItemId2 = value;
		}
	}

	public int RankClearItemCount2 {
		get {
			return rankClearItemCount2;
		}
		set {
			rankClearItemCount2 = value;
		}
	}

	public int ClearCount {
		get {
			return clearCount;
		}
		set {
			clearCount = value;
		}
	}

	public ItemSubCategory ClearCountCoinType {
		get {
			return clearCountCoinType;
		}
		set {
			clearCountCoinType = value;
		}
	}

	public int ClearCountCoinCount {
		get {
			return clearCountCoinCount;
		}
		set {
			clearCountCoinCount = value;
		}
	}

	public string MapAssetName {
		get {
			return mapAssetName;
		}
		set {
			mapAssetName = value;
		}
	}

	/// <summary>
	/// Seed XORed with the hashed fields of every row currently in List.
	/// </summary>
	private static uint secureHashedValue;
	/// <summary>
	/// List must be loaded first, since calcSecureHashed iterates it. The result is true only when
	/// the recomputed fold equals the stored value.
	/// </summary>
	public static bool verifySecure()
	{
		if (secureHashedValue != calcSecureHashed((uint)(-306674912 ^ typeof(l_Chapter).Name.GetHashCode())))
		{
			return false;
		}
		
		return true;
	}

	
	public static void AddToForSecure(l_Chapter a_item) 
	{ 
		// Folds the row into the checksum before it is appended, so the two stay consistent.
		secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
		List.Add(a_item); 
	}
	
	/// <summary>
	/// An index at or past Count returns without change, and a negative index throws from
	/// List.RemoveAt. Otherwise the checksum is recomputed from the seed over what remains.
	/// </summary>
	public static void RemoveAt(int idx)
	{
		if(List.Count <= idx) return;
		List.RemoveAt(idx);
		
		secureHashedValue = (uint)(-306674912 ^ typeof(l_Chapter).Name.GetHashCode());
		secureHashedValue = calcSecureHashed(secureHashedValue);
	}

	public static List<l_Chapter> List { get; set; }

	/// <summary>
	/// The header line names the columns, and later lines are rows until the end or the first empty
	/// line. The seed is set before any row is parsed because SetFieldValues XORs into it. List is
	/// assigned only after all rows succeed.
	/// </summary>
	public static void LoadFromCSV(string csv)
	{
		var list = new List<l_Chapter>();

		using (var reader = new System.IO.StringReader(csv))
		{
			var header = reader.ReadLine();
			var posDic = new Dictionary<string, int>(); int pos = 0;
			header.Split(',').ToList().ForEach(s => posDic[s] = pos++);
			
			secureHashedValue = (uint)(-306674912 ^ typeof(l_Chapter).Name.GetHashCode());
			while (true)
			{
				var line = reader.ReadLine();
				if (string.IsNullOrEmpty(line)) break;
			
				var values = line.Split(',');
				var row = new l_Chapter();

				SetFieldValues(row, posDic, values);

				list.Add(row);
			}
		}

		List = list;
	}

	static uint calcSecureHashed(uint a_hashValue)
	{
		List.ForEach(row =>
		             {
			a_hashValue = calcSecureHashedRow(row, a_hashValue);
			return;
		});

		return a_hashValue;
	}
	
	/// <summary>
	/// Text columns restore {comma} to a comma and are not hashed. Every numeric column is both
	/// stored and XORed into secureHashedValue, the same set calcSecureHashedRow folds later.
	/// </summary>
	static void SetFieldValues(l_Chapter row, Dictionary<string, int> posDic, string[] values)
	{
		row.Id = Convert.ToInt32(values[posDic["Id"]]);
		row.Name = values[posDic["Name"]].Replace("{comma}", ",");
		row.NeedArenaRank = Convert.ToInt32(values[posDic["NeedArenaRank"]]);
		secureHashedValue ^= (uint)(row.NeedArenaRank);
		row.RankClearCount1 = Convert.ToInt32(values[posDic["RankClearCount1"]]);
		secureHashedValue ^= (uint)(row.RankClearCount1);
		row.RankClearItemId1 = Convert.ToInt32(values[posDic["RankClearItemId1"]]);
		secureHashedValue ^= (uint)(row.RankClearItemId1);
		row.RankClearItemCount1 = Convert.ToInt32(values[posDic["RankClearItemCount1"]]);
		secureHashedValue ^= (uint)(row.RankClearItemCount1);
		row.RankClearCount2 = Convert.ToInt32(values[posDic["RankClearCount2"]]);
		secureHashedValue ^= (uint)(row.RankClearCount2);
		row.RankClearItemId2 = Convert.ToInt32(values[posDic["RankClearItemId2"]]);
		secureHashedValue ^= (uint)(row.RankClearItemId2);
		row.RankClearItemCount2 = Convert.ToInt32(values[posDic["RankClearItemCount2"]]);
		secureHashedValue ^= (uint)(row.RankClearItemCount2);
		row.ClearCount = Convert.ToInt32(values[posDic["ClearCount"]]);
		secureHashedValue ^= (uint)(row.ClearCount);
		// Enum.Parse accepts a member name, matched case-sensitively, or a numeric string, and
		// throws ArgumentException otherwise. The enum is then XORed as its numeric value.
		row.ClearCountCoinType = (ItemSubCategory)Enum.Parse(typeof(ItemSubCategory), values[posDic["ClearCountCoinType"]]);
		secureHashedValue ^= (uint)(row.ClearCountCoinType);
		row.ClearCountCoinCount = Convert.ToInt32(values[posDic["ClearCountCoinCount"]]);
		secureHashedValue ^= (uint)(row.ClearCountCoinCount);
		row.MapAssetName = values[posDic["MapAssetName"]].Replace("{comma}", ",");
	}

	/// <summary>
	/// Must fold exactly the fields SetFieldValues folds, or a freshly loaded table would fail
	/// verifySecure. For example, a row with all ten fields at 0 leaves a_hashValue unchanged.
	/// </summary>
	static uint calcSecureHashedRow(l_Chapter row, uint a_hashValue)
	{
		a_hashValue ^= (uint)(row.NeedArenaRank);
		a_hashValue ^= (uint)(row.RankClearCount1);
		a_hashValue ^= (uint)(row.RankClearItemId1);
		a_hashValue ^= (uint)(row.RankClearItemCount1);
		a_hashValue ^= (uint)(row.RankClearCount2);
		a_hashValue ^= (uint)(row.RankClearItemId2);
		a_hashValue ^= (uint)(row.RankClearItemCount2);
		a_hashValue ^= (uint)(row.ClearCount);
		a_hashValue ^= (uint)(row.ClearCountCoinType);
		a_hashValue ^= (uint)(row.ClearCountCoinCount);

		return a_hashValue;
	}
}
