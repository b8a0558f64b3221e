/*
 * Keeps a table of rows that pair an integer key with an audio item name, filled from CSV text
 * whose first line names the columns. LoadFromCSV parses each line into a row and then replaces
 * the static List. The checksum methods share the pattern of the other tables. calcSecureHashedRow
 * returns its input unchanged, so the stored value is always the type-name seed, and verifySecure
 * compares the seed with itself.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Linq;
using System.Security.AccessControl;
using ZENVIRIX;

////////////////////////
// class l_BGMSound //
////////////////////////
[System.Serializable]
[Table( "l_BGMSound" )]
public class l_BGMSound
{
	[SerializeField][ZENVIRIX.PacketSerializeField] int				id;
	[SerializeField][ZENVIRIX.PacketSerializeField] string				audioItemName;
	///////////////////////////////
	// Secure
	///////////////////////////////
	private static uint secureHashedValue = 0;
	
	
	///////////////////////////////
	// public property
	///////////////////////////////
	
	[Key]
	[DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
	[Column(Order = 0)]
	public int	Id		{ get { return id; } set { id = value; }}
	public string	AudioItemName		{ get { return audioItemName; } set { audioItemName = value; }}
	
	//---------------------------------------------------------
	// contructor
	//---------------------------------------------------------
	public l_BGMSound()
	{
	}
	
	//---------------------------------------------------------
	// Security method
	//---------------------------------------------------------

	public static bool verifySecure() {
		uint tempHash = 0;
		tempHash = (uint)(typeof(l_BGMSound).Name.GetHashCode()) ^ 0xEDB88320;
		// Throws if called before LoadFromCSV has set List.
		return secureHashedValue == calcSecureHashed(tempHash);
	}
	//////////////////////////////////////////////////////////////////////////////////////
	//getter / setter
	//////////////////////////////////////////////////////////////////////////////////////

	//---------------------------------------------------------
	/// <summary>
	/// add item for securetable - Always use this function when adding items.
	/// </summary>
	/// <param name="a_item">The added item.</param>
	public static void AddToForSecure(l_BGMSound a_item) {
		// Adds the row; the checksum stays at the seed because the row contributes nothing.
		secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
		List.Add(a_item);
	}
	//---------------------------------------------------------
	/// <summary>
	/// Removes at specific index.
	/// </summary>
	/// <param name="idx">Index.</param>
	public static void RemoveAt(int idx) {
		// Indexes at or beyond Count are ignored; negative ones throw from List.RemoveAt.
		if (List.Count <= idx) {
			return;
		}
		List.RemoveAt(idx);
		secureHashedValue = (uint)(typeof(l_BGMSound).Name.GetHashCode()) ^ 0xEDB88320;
		// This rebuilds over the remaining rows, which still yields the seed for this type.
		secureHashedValue = calcSecureHashed(secureHashedValue);
	}
	//---------------------------------------------------------
	/// <summary>
	/// row list
	/// </summary>
	public static List<l_BGMSound> List
	{
		get;
		set;
	}

	//---------------------------------------------------------
	//make list from csv string
	//---------------------------------------------------------
	public static void LoadFromCSV(string csv)
	{
		List<l_BGMSound> ret = new List<l_BGMSound>();
		
		using (System.IO.StringReader reader = new System.IO.StringReader(csv))
		{
			string header = reader.ReadLine();
			Dictionary<string, int> posDic = new Dictionary<string, int>();
			
			int i = 0;
			// Column names map to positions, so the data columns may be ordered freely as long as
			// each line follows the header.
			header.Split(',').ToList().ForEach((s) => { posDic[s] = i++; });
			
			secureHashedValue = (uint)(typeof(l_BGMSound).Name.GetHashCode()) ^ 0xEDB88320;
			while(true)
			{
				string line = reader.ReadLine();
				// A blank line stops the load early.
				if (string.IsNullOrEmpty(line))
					break;

				l_BGMSound row = new l_BGMSound();
				SetFieldValues(row, posDic, line.Split(','));
				ret.Add (row);
			}
		}
		
		// The previous List survives any exception thrown while parsing.
		List = ret;
	}

	private static uint calcSecureHashed(uint a_hashValue) {
		List.ForEach((row) => { a_hashValue = calcSecureHashedRow(row, a_hashValue); });
		return a_hashValue;
	}
	
	private static void SetFieldValues(l_BGMSound row, Dictionary<string, int> posDic, string[] values)
	{
		row.Id = Convert.ToInt32(values[posDic["Id"]]); /* Int32 */;
		// "{comma}" restores commas in names, since raw commas would split the cell.
		row.AudioItemName = values[posDic["AudioItemName"]].Replace("{comma}", ","); /* String */;
	}
	
	private static uint calcSecureHashedRow(l_BGMSound row, uint a_hashValue) {
		// No field of this row is folded into the checksum.
		return a_hashValue;
	}
}
