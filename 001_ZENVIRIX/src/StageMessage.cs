/*
 * Holds four stage-message tables with the same layout: each row type has an integer id and two
 * text fields, and a static List holds every loaded row. LoadFromCSV builds that list from text
 * whose first line names the columns. It resets the static checksum to a seed built from the class
 * name and assigns the new list only after every row parses. AddToForSecure, RemoveAt and
 * verifySecure fold rows through calcSecureHashedRow, which returns its input unchanged in these
 * classes, so the checksum stays equal to the seed. List must be assigned, normally by
 * LoadFromCSV, before the other static methods run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

[Serializable]
[Table ("l_StageMessageTW")]
public class l_StageMessageTW
{
	/// <summary>
	/// The backing fields carry the serialization attributes, and SetFieldValues writes to them
	/// through the public properties.
	/// </summary>
	[SerializeField]
		[ZENVIRIX.PacketSerializeField]
		int id;
	[SerializeField]
		[ZENVIRIX.PacketSerializeField]
		string name;
	[SerializeField]
		[ZENVIRIX.PacketSerializeField]
		string scenario;
	
	/// <summary>
	/// Id is parsed like the other columns but never takes part in the checksum.
	/// </summary>
	[Key]
	[Column(Order = 0)]
	[DatabaseGenerated(DatabaseGeneratedOption.None)]
	public int Id {
		get { return id; }
		set { id = value; }
	}
	
	public string Name {
		get { return name; }
		set { name = value; }
	}
	
	public string Scenario {
		get { return scenario; }
		set { scenario = value; }
	}
	
	/// <summary>
	/// Running checksum shared by the whole class. LoadFromCSV and RemoveAt restart it from the
	/// class-name seed, and verifySecure compares it with a fresh recomputation.
	/// </summary>
	private static uint secureHashedValue;
	
	/// <summary>
	/// Recomputes the checksum from the seed over the current List and compares it with the stored
	/// value. Because calcSecureHashedRow returns its input here, both sides equal the seed after
	/// LoadFromCSV, whatever the rows hold. It throws NullReferenceException if List was never
	/// assigned.
	/// </summary>
	public static bool verifySecure()
	{
		// The seed is the type name's hash, cast to uint and XORed with a fixed constant. It must
		// be built the same way here as in LoadFromCSV and RemoveAt, or the comparison fails.
		uint hashedUInt = (uint)((typeof(l_StageMessageTW)).Name).GetHashCode();
		hashedUInt ^= 0xEDB88320;
		
		return secureHashedValue == calcSecureHashed(hashedUInt);
	}
	
	/// <summary>
	/// Folds the row into the running checksum before appending it, so verifySecure still agrees
	/// afterwards. List must already exist or Add throws.
	/// </summary>
	public static void AddToForSecure( l_StageMessageTW a_item )
	{
	    secureHashedValue = calcSecureHashedRow( a_item, secureHashedValue );
	    
	    List.Add( a_item );
	}
	
	/// <summary>
	/// An index at or past Count is ignored, but a negative index passes the check and
	/// List.RemoveAt throws ArgumentOutOfRangeException. After a removal the checksum is rebuilt
	/// from the seed over the remaining rows.
	/// </summary>
	public static void RemoveAt( int idx )
	{
		if(List.Count <= idx) return;
		
	    List.RemoveAt( idx );
	    
	    secureHashedValue = (uint)((typeof(l_StageMessageTW)).Name).GetHashCode();
	    secureHashedValue ^= 0xEDB88320;
	    
	    secureHashedValue = calcSecureHashed(secureHashedValue);
	}
	
	public static List<l_StageMessageTW> List { get; set; }
	
	public static void LoadFromCSV(string csv)
	{
		List<l_StageMessageTW> newList = new List<l_StageMessageTW>();
		
		// A null csv makes the StringReader constructor throw. An empty csv makes the first
		// ReadLine return null, so the header split below throws NullReferenceException.
		using (StringReader reader = new StringReader(csv)) 
		{
	        string line = reader.ReadLine();
			Dictionary<string, int> posDic = new Dictionary<string, int>();
			
			int i = 0;
			// Maps each header name to its column position, so the columns may come in any order.
			// A repeated name keeps its last position because the indexer overwrites it.
			line.Split(',').ToList().ForEach( s => posDic[s] = i++);
			
			// The checksum is reset before any row is read. If a later row throws, the old List
			// stays in place while the checksum has already been reset.
			secureHashedValue = (uint)((typeof(l_StageMessageTW)).Name).GetHashCode();
			secureHashedValue ^= 0xEDB88320;
			
			while ((line = reader.ReadLine()) != null) 
			{
				// The first empty line ends the table, and any lines after it are ignored.
				if (string.IsNullOrEmpty (line)) 
					break;
				
				l_StageMessageTW data = new l_StageMessageTW();
				// This is a plain split with no quoting, so literal commas inside text must be
				// written as {comma}.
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
	                      a_hashValue = l_StageMessageTW.calcSecureHashedRow(row, a_hashValue);
	                  }
	                );
	    
	    return a_hashValue;
	}
	
	/// <summary>
	/// Each column is looked up by header name. A missing column throws KeyNotFoundException, a row
	/// shorter than the header throws IndexOutOfRangeException, and a non-numeric Id throws
	/// FormatException.
	/// </summary>
	static void SetFieldValues(l_StageMessageTW row, Dictionary<string,int> posDic, string[] values)
	{
		row.Id = Convert.ToInt32(values[posDic["Id"]]);
		row.Name = values[posDic["Name"]].Replace("{comma}", ",");
		row.Scenario = values[posDic["Scenario"]].Replace("{comma}", ",");
	}
	
	
	/// <summary>
	/// Returns the running value unchanged, so rows of this table never affect the checksum.
	/// l_StatOption and l_StatOptionGroup XOR their numeric fields in at this step instead.
	/// </summary>
	static uint calcSecureHashedRow( l_StageMessageTW row, uint a_hashValue )
	{
	    return a_hashValue;
	}
}

/// <summary>
/// Same layout and behaviour as l_StageMessageTW. Only the table name and the seed, taken from this
/// class's own name, differ, so each class keeps its own List and checksum.
/// </summary>
[Serializable]
[Table ("l_StageMessageTh")]
public class l_StageMessageTh
{
	[SerializeField]
	[ZENVIRIX.PacketSerializeField]
	int id;
	[SerializeField]
	[ZENVIRIX.PacketSerializeField]
	string name;
	[SerializeField]
	[ZENVIRIX.PacketSerializeField]
	string scenario;
	
	[Key]
	[Column(Order = 0)]
	[DatabaseGenerated(DatabaseGeneratedOption.None)]
	public int Id {
		get { return id; }
		set { id = value; }
	}
	
	public string Name {
		get { return name; }
		set { name = value; }
	}
	
	public string Scenario {
		get { return scenario; }
		set { scenario = value; }
	}
	
	private static uint secureHashedValue;
	
	public static bool verifySecure()
	{
		uint hashedUInt = (uint)((typeof(l_StageMessageTh)).Name).GetHashCode();
		hashedUInt ^= 0xEDB88320;
		
		return secureHashedValue == calcSecureHashed(hashedUInt);
	}
	
	public static void AddToForSecure( l_StageMessageTh a_item )
	{
	    secureHashedValue = calcSecureHashedRow( a_item, secureHashedValue );
	    
	    List.Add( a_item );
	}
	
	public static void RemoveAt( int idx )
	{
		if(List.Count <= idx) return;
		
	    List.RemoveAt( idx );
	    
	    secureHashedValue = (uint)((typeof(l_StageMessageTh)).Name).GetHashCode();
	    secureHashedValue ^= 0xEDB88320;
	    
	    secureHashedValue = calcSecureHashed(secureHashedValue);
	}
	
	public static List<l_StageMessageTh> List { get; set; }
	
	public static void LoadFromCSV(string csv)
	{
		List<l_StageMessageTh> newList = new List<l_StageMessageTh>();
		
		using (StringReader reader = new StringReader(csv)) 
		{
	        string line = reader.ReadLine();
			Dictionary<string, int> posDic = new Dictionary<string, int>();
			
			int i = 0;
			line.Split(',').ToList().ForEach( s => posDic[s] = i++);
			
			secureHashedValue = (uint)((typeof(l_StageMessageTh)).Name).GetHashCode();
			secureHashedValue ^= 0xEDB88320;
			
			while ((line = reader.ReadLine()) != null) 
			{
				if (string.IsNullOrEmpty (line)) 
					break;
				
				l_StageMessageTh data = new l_StageMessageTh();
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
	                      a_hashValue = l_StageMessageTh.calcSecureHashedRow(row, a_hashValue);
	                  }
	                );
	    
	    return a_hashValue;
	}
	
	static void SetFieldValues(l_StageMessageTh row, Dictionary<string,int> posDic, string[] values)
	{
		row.Id = Convert.ToInt32(values[posDic["Id"]]);
		row.Name = values[posDic["Name"]].Replace("{comma}", ",");
		row.Scenario = values[posDic["Scenario"]].Replace("{comma}", ",");
	}
	
	
	static uint calcSecureHashedRow( l_StageMessageTh row, uint a_hashValue )
	{
	    return a_hashValue;
	}
}

/// <summary>
/// Same layout and rules as the classes above, with its own table name, seed, List and checksum.
/// </summary>
[Serializable]
[Table ("l_StageMessageUG")]
public class l_StageMessageUG
{
	[SerializeField]
	[ZENVIRIX.PacketSerializeField]
	int id;
	[SerializeField]
	[ZENVIRIX.PacketSerializeField]
	string name;
	[SerializeField]
	[ZENVIRIX.PacketSerializeField]
	string scenario;
	
	[Key]
	[Column(Order = 0)]
	[DatabaseGenerated(DatabaseGeneratedOption.None)]
	public int Id {
		get { return id; }
		set { id = value; }
	}
	
	public string Name {
		get { return name; }
		set { name = value; }
	}
	
	public string Scenario {
		get { return scenario; }
		set { scenario = value; }
	}
	
	private static uint secureHashedValue;
	
	public static bool verifySecure()
	{
		uint hashedUInt = (uint)((typeof(l_StageMessageUG)).Name).GetHashCode();
		hashedUInt ^= 0xEDB88320;
		
		return secureHashedValue == calcSecureHashed(hashedUInt);
	}
	
	public static void AddToForSecure( l_StageMessageUG a_item )
	{
	    secureHashedValue = calcSecureHashedRow( a_item, secureHashedValue );
	    
	    List.Add( a_item );
	}
	
	public static void RemoveAt( int idx )
	{
		if(List.Count <= idx) return;
		
	    List.RemoveAt( idx );
	    
	    secureHashedValue = (uint)((typeof(l_StageMessageUG)).Name).GetHashCode();
	    secureHashedValue ^= 0xEDB88320;
	    
	    secureHashedValue = calcSecureHashed(secureHashedValue);
	}
	
	public static List<l_StageMessageUG> List { get; set; }
	
	public static void LoadFromCSV(string csv)
	{
		List<l_StageMessageUG> newList = new List<l_StageMessageUG>();
		
		using (StringReader reader = new StringReader(csv)) 
		{
	        string line = reader.ReadLine();
			Dictionary<string, int> posDic = new Dictionary<string, int>();
			
			int i = 0;
			line.Split(',').ToList().ForEach( s => posDic[s] = i++);
			
			secureHashedValue = (uint)((typeof(l_StageMessageUG)).Name).GetHashCode();
			secureHashedValue ^= 0xEDB88320;
			
			while ((line = reader.ReadLine()) != null) 
			{
				if (string.IsNullOrEmpty (line)) 
					break;
				
				l_StageMessageUG data = new l_StageMessageUG();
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
	                      a_hashValue = l_StageMessageUG.calcSecureHashedRow(row, a_hashValue);
	                  }
	                );
	    
	    return a_hashValue;
	}
	
	static void SetFieldValues(l_StageMessageUG row, Dictionary<string,int> posDic, string[] values)
	{
		row.Id = Convert.ToInt32(values[posDic["Id"]]);
		row.Name = values[posDic["Name"]].Replace("{comma}", ",");
		row.Scenario = values[posDic["Scenario"]].Replace("{comma}", ",");
	}
	
	
	static uint calcSecureHashedRow( l_StageMessageUG row, uint a_hashValue )
	{
	    return a_hashValue;
	}
}

/// <summary>
/// Same layout and rules as the classes above, with its own table name, seed, List and checksum.
/// </summary>
[Serializable]
[Table ("l_StageMessageVi")]
public class l_StageMessageVi
{
	[SerializeField]
	[ZENVIRIX.PacketSerializeField]
	int id;
	[SerializeField]
	[ZENVIRIX.PacketSerializeField]
	string name;
	[SerializeField]
	[ZENVIRIX.PacketSerializeField]
	string scenario;
	
	[Key]
	[Column(Order = 0)]
	[DatabaseGenerated(DatabaseGeneratedOption.None)]
	public int Id {
		get { return id; }
		set { id = value; }
	}
	
	public string Name {
		get { return name; }
		set { name = value; }
	}
	
	public string Scenario {
		get { return scenario; }
		set { scenario = value; }
	}
	
	private static uint secureHashedValue;
	
	public static bool verifySecure()
	{
		uint hashedUInt = (uint)((typeof(l_StageMessageVi)).Name).GetHashCode();
		hashedUInt ^= 0xEDB88320;
		
		return secureHashedValue == calcSecureHashed(hashedUInt);
	}
	
	public static void AddToForSecure( l_StageMessageVi a_item )
	{
	    secureHashedValue = calcSecureHashedRow( a_item, secureHashedValue );
	    
	    List.Add( a_item );
	}
	
	public static void RemoveAt( int idx )
	{
		if(List.Count <= idx) return;
		
	    List.RemoveAt( idx );
	    
	    secureHashedValue = (uint)((typeof(l_StageMessageVi)).Name).GetHashCode();
	    secureHashedValue ^= 0xEDB88320;
	    
	    secureHashedValue = calcSecureHashed(secureHashedValue);
	}
	
	public static List<l_StageMessageVi> List { get; set; }
	
	public static void LoadFromCSV(string csv)
	{
		List<l_StageMessageVi> newList = new List<l_StageMessageVi>();
		
		using (StringReader reader = new StringReader(csv)) 
		{
	        string line = reader.ReadLine();
			Dictionary<string, int> posDic = new Dictionary<string, int>();
			
			int i = 0;
			line.Split(',').ToList().ForEach( s => posDic[s] = i++);
			
			secureHashedValue = (uint)((typeof(l_StageMessageVi)).Name).GetHashCode();
			secureHashedValue ^= 0xEDB88320;
			
			while ((line = reader.ReadLine()) != null) 
			{
				if (string.IsNullOrEmpty (line)) 
					break;
				
				l_StageMessageVi data = new l_StageMessageVi();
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
	                      a_hashValue = l_StageMessageVi.calcSecureHashedRow(row, a_hashValue);
	                  }
	                );
	    
	    return a_hashValue;
	}
	
	static void SetFieldValues(l_StageMessageVi row, Dictionary<string,int> posDic, string[] values)
	{
		row.Id = Convert.ToInt32(values[posDic["Id"]]);
		row.Name = values[posDic["Name"]].Replace("{comma}", ",");
		row.Scenario = values[posDic["Scenario"]].Replace("{comma}", ",");
	}
	
	
	/// <summary>
	/// This is the identity step, as in the other stage-message classes. Any XOR added here would
	/// need a matching XOR in SetFieldValues, or verifySecure would fail after every load.
	/// </summary>
	static uint calcSecureHashedRow( l_StageMessageVi row, uint a_hashValue )
	{
	    return a_hashValue;
	}
}
