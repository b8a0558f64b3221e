/*
 * Keeps an in-memory table of rows, each with an integer key and two text fields, filled from CSV
 * text whose first line names the columns. LoadFromCSV maps the header names to positions, parses
 * each later line through SetFieldValues and then assigns the finished list to the static List. A
 * static checksum starts from a seed built from the type name. verifySecure rebuilds that checksum
 * over List and compares it with the stored one, and AddToForSecure and RemoveAt keep the stored
 * value in step. calcSecureHashedRow folds nothing in here, so the checksum always equals the
 * seed.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Linq;
using System.Security.AccessControl;
using ZENVIRIX;

/////////////////////////////
// class l_ArenaSeasonRewardMessageVi //
/////////////////////////////
[System.Serializable]
[Table( "l_ArenaSeasonRewardMessageVi" )]
public class l_ArenaSeasonRewardMessageVi
{
	[SerializeField][ZENVIRIX.PacketSerializeField] int				id;
	[SerializeField][ZENVIRIX.PacketSerializeField] string				desc;
	[SerializeField][ZENVIRIX.PacketSerializeField] string				descStatus;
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
	public string	Desc		{ get { return desc; } set { desc = value; }}
	public string	DescStatus		{ get { return descStatus; } set { descStatus = value; }}
	
	//---------------------------------------------------------
	// contructor
	//---------------------------------------------------------
	public l_ArenaSeasonRewardMessageVi()
	{
	}
	
	//---------------------------------------------------------
	// Security method
	//---------------------------------------------------------

	public static bool verifySecure() {
		uint tempHash = 0;
		// The seed is the hash of the type name XORed with a fixed constant. LoadFromCSV and
		// RemoveAt build it the same way, so the two sides agree within a run.
		tempHash = (uint)(typeof(l_ArenaSeasonRewardMessageVi).Name.GetHashCode()) ^ 0xEDB88320;
		// List must already be set by LoadFromCSV, because calcSecureHashed walks it with ForEach
		// and a null List throws.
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
	public static void AddToForSecure(l_ArenaSeasonRewardMessageVi a_item) {
		// The row is folded in before it is added, so the stored value matches what verifySecure
		// recomputes; for this type the row contributes nothing.
		secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
		List.Add(a_item);
	}
	//---------------------------------------------------------
	/// <summary>
	/// Removes at specific index.
	/// </summary>
	/// <param name="idx">Index.</param>
	public static void RemoveAt(int idx) {
		// An index at or past Count is ignored without error. A negative index reaches
		// List.RemoveAt, which throws ArgumentOutOfRangeException.
		if (List.Count <= idx) {
			return;
		}
		List.RemoveAt(idx);
		secureHashedValue = (uint)(typeof(l_ArenaSeasonRewardMessageVi).Name.GetHashCode()) ^ 0xEDB88320;
		// The checksum is rebuilt from the seed over the remaining rows instead of being adjusted
		// for the removed one.
		secureHashedValue = calcSecureHashed(secureHashedValue);
	}
	//---------------------------------------------------------
	/// <summary>
	/// row list
	/// </summary>
	public static List<l_ArenaSeasonRewardMessageVi> List
	{
		get;
		set;
	}

	//---------------------------------------------------------
	//make list from csv string
	//---------------------------------------------------------
	public static void LoadFromCSV(string csv)
	{
		List<l_ArenaSeasonRewardMessageVi> ret = new List<l_ArenaSeasonRewardMessageVi>();
		
		using (System.IO.StringReader reader = new System.IO.StringReader(csv))
		{
			// The text must contain at least this header line, or Split is called on null. posDic
			// lets the data columns appear in any order, and a duplicated name keeps its last
			// position.
			string header = reader.ReadLine();
			Dictionary<string, int> posDic = new Dictionary<string, int>();
			
			int i = 0;
			header.Split(',').ToList().ForEach((s) => { posDic[s] = i++; });
			
			secureHashedValue = (uint)(typeof(l_ArenaSeasonRewardMessageVi).Name.GetHashCode()) ^ 0xEDB88320;
			while(true)
			{
				string line = reader.ReadLine();
				// Reading stops at the end of the text or at the first empty line, so rows after a
				// blank line are never loaded.
				if (string.IsNullOrEmpty(line))
					break;

				l_ArenaSeasonRewardMessageVi row = new l_ArenaSeasonRewardMessageVi();
				SetFieldValues(row, posDic, line.Split(','));
				ret.Add (row);
			}
		}
		
		// List is replaced only after every line has parsed, so an exception leaves the previous
		// rows in place.
		List = ret;
	}

	private static uint calcSecureHashed(uint a_hashValue) {
		List.ForEach((row) => { a_hashValue = calcSecureHashedRow(row, a_hashValue); });
		return a_hashValue;
	}
	
	private static void SetFieldValues(l_ArenaSeasonRewardMessageVi row, Dictionary<string, int> posDic, string[] values)
	{
		row.Id = Convert.ToInt32(values[posDic["Id"]]); /* Int32 */;
		// Lines are split on every comma, so text cells store commas as "{comma}" and this
		// restores them.
		row.Desc = values[posDic["Desc"]].Replace("{comma}", ","); /* String */;
		row.DescStatus = values[posDic["DescStatus"]].Replace("{comma}", ","); /* String */;
	}
	
	private static uint calcSecureHashedRow(l_ArenaSeasonRewardMessageVi row, uint a_hashValue) {
		return a_hashValue;
	}
}
