/*
 * Keeps l_SurvivalBattleResult rows in a static List loaded from comma-separated text by
 * LoadFromCSV. Each row has an Id, a BattleResultType and two parallel groups of eight integer
 * columns ending in 1 and 2. All seventeen columns after Id are XORed into the static
 * secureHashedValue. During loading SetFieldValues folds in each value as it parses,
 * AddToForSecure folds in an added row, and RemoveAt rebuilds the checksum from the seed.
 * verifySecure recomputes the same XOR over List with calcSecureHashedRow and compares, so both
 * methods must cover the same columns for a freshly loaded table to verify.
 */
using UnityEngine;
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using ZENVIRIX;

[System.Serializable]
[Table("l_SurvivalBattleResult")]
public class l_SurvivalBattleResult
{
	/// <summary>
	/// Id is the only field left out of the checksum; all seventeen fields after it are hashed.
	/// </summary>
	[PacketSerializeField][SerializeField]private int id;
	[PacketSerializeField][SerializeField]private int battleResultType;
	[PacketSerializeField][SerializeField]private int choice1;
	[PacketSerializeField][SerializeField]private int restoreHP1;
	[PacketSerializeField][SerializeField]private int restoreHP1Increase;
	[PacketSerializeField][SerializeField]private int restoreShield1;
	[PacketSerializeField][SerializeField]private int restoreShield1Increse;
	[PacketSerializeField][SerializeField]private int chase1;
	[PacketSerializeField][SerializeField]private int changeWepon1;
	[PacketSerializeField][SerializeField]private int localId1;
	[PacketSerializeField][SerializeField]private int choice2;
	[PacketSerializeField][SerializeField]private int restoreHP2;
	[PacketSerializeField][SerializeField]private int restoreHP2Increase;
	[PacketSerializeField][SerializeField]private int restoreShield2;
	[PacketSerializeField][SerializeField]private int restoreShield2Increase;
	[PacketSerializeField][SerializeField]private int chase2;
	[PacketSerializeField][SerializeField]private int changeWepon2;
	[PacketSerializeField][SerializeField]private int localId2;

	/// <summary>
	/// Holds 0 until LoadFromCSV or RemoveAt stores the seed, so verifySecure compares 0 with the
	/// seed until then.
	/// </summary>
	private static uint secureHashedValue=0;

	public l_SurvivalBattleResult()
	{
	}

