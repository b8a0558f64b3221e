/*
 * Keeps a table of attendance definitions loaded from CSV whose header names the columns. Each row
 * holds an integer key, three enum settings, a group number, start and end times, a reset value
 * and a limit. LoadFromCSV seeds a static checksum from the type name, and SetFieldValues parses
 * each line and XORs the enums and the non-key integers into it. verifySecure replays the same XOR
 * over List with calcSecureHashedRow and compares the result with the stored value. AddToForSecure
 * and RemoveAt update the stored value as rows come and go. The key and the two times never take
 * part.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Linq;
using System.Security.AccessControl;
using ZENVIRIX;

/////////////////////////////
// class l_AttendanceMaster //
/////////////////////////////
[System.Serializable]
[Table( "l_AttendanceMaster" )]
public class l_AttendanceMaster
{
	[SerializeField][ZENVIRIX.PacketSerializeField] int				id;
	[SerializeField][ZENVIRIX.PacketSerializeField] AttendanceType				type;
	[SerializeField][ZENVIRIX.PacketSerializeField] AttendanceUserType				userType;
	[SerializeField][ZENVIRIX.PacketSerializeField] int				attendanceGroup;
	/// <summary>
	/// Both times are parsed from 14-digit "yyyyMMddHHmmss" text and are left out of the checksum.
	/// </summary>
	[SerializeField][ZENVIRIX.PacketSerializeField] DateTime				startDate;
	[SerializeField][ZENVIRIX.PacketSerializeField] DateTime				endDate;
	[SerializeField][ZENVIRIX.PacketSerializeField] AttendanceResetType				resetType;
	[SerializeField][ZENVIRIX.PacketSerializeField] int				resetValue;
	[SerializeField][ZENVIRIX.PacketSerializeField] int				roofLimit;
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
	public AttendanceType	Type		{ get { return type; } set { type = value; }}
	public AttendanceUserType	UserType		{ get { return userType; } set { userType = value; }}
	public int	AttendanceGroup		{ get { return attendanceGroup; } set { attendanceGroup = value; }}
	public DateTime	StartDate		{ get { return startDate; } set { startDate = value; }}
	public DateTime	EndDate		{ get { return endDate; } set { endDate = value; }}
	public AttendanceResetType	ResetType		{ get { return resetType; } set { resetType = value; }}
	public int	ResetValue		{ get { return resetValue; } set { resetValue = value; }}
	public int	RoofLimit		{ get { return roofLimit; } set { roofLimit = value; }}
	
	//---------------------------------------------------------
	// contructor
	//---------------------------------------------------------
	public l_AttendanceMaster()
	{
	}
	
	//---------------------------------------------------------
	// Security method
	//---------------------------------------------------------

	public static bool verifySecure() {
		uint tempHash = 0;
		tempHash = (uint)(typeof(l_AttendanceMaster).Name.GetHashCode()) ^ 0xEDB88320;
		// A match needs List to hold what was loaded, plus rows added through AddToForSecure; a
		// null List throws.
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
	public static void AddToForSecure(l_AttendanceMaster a_item) {
		// Folding in before adding keeps the stored value equal to a fresh recomputation over the
		// grown list.
		secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
		List.Add(a_item);
	}
	//---------------------------------------------------------
	/// <summary>
	/// Removes at specific index.
	/// </summary>
	/// <param name="idx">Index.</param>
	public static void RemoveAt(int idx) {
		// Out-of-range indexes at or beyond Count are skipped; negative indexes throw.
		if (List.Count <= idx) {
			return;
		}
		List.RemoveAt(idx);
		secureHashedValue = (uint)(typeof(l_AttendanceMaster).Name.GetHashCode()) ^ 0xEDB88320;
		// The checksum is recomputed over the remaining rows starting from the seed.
		secureHashedValue = calcSecureHashed(secureHashedValue);
	}
	//---------------------------------------------------------
	/// <summary>
	/// row list
	/// </summary>
	public static List<l_AttendanceMaster> List
	{
		get;
		set;
	}

	//---------------------------------------------------------
	//make list from csv string
	//---------------------------------------------------------
	public static void LoadFromCSV(string csv)
	{
		List<l_AttendanceMaster> ret = new List<l_AttendanceMaster>();
		
		using (System.IO.StringReader reader = new System.IO.StringReader(csv))
		{
			string header = reader.ReadLine();
			Dictionary<string, int> posDic = new Dictionary<string, int>();
			
			int i = 0;
			// The header fixes each column's position, so data lines must follow the header's
			// column order.
			header.Split(',').ToList().ForEach((s) => { posDic[s] = i++; });
			
			// Reset here because SetFieldValues XORs into the stored value directly while rows are
			// parsed.
			secureHashedValue = (uint)(typeof(l_AttendanceMaster).Name.GetHashCode()) ^ 0xEDB88320;
			while(true)
			{
				string line = reader.ReadLine();
				// Any empty line ends the load, so later lines are skipped.
				if (string.IsNullOrEmpty(line))
					break;

				l_AttendanceMaster row = new l_AttendanceMaster();
				SetFieldValues(row, posDic, line.Split(','));
				ret.Add (row);
			}
		}
		
		// Assigned only after the loop; a failed parse leaves the old List in place.
		List = ret;
	}

	private static uint calcSecureHashed(uint a_hashValue) {
		List.ForEach((row) => { a_hashValue = calcSecureHashedRow(row, a_hashValue); });
		return a_hashValue;
	}
	
	private static void SetFieldValues(l_AttendanceMaster row, Dictionary<string, int> posDic, string[] values)
	{
		row.Id = Convert.ToInt32(values[posDic["Id"]]); /* Int32 */;
		// Enum.Parse accepts a member name, case-sensitively, or numeric text, and throws
		// ArgumentException for anything else. The parsed enum is cast to uint and folded in.
		row.Type = (AttendanceType)Enum.Parse(typeof(AttendanceType), values[posDic["Type"]]); /* AttendanceType */;
		secureHashedValue ^= (uint)row.Type;
		row.UserType = (AttendanceUserType)Enum.Parse(typeof(AttendanceUserType), values[posDic["UserType"]]); /* AttendanceUserType */;
		secureHashedValue ^= (uint)row.UserType;
		row.AttendanceGroup = Convert.ToInt32(values[posDic["AttendanceGroup"]]); /* Int32 */;
		secureHashedValue ^= (uint)row.AttendanceGroup;
		 // The cell must match the 14-digit pattern exactly, or ParseExact throws FormatException.
		 // A null provider means the current culture is used.
		 row.StartDate = DateTime.ParseExact( values[posDic["StartDate"]], "yyyyMMddHHmmss", null );
		 row.EndDate = DateTime.ParseExact( values[posDic["EndDate"]], "yyyyMMddHHmmss", null );
		row.ResetType = (AttendanceResetType)Enum.Parse(typeof(AttendanceResetType), values[posDic["ResetType"]]); /* AttendanceResetType */;
		secureHashedValue ^= (uint)row.ResetType;
		row.ResetValue = Convert.ToInt32(values[posDic["ResetValue"]]); /* Int32 */;
		secureHashedValue ^= (uint)row.ResetValue;
		row.RoofLimit = Convert.ToInt32(values[posDic["RoofLimit"]]); /* Int32 */;
		secureHashedValue ^= (uint)row.RoofLimit;
	}
	
	/// <summary>
	/// XOR ignores order, so what has to match SetFieldValues is the set of six fields, not their
	/// sequence. Example: Type 1 and UserType 1 cancel to 0 and add nothing.
	/// </summary>
	private static uint calcSecureHashedRow(l_AttendanceMaster row, uint a_hashValue) {
		a_hashValue ^= (uint)row.Type;
		a_hashValue ^= (uint)row.UserType;
		a_hashValue ^= (uint)row.AttendanceGroup;
		a_hashValue ^= (uint)row.ResetType;
		a_hashValue ^= (uint)row.ResetValue;
		a_hashValue ^= (uint)row.RoofLimit;
		return a_hashValue;
	}
}
