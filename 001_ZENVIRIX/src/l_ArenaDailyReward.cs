/*
 * Keeps the rows of a table keyed by Id, with five integer columns, in the static List after
 * parsing them from comma-separated text. Alongside it sits a running XOR checksum over the five
 * non-key columns. LoadFromCSV resets the checksum to a seed and SetFieldValues folds each parsed
 * value into it. AddToForSecure folds in an added row, and RemoveAt rebuilds the checksum from the
 * rows left. verifySecure recomputes the checksum from the current List and compares, so after a
 * load, changing one hashed field through its setter makes it return false. List starts null and
 * must be assigned, as LoadFromCSV does, before verifySecure, AddToForSecure or RemoveAt run.
 */
#pragma warning disable 1591

using System;
using System.Linq;

[global::System.Serializable]
[global::System.ComponentModel.DataAnnotations.Schema.TableAttribute("l_ArenaDailyReward")]
public class l_ArenaDailyReward
{
	public l_ArenaDailyReward()
	{


	}

	[global::UnityEngine.SerializeField]
	[global::ZENVIRIX.PacketSerializeField()]
	private int id;
	[global::System.ComponentModel.DataAnnotations.Key]
	[global::System.ComponentModel.DataAnnotations.Schema.Column(Order = 0)]
	[global::System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedAttribute(global::System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
	public int Id { get {return id; } set{ id = value; } }

	[global::UnityEngine.SerializeField]
	[global::ZENVIRIX.PacketSerializeField()]
	private int dayOfWeek;
	public int DayOfWeek { get {return dayOfWeek; } set{ dayOfWeek = value; } }

	[global::UnityEngine.SerializeField]
	[global::ZENVIRIX.PacketSerializeField()]
	private int arena;
	public int Arena { get {return arena; } set{ arena = value; } }

	[global::UnityEngine.SerializeField]
	[global::ZENVIRIX.PacketSerializeField()]
	private int needJoinCount;
	public int NeedJoinCount { get {return needJoinCount; } set{ needJoinCount = value; } }

	[global::UnityEngine.SerializeField]
	[global::ZENVIRIX.PacketSerializeField()]
	private int rewardItemId;
	public int RewardItemId { get {return rewardItemId; } set{ rewardItemId = value; } }

	[global::UnityEngine.SerializeField]
	[global::ZENVIRIX.PacketSerializeField()]
	private int rewardItemCount;
	public int RewardItemCount { get {return rewardItemCount; } set{ rewardItemCount = value; } }
	static private global::System.UInt32 secureHashedValue = 0;

	static public bool verifySecure()
	{
		// The seed is the type name's string hash XORed with a fixed constant, the same expression
		// LoadFromCSV and RemoveAt use. Stored and fresh checksums therefore start equal and only
		// row fields decide the result; the string hash only has to agree within the running
		// process.
		global::System.UInt32 hashedValue = (global::System.UInt32)(-306674912^typeof(l_ArenaDailyReward).Name.GetHashCode());

		return secureHashedValue == calcSecureHashed(hashedValue);
	}

	static public void AddToForSecure(l_ArenaDailyReward a_item)
	{
		secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);

		List.Add(a_item);
	}

	static public void RemoveAt(int idx)
	{
		// An index at or past Count returns without change, while a negative index still reaches
		// List.RemoveAt, which throws ArgumentOutOfRangeException.
		if(List.Count <= idx){ return ; }

		List.RemoveAt(idx);

		secureHashedValue = (global::System.UInt32)(-306674912^typeof(l_ArenaDailyReward).Name.GetHashCode());
		secureHashedValue = calcSecureHashed(secureHashedValue);
	}
	static public global::System.Collections.Generic.List<l_ArenaDailyReward> List { get; set; }

	static public void LoadFromCSV(string csv)
	{
		var list = new global::System.Collections.Generic.List<l_ArenaDailyReward>();
		
		using(var sr = new global::System.IO.StringReader(csv))
		{
			var line = sr.ReadLine(); // 필드명
			var posDic = new global::System.Collections.Generic.Dictionary<string, int>();
			{
				var i = 0;
				// Maps each header name to its column position, e.g. "Id,DayOfWeek,Arena" gives Id
				// 0, DayOfWeek 1 and Arena 2, so columns may come in any order; a name repeated in
				// the header keeps its last position.
				line.Split(',').ToList().ForEach(s => posDic[s] = i++);
			}
			
			secureHashedValue = (global::System.UInt32)(-306674912^typeof(l_ArenaDailyReward).Name.GetHashCode());

			while(true)
			{
				var row = sr.ReadLine();
				
				// Parsing stops at the first empty line or at the end of the text, so rows after a
				// blank line are never loaded.
				if(string.IsNullOrEmpty(row))
				{
					break;
				}
				
				var val = new l_ArenaDailyReward();
				SetFieldValues(val, posDic, row.Split(','));
				
				list.Add(val);
			}
		}
		
		List = list;
	}

	static private global::System.UInt32 calcSecureHashed(global::System.UInt32 a_hashValue)
	{
		List.ForEach(row => { a_hashValue = calcSecureHashedRow(row, a_hashValue); });

		return a_hashValue;
	}

	static private void SetFieldValues(l_ArenaDailyReward row, global::System.Collections.Generic.Dictionary<string, int> posDic, string[] values)
	{
		row.Id = Convert.ToInt32(values[posDic["Id"]]);

		row.DayOfWeek = Convert.ToInt32(values[posDic["DayOfWeek"]]);
		// XOR is order-independent, so folding values field by field here gives the same total
		// that calcSecureHashedRow gives per row; Id is left out of both, so changing Id never
		// affects verifySecure.
		secureHashedValue ^= (global::System.UInt32)row.DayOfWeek;


		row.Arena = Convert.ToInt32(values[posDic["Arena"]]);
		secureHashedValue ^= (global::System.UInt32)row.Arena;


		row.NeedJoinCount = Convert.ToInt32(values[posDic["NeedJoinCount"]]);
		secureHashedValue ^= (global::System.UInt32)row.NeedJoinCount;


		row.RewardItemId = Convert.ToInt32(values[posDic["RewardItemId"]]);
		secureHashedValue ^= (global::System.UInt32)row.RewardItemId;


		row.RewardItemCount = Convert.ToInt32(values[posDic["RewardItemCount"]]);
		secureHashedValue ^= (global::System.UInt32)row.RewardItemCount;
	}

	static private global::System.UInt32 calcSecureHashedRow(l_ArenaDailyReward row, global::System.UInt32 a_hashValue)
	{
		// Negative values enter by their bit pattern, e.g. -1 becomes 4294967295. A row with
		// DayOfWeek 3, Arena 1 and the other three fields 0 flips the checksum by 3^1 = 2.
		a_hashValue ^= (global::System.UInt32)row.DayOfWeek;
		a_hashValue ^= (global::System.UInt32)row.Arena;
		a_hashValue ^= (global::System.UInt32)row.NeedJoinCount;
		a_hashValue ^= (global::System.UInt32)row.RewardItemId;
		a_hashValue ^= (global::System.UInt32)row.RewardItemCount;

		return a_hashValue;
	}

}
#pragma warning restore 1591
