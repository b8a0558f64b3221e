/*
 * Loads the l_StatOptionGroup table, whose rows have eleven integer columns, into the static List.
 * After LoadFromCSV resets the static checksum to a seed built from the class name, SetFieldValues
 * XORs every field except Id into it while parsing. calcSecureHashedRow folds the same ten fields,
 * so verifySecure, AddToForSecure and RemoveAt keep and recheck one consistent value. StatType is
 * a plain int here, not the enum that l_StatOption uses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

[Serializable]
[Table ("l_StatOptionGroup")]
public class l_StatOptionGroup
{
	/// <summary>
	/// Every column is an int parsed with Convert.ToInt32, so a blank cell throws FormatException
	/// instead of becoming zero.
	/// </summary>
	[SerializeField]
	[ZENVIRIX.PacketSerializeField]
	int id;
	[SerializeField]
	[ZENVIRIX.PacketSerializeField]
	int arenaRank;
	[SerializeField]
	[ZENVIRIX.PacketSerializeField]
	int position;
	[SerializeField]
	[ZENVIRIX.PacketSerializeField]
	int arrowUp;
	[SerializeField]
	[ZENVIRIX.PacketSerializeField]
	int arrowDown;
	[SerializeField]
	[ZENVIRIX.PacketSerializeField]
	int arrowRight;
	[SerializeField]
	[ZENVIRIX.PacketSerializeField]
	int statType;
	[SerializeField]
	[ZENVIRIX.PacketSerializeField]
	int tab;
	[SerializeField]
	[ZENVIRIX.PacketSerializeField]
	int skillId;
	[SerializeField]
	[ZENVIRIX.PacketSerializeField]
	int skillFunction;
	[SerializeField]
	[ZENVIRIX.PacketSerializeField]
	int useEquipBtn;
	
	[Key]
	[Column(Order = 0)]
	[DatabaseGenerated(DatabaseGeneratedOption.None)]
	public int Id {
		get { return id; }
		set { id = value; }
	}
	
	public int ArenaRank {
		get { return arenaRank; }
		set { arenaRank = value; }
	}
	
	public int Position {
		get { return position; }
		set { position = value; }
	}
	
	public int ArrowUp {
		get { return arrowUp; }
		set { arrowUp = value; }
	}
	
	public int ArrowDown {
		get { return arrowDown; }
		set { arrowDown = value; }
	}
	
	public int ArrowRight {
		get { return arrowRight; }
		set { arrowRight = value; }
	}
	
	public int StatType {
		get { return statType; }
		set { statType = value; }
	}
	
	public int Tab {
		get { return tab; }
		set { tab = value; }
	}
	
	public int SkillId {
		get { return skillId; }
		set { skillId = value; }
	}
	
	public int SkillFunction {
		get { return skillFunction; }
		set { skillFunction = value; }
	}
	
	public int UseEquipBtn {
		get { return useEquipBtn; }
		set { useEquipBtn = value; }
	}
	
	private static uint secureHashedValue;
	
	public static bool verifySecure()
	{
		// The seed must be built exactly as in LoadFromCSV and RemoveAt, or verifySecure reports a
		// mismatch even for untouched data.
		uint hashedUInt = (uint)((typeof(l_StatOptionGroup)).Name).GetHashCode();
		hashedUInt ^= 0xEDB88320;
		
		return secureHashedValue == calcSecureHashed(hashedUInt);
	}
	
	public static void AddToForSecure( l_StatOptionGroup a_item )
	{
	    secureHashedValue = calcSecureHashedRow( a_item, secureHashedValue );
	    
	    List.Add( a_item );
	}
	
	public static void RemoveAt( int idx )
	{
		// Rebuilding from the seed restores a correct checksum after any removal. Because XOR is
		// its own inverse, folding the removed row in once more would give the same value.
		if(List.Count <= idx) return;
		
	    List.RemoveAt( idx );
	    
	    secureHashedValue = (uint)((typeof(l_StatOptionGroup)).Name).GetHashCode();
	    secureHashedValue ^= 0xEDB88320;
	    
	    secureHashedValue = calcSecureHashed(secureHashedValue);
	}
	
	public static List<l_StatOptionGroup> List { get; set; }
	
	public static void LoadFromCSV(string csv)
	{
		List<l_StatOptionGroup> newList = new List<l_StatOptionGroup>();
		
		using (StringReader reader = new StringReader(csv)) 
		{
	        string line = reader.ReadLine();
			Dictionary<string, int> posDic = new Dictionary<string, int>();
			
			int i = 0;
			// Header names are used exactly as written. A trailing comma adds an empty key, and
			// stray spaces produce keys such as "Tab " that the lookups in SetFieldValues will not
			// find.
			line.Split(',').ToList().ForEach( s => posDic[s] = i++);
			
			secureHashedValue = (uint)((typeof(l_StatOptionGroup)).Name).GetHashCode();
			secureHashedValue ^= 0xEDB88320;
			
			while ((line = reader.ReadLine()) != null) 
			{
				if (string.IsNullOrEmpty (line)) 
					break;
				
				l_StatOptionGroup data = new l_StatOptionGroup();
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
	                      a_hashValue = l_StatOptionGroup.calcSecureHashedRow(row, a_hashValue);
	                  }
	                );
	    
	    return a_hashValue;
	}
	
	/// <summary>
	/// Fields are parsed and XORed one by one in a fixed order. A row that throws part-way has its
	/// earlier fields already XORed into secureHashedValue.
	/// </summary>
	static void SetFieldValues(l_StatOptionGroup row, Dictionary<string,int> posDic, string[] values)
	{
		row.Id = Convert.ToInt32(values[posDic["Id"]]);
		row.ArenaRank = Convert.ToInt32(values[posDic["ArenaRank"]]);
		secureHashedValue ^= (uint)row.ArenaRank;
		row.Position = Convert.ToInt32(values[posDic["Position"]]);
		secureHashedValue ^= (uint)row.Position;
		row.ArrowUp = Convert.ToInt32(values[posDic["ArrowUp"]]);
		secureHashedValue ^= (uint)row.ArrowUp;
		row.ArrowDown = Convert.ToInt32(values[posDic["ArrowDown"]]);
		secureHashedValue ^= (uint)row.ArrowDown;
		row.ArrowRight = Convert.ToInt32(values[posDic["ArrowRight"]]);
		secureHashedValue ^= (uint)row.ArrowRight;
		row.StatType = Convert.ToInt32(values[posDic["StatType"]]);
		secureHashedValue ^= (uint)row.StatType;
		row.Tab = Convert.ToInt32(values[posDic["Tab"]]);
		secureHashedValue ^= (uint)row.Tab;
		row.SkillId = Convert.ToInt32(values[posDic["SkillId"]]);
		secureHashedValue ^= (uint)row.SkillId;
		row.SkillFunction = Convert.ToInt32(values[posDic["SkillFunction"]]);
		secureHashedValue ^= (uint)row.SkillFunction;
		row.UseEquipBtn = Convert.ToInt32(values[posDic["UseEquipBtn"]]);
		secureHashedValue ^= (uint)row.UseEquipBtn;
		
	}
	
	
	/// <summary>
	/// Example: ArenaRank 3, Position 5 and the rest 0 fold to 3^5=6. ArenaRank 3 with Position 3
	/// folds to 0, and swapping values between fields leaves the result unchanged.
	/// </summary>
	static uint calcSecureHashedRow( l_StatOptionGroup row, uint a_hashValue )
	{
		a_hashValue ^= (uint)row.ArenaRank;
		a_hashValue ^= (uint)row.Position;
		a_hashValue ^= (uint)row.ArrowUp;
		a_hashValue ^= (uint)row.ArrowDown;
		a_hashValue ^= (uint)row.ArrowRight;
		a_hashValue ^= (uint)row.StatType;
		a_hashValue ^= (uint)row.Tab;
		a_hashValue ^= (uint)row.SkillId;
		a_hashValue ^= (uint)row.SkillFunction;
		a_hashValue ^= (uint)row.UseEquipBtn;
	    return a_hashValue;
	}
}
