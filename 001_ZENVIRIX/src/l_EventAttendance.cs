/*
 * Loads rows of an id, a group, a count and an item id from CSV text whose first line names the
 * columns, keeping them in the static List alongside a static XOR checksum. LoadFromCSV seeds the
 * checksum from the type name, and SetFieldValues XORs each row's group, count and item id into it
 * as it parses. calcSecureHashedRow applies the same three XORs. This lets verifySecure rebuild
 * the value from List and compare it, and lets AddToForSecure and RemoveAt keep it current.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using ZENVIRIX;
using System;


[System.Serializable]
[Table("l_EventAttendance")]
public class l_EventAttendance
{
	[PacketSerializeField][SerializeField]int id;
	[PacketSerializeField][SerializeField]int attendanceGroup;
	[PacketSerializeField][SerializeField]int countValue;
	[PacketSerializeField][SerializeField]int itemId;
	static uint secureHashedValue;
	[Column(Order=0)][KeyAttribute][DatabaseGenerated(DatabaseGeneratedOption.None)]public int Id { get { return id; } set { id = value; } }
	public int AttendanceGroup { get { return attendanceGroup; } set { attendanceGroup = value; } }
	public int CountValue { get { return countValue; } set { countValue = value; } }
	public int ItemId { get { return itemId; } set { itemId = value; } }

	public static bool verifySecure()
	{
		uint hashValue = (uint)(-306674912 ^ typeof(l_EventAttendance).Name.GetHashCode());
		return secureHashedValue == calcSecureHashed(hashValue);
	}

	public static void AddToForSecure(l_EventAttendance a_item)
	{
		secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
		l_EventAttendance.List.Add(a_item);
	}

	public static void RemoveAt(int idx)
	{
		// An idx past the end is ignored. After a removal, the checksum is rebuilt from the seed
		// over the remaining rows.
		if (l_EventAttendance.List.Count <= idx) return;
		l_EventAttendance.List.RemoveAt(idx);
		secureHashedValue = (uint)(-306674912 ^ typeof(l_EventAttendance).Name.GetHashCode());
		secureHashedValue = calcSecureHashed(secureHashedValue);
	}

	public static List<l_EventAttendance> List { get; set; }
	public static void LoadFromCSV(string csv)
	{
		List<l_EventAttendance> list = new List<l_EventAttendance>();
		using(StringReader reader = new StringReader(csv))
		{
			string line = reader.ReadLine();

			Dictionary<string,int> posDic = new Dictionary<string, int>();
			int i = 0;
			line.Split(',').ToList().ForEach( s => posDic[s] = i++);
			
			secureHashedValue = (uint)(-306674912 ^ typeof(l_EventAttendance).Name.GetHashCode());
			
			while((line = reader.ReadLine()) != null)
			{
				if(string.IsNullOrEmpty(line))break;

				l_EventAttendance row = new l_EventAttendance();
				SetFieldValues(row, posDic, line.Split(','));

				list.Add(row);
			}
		}

		l_EventAttendance.List = list;
	}

	static uint calcSecureHashed(uint a_hashValue)
	{
		List.ForEach (row => {
			a_hashValue = calcSecureHashedRow(row, a_hashValue);
		});
		return a_hashValue;
	}
	
	static void SetFieldValues(l_EventAttendance row, Dictionary<string, int> posDic, string[] values)
	{
		row.Id = Convert.ToInt32(values[posDic["Id"]]);
		row.AttendanceGroup = Convert.ToInt32(values[posDic["AttendanceGroup"]]);
		// These XORs must match calcSecureHashedRow one for one, or verifySecure fails right after
		// a load; Id is in neither.
		secureHashedValue ^= (uint)row.AttendanceGroup;
		row.CountValue = Convert.ToInt32(values[posDic["CountValue"]]);
		secureHashedValue ^= (uint)row.CountValue;
		row.ItemId = Convert.ToInt32(values[posDic["ItemId"]]);
		secureHashedValue ^= (uint)row.ItemId;

	}

	/// <summary>
	/// XOR is order-free, so rows can be folded in any order: with group 1, count 2 and item 4, a
	/// seed s becomes s ^ 7. Negative values keep their bits when cast to uint.
	/// </summary>
	static uint calcSecureHashedRow(l_EventAttendance row, uint a_hashValue)
	{
	 
	        a_hashValue ^= (uint)row.AttendanceGroup;
	        a_hashValue ^= (uint)row.CountValue;
	        a_hashValue ^= (uint)row.ItemId;
	    return a_hashValue;
	}
	
}
