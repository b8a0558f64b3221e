/*
 * Stores rows of a table keyed by Id, with Rank and MapId columns, in the static List after
 * parsing them from comma-separated text. It keeps a running XOR checksum of Rank and MapId that
 * verifySecure recomputes from List and compares. The checksum is reset in LoadFromCSV, grown in
 * SetFieldValues and AddToForSecure, and rebuilt in RemoveAt.
 */
#pragma warning disable 1591

using System;
using System.Linq;

[global::System.Serializable]
[global::System.ComponentModel.DataAnnotations.Schema.TableAttribute("l_ArenaMap")]
public class l_ArenaMap
{
	public l_ArenaMap()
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
	private int rank;
	public int Rank { get {return rank; } set{ rank = value; } }

	[global::UnityEngine.SerializeField]
	[global::ZENVIRIX.PacketSerializeField()]
	private int mapId;
	public int MapId { get {return mapId; } set{ mapId = value; } }
	/// <summary>
	/// Zero until LoadFromCSV runs; after that it holds the seed XORed with the Rank and MapId of
	/// every row loaded or added.
	/// </summary>
	static private global::System.UInt32 secureHashedValue = 0;

	static public bool verifySecure()
	{
		global::System.UInt32 hashedValue = (global::System.UInt32)(-306674912^typeof(l_ArenaMap).Name.GetHashCode());

		return secureHashedValue == calcSecureHashed(hashedValue);
	}

	static public void AddToForSecure(l_ArenaMap a_item)
	{
		secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);

		List.Add(a_item);
	}

	static public void RemoveAt(int idx)
	{
		if(List.Count <= idx){ return ; }

		List.RemoveAt(idx);

		secureHashedValue = (global::System.UInt32)(-306674912^typeof(l_ArenaMap).Name.GetHashCode());
		// Rebuilding over the remaining rows keeps the stored checksum equal to what verifySecure
		// computes for the same List.
		secureHashedValue = calcSecureHashed(secureHashedValue);
	}
	static public global::System.Collections.Generic.List<l_ArenaMap> List { get; set; }

	static public void LoadFromCSV(string csv)
	{
		var list = new global::System.Collections.Generic.List<l_ArenaMap>();
		
		using(var sr = new global::System.IO.StringReader(csv))
		{
			var line = sr.ReadLine(); // 필드명
			var posDic = new global::System.Collections.Generic.Dictionary<string, int>();
			{
				var i = 0;
				line.Split(',').ToList().ForEach(s => posDic[s] = i++);
			}
			
			secureHashedValue = (global::System.UInt32)(-306674912^typeof(l_ArenaMap).Name.GetHashCode());

			while(true)
			{
				var row = sr.ReadLine();
				
				if(string.IsNullOrEmpty(row))
				{
					break;
				}
				
				var val = new l_ArenaMap();
				SetFieldValues(val, posDic, row.Split(','));
				
				list.Add(val);
			}
		}
		
		// List is replaced only once every row has parsed, so an exception from a bad row leaves
		// the previous List in place.
		List = list;
	}

	static private global::System.UInt32 calcSecureHashed(global::System.UInt32 a_hashValue)
	{
		List.ForEach(row => { a_hashValue = calcSecureHashedRow(row, a_hashValue); });

		return a_hashValue;
	}

	static private void SetFieldValues(l_ArenaMap row, global::System.Collections.Generic.Dictionary<string, int> posDic, string[] values)
	{
		// Id is parsed but never folded into the checksum, so an edit to Id alone leaves
		// verifySecure unchanged.
		row.Id = Convert.ToInt32(values[posDic["Id"]]);

		row.Rank = Convert.ToInt32(values[posDic["Rank"]]);
		secureHashedValue ^= (global::System.UInt32)row.Rank;


		row.MapId = Convert.ToInt32(values[posDic["MapId"]]);
		secureHashedValue ^= (global::System.UInt32)row.MapId;
	}

	static private global::System.UInt32 calcSecureHashedRow(l_ArenaMap row, global::System.UInt32 a_hashValue)
	{
		// A row with Rank 2 and MapId 5 flips the checksum by 2^5 = 7; since XOR is
		// order-independent, the order of rows in List does not change the total.
		a_hashValue ^= (global::System.UInt32)row.Rank;
		a_hashValue ^= (global::System.UInt32)row.MapId;

		return a_hashValue;
	}

}
#pragma warning restore 1591
