/*
 * Loads the l_StatOption table into the static List; each row pairs a StatOption enum value with
 * several integer columns. While LoadFromCSV parses each row, SetFieldValues XORs every field
 * except Id into the static checksum, which starts from a seed built from the class name.
 * calcSecureHashedRow XORs the same fields, so verifySecure, which refolds every row from the
 * seed, agrees after a load, an AddToForSecure or a RemoveAt. Since only XOR is used, the checksum
 * ignores row order, and two identical rows cancel each other out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

[Serializable]
[Table ("l_StatOption")]
public class l_StatOption
{
	[SerializeField]
	[ZENVIRIX.PacketSerializeField]
	int id;
	[SerializeField]
	[ZENVIRIX.PacketSerializeField]
	StatOption statType;
	[SerializeField]
	[ZENVIRIX.PacketSerializeField]
	int statOptionLevel;
	[SerializeField]
	[ZENVIRIX.PacketSerializeField]
	int optionValue;
	[SerializeField]
	[ZENVIRIX.PacketSerializeField]
	int needStatOptionId;
	[SerializeField]
	[ZENVIRIX.PacketSerializeField]
	int needArenaRank;
	[SerializeField]
	[ZENVIRIX.PacketSerializeField]
	int needCharecterLevel;
	[SerializeField]
	[ZENVIRIX.PacketSerializeField]
	int needSp;
	
	[Key]
	[Column(Order = 0)]
	[DatabaseGenerated(DatabaseGeneratedOption.None)]
	public int Id {
		get { return id; }
		set { id = value; }
	}
	
	public StatOption StatType {
		get { return statType; }
		set { statType = value; }
	}
	
	public int StatOptionLevel {
		get { return statOptionLevel; }
		set { statOptionLevel = value; }
	}
	
	public int OptionValue {
		get { return optionValue; }
		set { optionValue = value; }
	}
	
	public int NeedStatOptionId {
		get { return needStatOptionId; }
		set { needStatOptionId = value; }
	}
	
	public int NeedArenaRank {
		get { return needArenaRank; }
		set { needArenaRank = value; }
	}
	
	public int NeedCharecterLevel {
		get { return needCharecterLevel; }
		set { needCharecterLevel = value; }
	}
	
	public int NeedSp {
		get { return needSp; }
		set { needSp = value; }
	}
	
	private static uint secureHashedValue;
	
	public static bool verifySecure()
	{
		uint hashedUInt = (uint)((typeof(l_StatOption)).Name).GetHashCode();
		hashedUInt ^= 0xEDB88320;
		
		return secureHashedValue == calcSecureHashed(hashedUInt);
	}
	
	public static void AddToForSecure( l_StatOption a_item )
	{
	    // XOR is order-free and its own inverse, so folding the new row onto the stored value
	    // gives the same result as recomputing over the list with that row appended.
	    secureHashedValue = calcSecureHashedRow( a_item, secureHashedValue );
	    
	    List.Add( a_item );
	}
	
	public static void RemoveAt( int idx )
	{
		if(List.Count <= idx) return;
		
	    List.RemoveAt( idx );
	    
	    secureHashedValue = (uint)((typeof(l_StatOption)).Name).GetHashCode();
	    secureHashedValue ^= 0xEDB88320;
	    
	    secureHashedValue = calcSecureHashed(secureHashedValue);
	}
	
	public static List<l_StatOption> List { get; set; }
	
	public static void LoadFromCSV(string csv)
	{
		List<l_StatOption> newList = new List<l_StatOption>();
		
		using (StringReader reader = new StringReader(csv)) 
		{
	        // The header must name Id, StatType, StatOptionLevel, OptionValue, NeedStatOptionId,
	        // NeedArenaRank, NeedCharecterLevel and NeedSp exactly. Extra columns are mapped but
	        // never read.
	        string line = reader.ReadLine();
			Dictionary<string, int> posDic = new Dictionary<string, int>();
			
			int i = 0;
			line.Split(',').ToList().ForEach( s => posDic[s] = i++);
			
			secureHashedValue = (uint)((typeof(l_StatOption)).Name).GetHashCode();
			secureHashedValue ^= 0xEDB88320;
			
			while ((line = reader.ReadLine()) != null) 
			{
				if (string.IsNullOrEmpty (line)) 
					break;
				
				l_StatOption data = new l_StatOption();
				string[] values = line.Split(',');
				
				SetFieldValues(data, posDic, values);
				
				newList.Add( data );
			}
	    }
	    
	    List = newList;
	}
	
	static uint calcSecureHashed(uint a_hashValue)
	{
	    List.ForEach( row =>
	                  {
	                      a_hashValue = l_StatOption.calcSecureHashedRow(row, a_hashValue);
	                  }
	                );
	    
	    return a_hashValue;
	}
	
	static void SetFieldValues(l_StatOption row, Dictionary<string,int> posDic, string[] values)
	{
		row.Id = Convert.ToInt32(values[posDic["Id"]]);
		// Enum.Parse matches member names case-sensitively and also accepts numeric strings. An
		// unknown name throws ArgumentException.
		row.StatType = (StatOption)Enum.Parse(typeof(StatOption), values[posDic["StatType"]]);
		// Each XOR here must mirror the matching line in calcSecureHashedRow. In the default
		// unchecked context a negative value is reinterpreted bit for bit, so -1 contributes
		// 0xFFFFFFFF.
		secureHashedValue ^= (uint)(int)row.StatType;
		row.StatOptionLevel = Convert.ToInt32(values[posDic["StatOptionLevel"]]);
		secureHashedValue ^= (uint)row.StatOptionLevel;
		row.OptionValue = Convert.ToInt32(values[posDic["OptionValue"]]);
		secureHashedValue ^= (uint)row.OptionValue;
		row.NeedStatOptionId = Convert.ToInt32(values[posDic["NeedStatOptionId"]]);
		secureHashedValue ^= (uint)row.NeedStatOptionId;
		row.NeedArenaRank = Convert.ToInt32(values[posDic["NeedArenaRank"]]);
		secureHashedValue ^= (uint)row.NeedArenaRank;
		row.NeedCharecterLevel = Convert.ToInt32(values[posDic["NeedCharecterLevel"]]);
		secureHashedValue ^= (uint)row.NeedCharecterLevel;
		row.NeedSp = Convert.ToInt32(values[posDic["NeedSp"]]);
		secureHashedValue ^= (uint)row.NeedSp;
	}
	
	
	/// <summary>
	/// Example: StatType 2, StatOptionLevel 1, OptionValue 10 and the rest 0 give 2^1=3, then
	/// 3^10=9, so the row flips bits 0 and 3 of the running value. Two fields with equal values
	/// cancel within a row.
	/// </summary>
	static uint calcSecureHashedRow( l_StatOption row, uint a_hashValue )
	{
		a_hashValue ^= (uint)(int)row.StatType;
		a_hashValue ^= (uint)row.StatOptionLevel;
		a_hashValue ^= (uint)row.OptionValue;
		a_hashValue ^= (uint)row.NeedStatOptionId;
		a_hashValue ^= (uint)row.NeedArenaRank;
		a_hashValue ^= (uint)row.NeedCharecterLevel;
		a_hashValue ^= (uint)row.NeedSp;
	    return a_hashValue;
	}
}
