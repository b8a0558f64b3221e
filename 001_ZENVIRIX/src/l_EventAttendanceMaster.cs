/*
 * Holds rows from headed CSV text in the static List, each an id, a long event id, three enum
 * columns and three int columns. LoadFromCSV seeds a static checksum from the type name, and
 * SetFieldValues XORs every column except Id into it while parsing. calcSecureHashedRow repeats
 * those XORs per row so verifySecure can rebuild the value and compare. AddToForSecure folds one
 * new row in, and RemoveAt rebuilds the checksum over what is left.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using ZENVIRIX;
using System;


[System.Serializable]
[Table("l_EventAttendanceMaster")]
public class l_EventAttendanceMaster
{
	[SerializeField][PacketSerializeField]int id;
	[SerializeField][PacketSerializeField]long eventId;
	[PacketSerializeField][SerializeField]AttendanceType type;
	[SerializeField][PacketSerializeField]AttendanceUserType userType;
	[PacketSerializeField][SerializeField]int attendanceGroup;
	[SerializeField][PacketSerializeField]AttendanceResetType resetType;
	[PacketSerializeField][SerializeField]int resetValue;
	[PacketSerializeField][SerializeField]int roofLimit;
	static uint secureHashedValue;
	[Column(Order=0)][KeyAttribute][DatabaseGenerated(DatabaseGeneratedOption.None)]public int Id { get { return id; } set { id = value; } }
	public long EventId { get { return eventId; } set { eventId = value; } }
	public AttendanceType Type { get { return type; } set { type = value; } }
	public AttendanceUserType UserType { get { return userType; } set { userType = value; } }
	public int AttendanceGroup { get { return attendanceGroup; } set { attendanceGroup = value; } }
	public AttendanceResetType ResetType { get { return resetType; } set { resetType = value; } }
	public int ResetValue { get { return resetValue; } set { resetValue = value; } }
	public int RoofLimit { get { return roofLimit; } set { roofLimit = value; } }

	public static bool verifySecure()
	{
		uint hashValue = (uint)(-306674912 ^ typeof(l_EventAttendanceMaster).Name.GetHashCode());
		return secureHashedValue == calcSecureHashed(hashValue);
	}

	public static void AddToForSecure(l_EventAttendanceMaster a_item)
	{
		secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
		l_EventAttendanceMaster.List.Add(a_item);
	}

	public static void RemoveAt(int idx)
	{
		// Only an idx at or beyond Count is skipped quietly; a negative idx throws from
		// List.RemoveAt.
		if (l_EventAttendanceMaster.List.Count <= idx) return;
		l_EventAttendanceMaster.List.RemoveAt(idx);
		secureHashedValue = (uint)(-306674912 ^ typeof(l_EventAttendanceMaster).Name.GetHashCode());
		secureHashedValue = calcSecureHashed(secureHashedValue);
	}

	public static List<l_EventAttendanceMaster> List { get; set; }
	public static void LoadFromCSV(string csv)
	{
		List<l_EventAttendanceMaster> list = new List<l_EventAttendanceMaster>();
		using(StringReader reader = new StringReader(csv))
		{
			string line = reader.ReadLine();

			Dictionary<string,int> posDic = new Dictionary<string, int>();
			int i = 0;
			// Column positions come from the header, not from field order, so CSV columns may
			// appear in any order. Each named field must exist, or the lookup throws
			// KeyNotFoundException.
			line.Split(',').ToList().ForEach( s => posDic[s] = i++);
			
			secureHashedValue = (uint)(-306674912 ^ typeof(l_EventAttendanceMaster).Name.GetHashCode());
			
			while((line = reader.ReadLine()) != null)
			{
				// A blank line ends reading rather than being skipped, so lines after it are not
				// loaded.
				if(string.IsNullOrEmpty(line))break;

				l_EventAttendanceMaster row = new l_EventAttendanceMaster();
				SetFieldValues(row, posDic, line.Split(','));

				list.Add(row);
			}
		}

		l_EventAttendanceMaster.List = list;
	}

	static uint calcSecureHashed(uint a_hashValue)
	{
		List.ForEach (row => {
			a_hashValue = calcSecureHashedRow(row, a_hashValue);
		});
		return a_hashValue;
	}
	
	static void SetFieldValues(l_EventAttendanceMaster row, Dictionary<string, int> posDic, string[] values)
	{
		row.Id = Convert.ToInt32(values[posDic["Id"]]);
		row.EventId = Convert.ToInt64(values[posDic["EventId"]]);
		// A long enters through GetHashCode, which for Int64 XORs its low and high 32-bit halves,
		// so EventId 5 adds 5.
		secureHashedValue ^= (uint)row.EventId.GetHashCode();
		// Enum.Parse takes a member name or a numeric string, matches case-sensitively and throws
		// on an unknown value. The enum is then XORed in by its numeric value.
		row.Type = (AttendanceType)Enum.Parse(typeof(AttendanceType), values[posDic["Type"]]);
		secureHashedValue ^= (uint)row.Type;
		row.UserType = (AttendanceUserType)Enum.Parse(typeof(AttendanceUserType), values[posDic["UserType"]]);
		secureHashedValue ^= (uint)row.UserType;
		row.AttendanceGroup = Convert.ToInt32(values[posDic["AttendanceGroup"]]);
		secureHashedValue ^= (uint)row.AttendanceGroup;
		row.ResetType = (AttendanceResetType)Enum.Parse(typeof(AttendanceResetType), values[posDic["ResetType"]]);
		secureHashedValue ^= (uint)row.ResetType;
		row.ResetValue = Convert.ToInt32(values[posDic["ResetValue"]]);
		secureHashedValue ^= (uint)row.ResetValue;
		row.RoofLimit = Convert.ToInt32(values[posDic["RoofLimit"]]);
		secureHashedValue ^= (uint)row.RoofLimit;

	}

	/// <summary>
	/// Must mirror SetFieldValues exactly, with EventId going through GetHashCode and each enum
	/// going in as its number, or verifySecure fails after every load.
	/// </summary>
	static uint calcSecureHashedRow(l_EventAttendanceMaster row, uint a_hashValue)
	{
	 
	        a_hashValue ^= (uint)row.EventId.GetHashCode();
	        a_hashValue ^= (uint)row.Type;
	        a_hashValue ^= (uint)row.UserType;
	        a_hashValue ^= (uint)row.AttendanceGroup;
	        a_hashValue ^= (uint)row.ResetType;
	        a_hashValue ^= (uint)row.ResetValue;
	        a_hashValue ^= (uint)row.RoofLimit;
	    return a_hashValue;
	}
	
}