	/// <summary>
	/// Key with DatabaseGeneratedOption.None marks Id as a key whose values come from the data.
	/// </summary>
	[Column(Order = 0), Key, DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
	public int Id
	{
        get { return this.id; }
        set { this.id = value; }
	}
	
	public int BattleResultType
	{
        get { return this.battleResultType; }
        set { this.battleResultType = value; }
	}
	
	public int Choice1
	{
        get { return this.choice1; }
        set { this.choice1 = value; }
	}
	
	public int RestoreHP1
	{
        get { return this.restoreHP1; }
        set { this.restoreHP1 = value; }
	}
	
	public int RestoreHP1Increase
	{
        get { return this.restoreHP1Increase; }
        set { this.restoreHP1Increase = value; }
	}
	
	public int RestoreShield1
	{
        get { return this.restoreShield1; }
        set { this.restoreShield1 = value; }
	}
	
	public int RestoreShield1Increse
	{
        get { return this.restoreShield1Increse; }
        set { this.restoreShield1Increse = value; }
	}
	
	public int Chase1
	{
        get { return this.chase1; }
        set { this.chase1 = value; }
	}
	
	public int ChangeWepon1
	{
        get { return this.changeWepon1; }
        set { this.changeWepon1 = value; }
	}
	
	public int LocalId1
	{
        get { return this.localId1; }
        set { this.localId1 = value; }
	}
	
	public int Choice2
	{
        get { return this.choice2; }
        set { this.choice2 = value; }
	}
	
	public int RestoreHP2
	{
        get { return this.restoreHP2; }
        set { this.restoreHP2 = value; }
	}
	
	public int RestoreHP2Increase
	{
        get { return this.restoreHP2Increase; }
        set { this.restoreHP2Increase = value; }
	}
	
	public int RestoreShield2
	{
        get { return this.restoreShield2; }
        set { this.restoreShield2 = value; }
	}
	
	public int RestoreShield2Increase
	{
        get { return this.restoreShield2Increase; }
        set { this.restoreShield2Increase = value; }
	}
	
	public int Chase2
	{
        get { return this.chase2; }
        set { this.chase2 = value; }
	}
	
	public int ChangeWepon2
	{
        get { return this.changeWepon2; }
        set { this.changeWepon2 = value; }
	}
	
	public int LocalId2
	{
        get { return this.localId2; }
        set { this.localId2 = value; }
	}

	public static bool verifySecure()
	{
		uint field = unchecked((uint) (-306674912 ^ typeof(l_SurvivalBattleResult).Name.GetHashCode()));
		// Recomputes from the seed over every row in List; it throws NullReferenceException if
		// List was never set.
		return secureHashedValue == calcSecureHashed(field);
	}

	public static void AddToForSecure(l_SurvivalBattleResult a_item)
	{
		// The row's current values are folded in before it joins List. A later change to a hashed
		// column of that row then makes verifySecure return false.
		secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
		List.Add(a_item);
	}

	public static void RemoveAt(int idx)
	{
		// An index at or beyond Count leaves both List and the checksum unchanged.
		if(List.Count <= idx)
		{
			return;
		}

		List.RemoveAt(idx);
		// Instead of XORing the removed row back out, the checksum is rebuilt from the seed over
		// the remaining rows.
		secureHashedValue = unchecked((uint) (-306674912 ^ typeof(l_SurvivalBattleResult).Name.GetHashCode()));
		secureHashedValue = calcSecureHashed(secureHashedValue);
	}

	public static List<l_SurvivalBattleResult> List
	{
		get;
		set;
	}

	public static void LoadFromCSV(string csv)
	{
		List<l_SurvivalBattleResult> newList = new List<l_SurvivalBattleResult>();
		using(StringReader reader = new StringReader(csv))
		{
			var columnHeader = reader.ReadLine();
			
			Dictionary<string, int> posDic = new Dictionary<string, int>();
			int counter = 0;
			// Each header name is mapped to its position, so SetFieldValues reads columns by name
			// and the CSV may order them freely. A repeated name keeps its last position.
			columnHeader.Split(',').ToList().ForEach(s => posDic[s] = counter++);

			// Reset to the seed here, so the XORs SetFieldValues makes give the checksum of the
			// new rows only.
			secureHashedValue = unchecked((uint) (-306674912 ^ typeof(l_SurvivalBattleResult).Name.GetHashCode()));
			while (true)
			{
				var line = reader.ReadLine();
				// A blank line ends the table just as the end of the text does; later lines are
				// ignored.
				if (string.IsNullOrEmpty(line))
				{
					break;
				}

				var row = new l_SurvivalBattleResult();
				SetFieldValues(row, posDic, line.Split(','));
				newList.Add(row);
			}
		}
		// List is assigned only after all lines have parsed, so it never holds a partly loaded
		// table.
		List = newList;
	}
	
	private static uint calcSecureHashed(uint a_hashValue)
	{
		List.ForEach(row => a_hashValue = calcSecureHashedRow(row, a_hashValue));
		return a_hashValue;
	}

	private static void SetFieldValues(l_SurvivalBattleResult row, Dictionary<string, int> posDic, string[] values)
	{
		// The header strings looked up here, such as RestoreShield1Increse and ChangeWepon1, must
		// match the CSV header exactly. A mismatch throws KeyNotFoundException, and a non-numeric
		// cell makes Convert.ToInt32 throw FormatException.
		row.Id = Convert.ToInt32(values[posDic["Id"]]);
		row.BattleResultType = Convert.ToInt32(values[posDic["BattleResultType"]]);
		// Each value is XORed in as soon as it is parsed. With seed S, a row with BattleResultType
		// 1, Choice1 2, RestoreHP1 100 and every other column 0 leaves S^103, since 1^2 = 3 and
		// 3^100 = 103.
		secureHashedValue ^= (uint)row.BattleResultType;
		row.Choice1 = Convert.ToInt32(values[posDic["Choice1"]]);
		secureHashedValue ^= (uint)row.Choice1;
		row.RestoreHP1 = Convert.ToInt32(values[posDic["RestoreHP1"]]);
		secureHashedValue ^= (uint)row.RestoreHP1;
		row.RestoreHP1Increase = Convert.ToInt32(values[posDic["RestoreHP1Increase"]]);
		secureHashedValue ^= (uint)row.RestoreHP1Increase;
		row.RestoreShield1 = Convert.ToInt32(values[posDic["RestoreShield1"]]);
		secureHashedValue ^= (uint)row.RestoreShield1;
		row.RestoreShield1Increse = Convert.ToInt32(values[posDic["RestoreShield1Increse"]]);
		secureHashedValue ^= (uint)row.RestoreShield1Increse;
		row.Chase1 = Convert.ToInt32(values[posDic["Chase1"]]);
		secureHashedValue ^= (uint)row.Chase1;
		row.ChangeWepon1 = Convert.ToInt32(values[posDic["ChangeWepon1"]]);
		secureHashedValue ^= (uint)row.ChangeWepon1;
		row.LocalId1 = Convert.ToInt32(values[posDic["LocalId1"]]);
		secureHashedValue ^= (uint)row.LocalId1;
		// The second group repeats the first group's eight columns under names ending in 2, each
		// folded in the same way.
		row.Choice2 = Convert.ToInt32(values[posDic["Choice2"]]);
		secureHashedValue ^= (uint)row.Choice2;
		row.RestoreHP2 = Convert.ToInt32(values[posDic["RestoreHP2"]]);
		secureHashedValue ^= (uint)row.RestoreHP2;
		row.RestoreHP2Increase = Convert.ToInt32(values[posDic["RestoreHP2Increase"]]);
		secureHashedValue ^= (uint)row.RestoreHP2Increase;
		row.RestoreShield2 = Convert.ToInt32(values[posDic["RestoreShield2"]]);
		secureHashedValue ^= (uint)row.RestoreShield2;
		row.RestoreShield2Increase = Convert.ToInt32(values[posDic["RestoreShield2Increase"]]);
		secureHashedValue ^= (uint)row.RestoreShield2Increase;
		row.Chase2 = Convert.ToInt32(values[posDic["Chase2"]]);
		secureHashedValue ^= (uint)row.Chase2;
		row.ChangeWepon2 = Convert.ToInt32(values[posDic["ChangeWepon2"]]);
		secureHashedValue ^= (uint)row.ChangeWepon2;
		row.LocalId2 = Convert.ToInt32(values[posDic["LocalId2"]]);
		secureHashedValue ^= (uint)row.LocalId2;
	}

	private static uint calcSecureHashedRow(l_SurvivalBattleResult row, uint a_hashValue)
	{
		// The seventeen columns here are exactly the ones SetFieldValues folds in. XOR does not
		// depend on order, so one pass over List gives the value built up line by line during
		// loading.
		a_hashValue ^= (uint)row.BattleResultType;
		a_hashValue ^= (uint)row.Choice1;
		a_hashValue ^= (uint)row.RestoreHP1;
		a_hashValue ^= (uint)row.RestoreHP1Increase;
		a_hashValue ^= (uint)row.RestoreShield1;
		a_hashValue ^= (uint)row.RestoreShield1Increse;
		a_hashValue ^= (uint)row.Chase1;
		a_hashValue ^= (uint)row.ChangeWepon1;
		a_hashValue ^= (uint)row.LocalId1;
		a_hashValue ^= (uint)row.Choice2;
		a_hashValue ^= (uint)row.RestoreHP2;
		a_hashValue ^= (uint)row.RestoreHP2Increase;
		a_hashValue ^= (uint)row.RestoreShield2;
		a_hashValue ^= (uint)row.RestoreShield2Increase;
		a_hashValue ^= (uint)row.Chase2;
		a_hashValue ^= (uint)row.ChangeWepon2;
		a_hashValue ^= (uint)row.LocalId2;
		return a_hashValue;
	}
}
