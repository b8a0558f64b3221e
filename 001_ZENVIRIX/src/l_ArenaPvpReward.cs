/*
 * Stores rows of a table keyed by ArenaRank, each with thirteen integer columns, in the static
 * List after parsing them from comma-separated text. A running XOR checksum over all thirteen
 * columns is reset and filled by LoadFromCSV through SetFieldValues. AddToForSecure extends it,
 * and RemoveAt rebuilds it through calcSecureHashed. verifySecure runs calcSecureHashed from the
 * seed over the current List and compares the result with the stored value. List starts null, so
 * it must be assigned, as LoadFromCSV does, before verifySecure, AddToForSecure or RemoveAt run.
 */
#pragma warning disable 1591

using System;
using System.Linq;

[global::System.Serializable]
[global::System.ComponentModel.DataAnnotations.Schema.TableAttribute("l_ArenaPvpReward")]
public class l_ArenaPvpReward
{
	public l_ArenaPvpReward()
	{

	}

	[global::UnityEngine.SerializeField]
	[global::ZENVIRIX.PacketSerializeField()]
	private int arenaRank;
	[global::System.ComponentModel.DataAnnotations.Key]
	[global::System.ComponentModel.DataAnnotations.Schema.Column(Order = 0)]
	[global::System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedAttribute(global::System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
	public int ArenaRank { get {return arenaRank; } set{ arenaRank = value; } }

	[global::UnityEngine.SerializeField]
	[global::ZENVIRIX.PacketSerializeField()]
	private int expGrade1;
	public int ExpGrade1 { get {return expGrade1; } set{ expGrade1 = value; } }

	[global::UnityEngine.SerializeField]
	[global::ZENVIRIX.PacketSerializeField()]
	private int expGrade2;
	public int ExpGrade2 { get {return expGrade2; } set{ expGrade2 = value; } }

	[global::UnityEngine.SerializeField]
	[global::ZENVIRIX.PacketSerializeField()]
	private int expGrade3;
	public int ExpGrade3 { get {return expGrade3; } set{ expGrade3 = value; } }

	[global::UnityEngine.SerializeField]
	[global::ZENVIRIX.PacketSerializeField()]
	private int goldCountGrade1;
	public int GoldCountGrade1 { get {return goldCountGrade1; } set{ goldCountGrade1 = value; } }

	[global::UnityEngine.SerializeField]
	[global::ZENVIRIX.PacketSerializeField()]
	private int goldCountGrade2;
	public int GoldCountGrade2 { get {return goldCountGrade2; } set{ goldCountGrade2 = value; } }

	[global::UnityEngine.SerializeField]
	[global::ZENVIRIX.PacketSerializeField()]
	private int goldCountGrade3;
	public int GoldCountGrade3 { get {return goldCountGrade3; } set{ goldCountGrade3 = value; } }

	[global::UnityEngine.SerializeField]
	[global::ZENVIRIX.PacketSerializeField()]
	private int arenaBoxRewardGroupId;
	public int ArenaBoxRewardGroupId { get {return arenaBoxRewardGroupId; } set{ arenaBoxRewardGroupId = value; } }

	[global::UnityEngine.SerializeField]
	[global::ZENVIRIX.PacketSerializeField()]
	private int arenaBoxRewardGroupId2;
	public int ArenaBoxRewardGroupId2 { get {return arenaBoxRewardGroupId2; } set{ arenaBoxRewardGroupId2 = value; } }

	[global::UnityEngine.SerializeField]
	[global::ZENVIRIX.PacketSerializeField()]
	private int starBoxItemId;
	public int StarBoxItemId { get {return starBoxItemId; } set{ starBoxItemId = value; } }

	[global::UnityEngine.SerializeField]
	[global::ZENVIRIX.PacketSerializeField()]
	private int freeBoxItemId;
	public int FreeBoxItemId { get {return freeBoxItemId; } set{ freeBoxItemId = value; } }

	[global::UnityEngine.SerializeField]
	[global::ZENVIRIX.PacketSerializeField()]
	private int starGold1;
	public int StarGold1 { get {return starGold1; } set{ starGold1 = value; } }

	[global::UnityEngine.SerializeField]
	[global::ZENVIRIX.PacketSerializeField()]
	private int starGold2;
	public int StarGold2 { get {return starGold2; } set{ starGold2 = value; } }
	/// <summary>
	/// Starts at zero; LoadFromCSV sets it to the seed and then folds in every loaded row, and
	/// AddToForSecure folds in each added one.
	/// </summary>
	static private global::System.UInt32 secureHashedValue = 0;

	static public bool verifySecure()
	{
		// With an empty List, calcSecureHashed returns this seed unchanged, so verifySecure is
		// true right after loading text that holds only a header.
		global::System.UInt32 hashedValue = (global::System.UInt32)(-306674912^typeof(l_ArenaPvpReward).Name.GetHashCode());

		return secureHashedValue == calcSecureHashed(hashedValue);
	}

	static public void AddToForSecure(l_ArenaPvpReward a_item)
	{
		secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);

		List.Add(a_item);
	}

	static public void RemoveAt(int idx)
	{
		// An index at or past Count is ignored without an error; a valid index shifts every later
		// row down by one.
		if(List.Count <= idx){ return ; }

		List.RemoveAt(idx);

		// The checksum is recomputed from the seed over all remaining rows, one full pass over
		// List per removal.
		secureHashedValue = (global::System.UInt32)(-306674912^typeof(l_ArenaPvpReward).Name.GetHashCode());
		secureHashedValue = calcSecureHashed(secureHashedValue);
	}
	static public global::System.Collections.Generic.List<l_ArenaPvpReward> List { get; set; }

	static public void LoadFromCSV(string csv)
	{
		var list = new global::System.Collections.Generic.List<l_ArenaPvpReward>();
		
		using(var sr = new global::System.IO.StringReader(csv))
		{
			var line = sr.ReadLine(); // 필드명
			var posDic = new global::System.Collections.Generic.Dictionary<string, int>();
			{
				var i = 0;
				// An empty string makes ReadLine return null and Split throw
				// NullReferenceException, while a lone header line gives an empty List.
				line.Split(',').ToList().ForEach(s => posDic[s] = i++);
			}
			
			secureHashedValue = (global::System.UInt32)(-306674912^typeof(l_ArenaPvpReward).Name.GetHashCode());

			while(true)
			{
				var row = sr.ReadLine();
				
				if(string.IsNullOrEmpty(row))
				{
					break;
				}
				
				var val = new l_ArenaPvpReward();
				// Split has no quoting, so a value containing a comma shifts the later columns. A
				// row with fewer values than the highest header position used throws
				// IndexOutOfRangeException.
				SetFieldValues(val, posDic, row.Split(','));
				
				list.Add(val);
			}
		}
		
		// List is swapped in only after the loop finishes, so a row that throws leaves the
		// previous List in place.
		List = list;
	}

	static private global::System.UInt32 calcSecureHashed(global::System.UInt32 a_hashValue)
	{
		// ForEach walks List in order and the lambda reassigns the captured a_hashValue, so the
		// returned value is the input XORed with every hashed field of every row.
		List.ForEach(row => { a_hashValue = calcSecureHashedRow(row, a_hashValue); });

		return a_hashValue;
	}

	static private void SetFieldValues(l_ArenaPvpReward row, global::System.Collections.Generic.Dictionary<string, int> posDic, string[] values)
	{
		row.ArenaRank = Convert.ToInt32(values[posDic["ArenaRank"]]);
		// ArenaRank, the key, is folded in too. The thirteen XORs here must stay in step with
		// calcSecureHashedRow, or verifySecure can return false right after loading.
		secureHashedValue ^= (global::System.UInt32)row.ArenaRank;


		row.ExpGrade1 = Convert.ToInt32(values[posDic["ExpGrade1"]]);
		secureHashedValue ^= (global::System.UInt32)row.ExpGrade1;


		row.ExpGrade2 = Convert.ToInt32(values[posDic["ExpGrade2"]]);
		secureHashedValue ^= (global::System.UInt32)row.ExpGrade2;


		row.ExpGrade3 = Convert.ToInt32(values[posDic["ExpGrade3"]]);
		secureHashedValue ^= (global::System.UInt32)row.ExpGrade3;


		row.GoldCountGrade1 = Convert.ToInt32(values[posDic["GoldCountGrade1"]]);
		secureHashedValue ^= (global::System.UInt32)row.GoldCountGrade1;


		row.GoldCountGrade2 = Convert.ToInt32(values[posDic["GoldCountGrade2"]]);
		secureHashedValue ^= (global::System.UInt32)row.GoldCountGrade2;


		row.GoldCountGrade3 = Convert.ToInt32(values[posDic["GoldCountGrade3"]]);
		secureHashedValue ^= (global::System.UInt32)row.GoldCountGrade3;


		row.ArenaBoxRewardGroupId = Convert.ToInt32(values[posDic["ArenaBoxRewardGroupId"]]);
		secureHashedValue ^= (global::System.UInt32)row.ArenaBoxRewardGroupId;


		row.ArenaBoxRewardGroupId2 = Convert.ToInt32(values[posDic["ArenaBoxRewardGroupId2"]]);
		secureHashedValue ^= (global::System.UInt32)row.ArenaBoxRewardGroupId2;


		row.StarBoxItemId = Convert.ToInt32(values[posDic["StarBoxItemId"]]);
		secureHashedValue ^= (global::System.UInt32)row.StarBoxItemId;


		row.FreeBoxItemId = Convert.ToInt32(values[posDic["FreeBoxItemId"]]);
		secureHashedValue ^= (global::System.UInt32)row.FreeBoxItemId;


		row.StarGold1 = Convert.ToInt32(values[posDic["StarGold1"]]);
		secureHashedValue ^= (global::System.UInt32)row.StarGold1;


		row.StarGold2 = Convert.ToInt32(values[posDic["StarGold2"]]);
		secureHashedValue ^= (global::System.UInt32)row.StarGold2;
	}

	static private global::System.UInt32 calcSecureHashedRow(l_ArenaPvpReward row, global::System.UInt32 a_hashValue)
	{
		// A row whose ArenaRank is 4, ExpGrade1 is 6 and every other field is 0 flips the hash by
		// 4^6 = 2. Equal values within a row cancel, e.g. StarGold1 = StarGold2 = 9 adds nothing.
		a_hashValue ^= (global::System.UInt32)row.ArenaRank;
		a_hashValue ^= (global::System.UInt32)row.ExpGrade1;
		a_hashValue ^= (global::System.UInt32)row.ExpGrade2;
		a_hashValue ^= (global::System.UInt32)row.ExpGrade3;
		a_hashValue ^= (global::System.UInt32)row.GoldCountGrade1;
		a_hashValue ^= (global::System.UInt32)row.GoldCountGrade2;
		a_hashValue ^= (global::System.UInt32)row.GoldCountGrade3;
		a_hashValue ^= (global::System.UInt32)row.ArenaBoxRewardGroupId;
		a_hashValue ^= (global::System.UInt32)row.ArenaBoxRewardGroupId2;
		a_hashValue ^= (global::System.UInt32)row.StarBoxItemId;
		a_hashValue ^= (global::System.UInt32)row.FreeBoxItemId;
		a_hashValue ^= (global::System.UInt32)row.StarGold1;
		a_hashValue ^= (global::System.UInt32)row.StarGold2;

		return a_hashValue;
	}

}
#pragma warning restore 1591
