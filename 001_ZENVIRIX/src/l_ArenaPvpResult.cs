/*
 * Stores rows of a table keyed by ArenaRank, with a time and three Elo columns, in the static List
 * after parsing them from comma-separated text. It also keeps a running XOR checksum over all five
 * columns. Loading, adding and removing keep that checksum in step with List, and verifySecure
 * compares it against a fresh computation over List.
 */
#pragma warning disable 1591

using System;
using System.Linq;

[global::System.Serializable]
[global::System.ComponentModel.DataAnnotations.Schema.TableAttribute("l_ArenaPvpResult")]
public class l_ArenaPvpResult
{
	public l_ArenaPvpResult()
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
	private int battleTime;
	public int BattleTime { get {return battleTime; } set{ battleTime = value; } }

	[global::UnityEngine.SerializeField]
	[global::ZENVIRIX.PacketSerializeField()]
	private int eloValue1;
	public int EloValue1 { get {return eloValue1; } set{ eloValue1 = value; } }

	[global::UnityEngine.SerializeField]
	[global::ZENVIRIX.PacketSerializeField()]
	private int eloValue2;
	public int EloValue2 { get {return eloValue2; } set{ eloValue2 = value; } }

	[global::UnityEngine.SerializeField]
	[global::ZENVIRIX.PacketSerializeField()]
	private int eloValue3;
	public int EloValue3 { get {return eloValue3; } set{ eloValue3 = value; } }
	static private global::System.UInt32 secureHashedValue = 0;

	static public bool verifySecure()
	{
		global::System.UInt32 hashedValue = (global::System.UInt32)(-306674912^typeof(l_ArenaPvpResult).Name.GetHashCode());

		return secureHashedValue == calcSecureHashed(hashedValue);
	}

	static public void AddToForSecure(l_ArenaPvpResult a_item)
	{
		// XOR is order-independent, so folding the new row onto the stored total gives the value
		// verifySecure gets by walking the enlarged List; List must already be assigned here.
		secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);

		List.Add(a_item);
	}

	static public void RemoveAt(int idx)
	{
		if(List.Count <= idx){ return ; }

		List.RemoveAt(idx);

		secureHashedValue = (global::System.UInt32)(-306674912^typeof(l_ArenaPvpResult).Name.GetHashCode());
		// Rebuilding from the seed gives the same value as XORing the removed row's fields out
		// again, since XORing the same values twice cancels them.
		secureHashedValue = calcSecureHashed(secureHashedValue);
	}
	static public global::System.Collections.Generic.List<l_ArenaPvpResult> List { get; set; }

	static public void LoadFromCSV(string csv)
	{
		var list = new global::System.Collections.Generic.List<l_ArenaPvpResult>();
		
		using(var sr = new global::System.IO.StringReader(csv))
		{
			var line = sr.ReadLine(); // 필드명
			var posDic = new global::System.Collections.Generic.Dictionary<string, int>();
			{
				var i = 0;
				line.Split(',').ToList().ForEach(s => posDic[s] = i++);
			}
			
			// The seed is set before any row is read, because SetFieldValues XORs onto whatever
			// secureHashedValue holds at that moment.
			secureHashedValue = (global::System.UInt32)(-306674912^typeof(l_ArenaPvpResult).Name.GetHashCode());

			while(true)
			{
				var row = sr.ReadLine();
				
				if(string.IsNullOrEmpty(row))
				{
					break;
				}
				
				var val = new l_ArenaPvpResult();
				// A header lacking one of the five names makes the posDic lookup throw
				// KeyNotFoundException, and non-numeric text makes Convert.ToInt32 throw
				// FormatException.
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

	static private void SetFieldValues(l_ArenaPvpResult row, global::System.Collections.Generic.Dictionary<string, int> posDic, string[] values)
	{
		row.ArenaRank = Convert.ToInt32(values[posDic["ArenaRank"]]);
		// ArenaRank is the key yet is folded in as well, so every one of the five columns takes
		// part in the checksum.
		secureHashedValue ^= (global::System.UInt32)row.ArenaRank;


		row.BattleTime = Convert.ToInt32(values[posDic["BattleTime"]]);
		secureHashedValue ^= (global::System.UInt32)row.BattleTime;


		row.EloValue1 = Convert.ToInt32(values[posDic["EloValue1"]]);
		secureHashedValue ^= (global::System.UInt32)row.EloValue1;


		row.EloValue2 = Convert.ToInt32(values[posDic["EloValue2"]]);
		secureHashedValue ^= (global::System.UInt32)row.EloValue2;


		row.EloValue3 = Convert.ToInt32(values[posDic["EloValue3"]]);
		secureHashedValue ^= (global::System.UInt32)row.EloValue3;
	}

	static private global::System.UInt32 calcSecureHashedRow(l_ArenaPvpResult row, global::System.UInt32 a_hashValue)
	{
		// Negative values enter by their bit pattern, e.g. an EloValue1 of -1 becomes 4294967295,
		// so a row of 1, 0, -1, 0, 0 flips the checksum by 1^4294967295 = 4294967294.
		a_hashValue ^= (global::System.UInt32)row.ArenaRank;
		a_hashValue ^= (global::System.UInt32)row.BattleTime;
		a_hashValue ^= (global::System.UInt32)row.EloValue1;
		a_hashValue ^= (global::System.UInt32)row.EloValue2;
		a_hashValue ^= (global::System.UInt32)row.EloValue3;

		return a_hashValue;
	}

}
#pragma warning restore 1591
