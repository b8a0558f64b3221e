/*
 * Keeps a table of rows that tie an attendance group, a count value and a reward group to an
 * integer key, loaded from CSV whose header names the columns. LoadFromCSV resets a static
 * checksum to a seed derived from the type name. SetFieldValues then fills each row and XORs its
 * three non-key integers straight into that checksum. verifySecure recomputes the same XOR over
 * List through calcSecureHashedRow and reports whether the two agree. Changing one of those fields
 * in place after loading is therefore enough to make them differ. AddToForSecure and RemoveAt keep
 * the stored value current when rows are added or removed.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Linq;
using System.Security.AccessControl;
using ZENVIRIX;

//////////////////////
// class l_Attendance //
//////////////////////
[System.Serializable]
[Table( "l_Attendance" )]
public class l_Attendance
{
	[SerializeField][ZENVIRIX.PacketSerializeField] int				id;
	[SerializeField][ZENVIRIX.PacketSerializeField] int				attendanceGroup;
	[SerializeField][ZENVIRIX.PacketSerializeField] int				countValue;
	[SerializeField][ZENVIRIX.PacketSerializeField] int				rewardGroup;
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
	public int	AttendanceGroup		{ get { return attendanceGroup; } set { attendanceGroup = value; }}
	public int	CountValue		{ get { return countValue; } set { countValue = value; }}
	public int	RewardGroup		{ get { return rewardGroup; } set { rewardGroup = value; }}
	
	//---------------------------------------------------------
	// contructor
	//---------------------------------------------------------
	public l_Attendance()
	{
	}
	
	//---------------------------------------------------------
	// Security method
	//---------------------------------------------------------

	public static bool verifySecure() {
		uint tempHash = 0;
		tempHash = (uint)(typeof(l_Attendance).Name.GetHashCode()) ^ 0xEDB88320;
		// Precondition: LoadFromCSV has run, since a null List makes calcSecureHashed throw.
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
	public static void AddToForSecure(l_Attendance a_item) {
		// The row's fields are XORed in before it joins List. A row added to List directly leaves
		// the stored value behind, and verifySecure then fails unless those fields XOR to zero.
		secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
		List.Add(a_item);
	}
	//---------------------------------------------------------
	/// <summary>
	/// Removes at specific index.
	/// </summary>
	/// <param name="idx">Index.</param>
	public static void RemoveAt(int idx) {
		// Indexes at or past Count return silently; negative ones throw from List.RemoveAt.
		if (List.Count <= idx) {
			return;
		}
		List.RemoveAt(idx);
		secureHashedValue = (uint)(typeof(l_Attendance).Name.GetHashCode()) ^ 0xEDB88320;
		// The value is rebuilt from the seed over what remains. XOR is its own inverse, so XORing
		// the removed row back out would give the same result.
		secureHashedValue = calcSecureHashed(secureHashedValue);
	}
	//---------------------------------------------------------
	/// <summary>
	/// row list
	/// </summary>
	public static List<l_Attendance> List
	{
		get;
		set;
	}

	//---------------------------------------------------------
	//make list from csv string
	//---------------------------------------------------------
	public static void LoadFromCSV(string csv)
	{
		List<l_Attendance> ret = new List<l_Attendance>();
		
		using (System.IO.StringReader reader = new System.IO.StringReader(csv))
		{
			string header = reader.ReadLine();
			Dictionary<string, int> posDic = new Dictionary<string, int>();
			
			int i = 0;
			// Each header name maps to its column position; a repeated name keeps the later
			// position.
			header.Split(',').ToList().ForEach((s) => { posDic[s] = i++; });
			
			// The seed must be set before the loop because SetFieldValues XORs into
			// secureHashedValue as each row is parsed.
			secureHashedValue = (uint)(typeof(l_Attendance).Name.GetHashCode()) ^ 0xEDB88320;
			while(true)
			{
				string line = reader.ReadLine();
				// An empty line ends the load just as the end of the text does.
				if (string.IsNullOrEmpty(line))
					break;

				l_Attendance row = new l_Attendance();
				SetFieldValues(row, posDic, line.Split(','));
				ret.Add (row);
			}
		}
		
		List = ret;
	}

	private static uint calcSecureHashed(uint a_hashValue) {
		List.ForEach((row) => { a_hashValue = calcSecureHashedRow(row, a_hashValue); });
		return a_hashValue;
	}
	
	private static void SetFieldValues(l_Attendance row, Dictionary<string, int> posDic, string[] values)
	{
		// Id is parsed but never folded in, so only the other three fields affect verifySecure.
		// Convert.ToInt32 throws FormatException on a non-numeric cell, and a missing column name
		// throws KeyNotFoundException.
		row.Id = Convert.ToInt32(values[posDic["Id"]]); /* Int32 */;
		row.AttendanceGroup = Convert.ToInt32(values[posDic["AttendanceGroup"]]); /* Int32 */;
		// Example: AttendanceGroup 3, CountValue 5 and RewardGroup 6 contribute 3^5^6 = 0 and
		// leave the checksum unchanged. Two rows with identical values likewise cancel each other
		// out.
		secureHashedValue ^= (uint)row.AttendanceGroup;
		row.CountValue = Convert.ToInt32(values[posDic["CountValue"]]); /* Int32 */;
		secureHashedValue ^= (uint)row.CountValue;
		row.RewardGroup = Convert.ToInt32(values[posDic["RewardGroup"]]); /* Int32 */;
		secureHashedValue ^= (uint)row.RewardGroup;
	}
	
	/// <summary>
	/// This must fold the same fields as SetFieldValues, or a freshly loaded table would fail
	/// verifySecure. A negative value cast to uint keeps its bit pattern in the default unchecked
	/// context, so -1 folds in as 0xFFFFFFFF.
	/// </summary>
	private static uint calcSecureHashedRow(l_Attendance row, uint a_hashValue) {
		a_hashValue ^= (uint)row.AttendanceGroup;
		a_hashValue ^= (uint)row.CountValue;
		a_hashValue ^= (uint)row.RewardGroup;
		return a_hashValue;
	}
}
