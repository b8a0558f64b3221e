/*
 * Keeps the rows of one CSV-backed table in a static List, with a running XOR checksum of some of
 * their columns beside it. LoadFromCSV maps header names to column positions and seeds the
 * checksum from the class name. SetFieldValues then parses each row and folds Type, ResetType,
 * ResetValue and RoofLimit into the checksum. AddToForSecure and RemoveAt change List and keep the
 * checksum in step, and verifySecure recomputes it over List to catch rows changed any other way.
 * LoadFromCSV must run first, because every other static member uses List.
 */
using System;
using System.IO;
using System.Linq;
using ZENVIRIX;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using UnityEngine;

#pragma warning disable 1591
/// <summary>
/// One table row. The key attributes on Id say its value comes from the data and is not generated
/// by a database.
/// </summary>
[Serializable]
[Table("l_ReAttendanceMaster")]
public class l_ReAttendanceMaster
{
	///<summary>
	///get 出席ID
	///
	///set 出席ID
	///</summary>
	[PacketSerializeField][SerializeField]
	private int id;

	///<summary>
	///get 種別
	///
	///set 種別
	///</summary>
	[PacketSerializeField][SerializeField]
	private AttendanceType type;

	///<summary>
	///get 開始日時
	///
	///set 開始日時
	///</summary>
	[PacketSerializeField][SerializeField]
	private DateTime startDate;

	///<summary>
	///get 終了日時
	///
	///set 終了日時
	///</summary>
	[PacketSerializeField][SerializeField]
	private DateTime endDate;

	///<summary>
	///get リセット種別
	///
	///set リセット種別
	///</summary>
	[PacketSerializeField][SerializeField]
	private AttendanceResetType resetType;

	///<summary>
	///get リセット値
	///
	///set リセット値
	///</summary>
	[PacketSerializeField][SerializeField]
	private int resetValue;

	///<summary>
	///get リセットを想定する天井について
	///
	///set リセットを想定する天井について
	///</summary>
	[PacketSerializeField][SerializeField]
	private int roofLimit;

	public l_ReAttendanceMaster()
	{
	}

	///<summary>
	///get 出席ID
	///
	///set 出席ID
	///</summary>
	[Key]
	[DatabaseGenerated(DatabaseGeneratedOption.None)]
	[Column(Order = 0)]
	public int Id { get { return id; } set { id = value; } }

	///<summary>
	///get 種別
	///
	///set 種別
	///</summary>
	public AttendanceType Type { get { return type; } set { type = value; } }

	///<summary>
	///get 開始日時
	///
	///set 開始日時
	///</summary>
	public DateTime StartDate { get { return startDate; } set { startDate = value; } }

	///<summary>
	///get 終了日時
	///
	///set 終了日時
	///</summary>
	public DateTime EndDate { get { return endDate; } set { endDate = value; } }

	///<summary>
	///get リセット種別
	///
	///set リセット種別
	///</summary>
	public AttendanceResetType ResetType { get { return resetType; } set { resetType = value; } }

	///<summary>
	///get リセット値
	///
	///set リセット値
	///</summary>
	public int ResetValue { get { return resetValue; } set { resetValue = value; } }

	///<summary>
	///get リセットを想定する天井について
	///
	///set リセットを想定する天井について
	///</summary>
	public int RoofLimit { get { return roofLimit; } set { roofLimit = value; } }

	/// <summary>
	/// Holds the checksum of the hashed columns of every row in List. Only LoadFromCSV,
	/// SetFieldValues, AddToForSecure and RemoveAt write it.
	/// </summary>
	private static uint secureHashedValue = 0;

    public static bool verifySecure()
    {
        uint sum = (uint)(typeof(l_ReAttendanceMaster).Name.GetHashCode() ^ -306674912);
        // XOR ignores order and cancels itself, so the result depends only on the values now in
        // List and not on row order. Two identical rows add nothing.
        return secureHashedValue == calcSecureHashed(sum);
    }

    public static void AddToForSecure(l_ReAttendanceMaster a_item)
    {
        // The new row is folded in before it is appended, so the stored value still matches a full
        // recount. List must already be set, or Add throws NullReferenceException.
        secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
        List.Add(a_item);
    }

    public static void RemoveAt(int idx)
    {
        // An index at or past the end is ignored without error. A negative index passes this
        // check, and List.RemoveAt then throws ArgumentOutOfRangeException.
        if (List.Count <= idx)
            return;
        List.RemoveAt(idx);

        //ハッシュ値の再計算
        secureHashedValue = (uint)(typeof(l_ReAttendanceMaster).Name.GetHashCode() ^ -306674912);
        // The checksum is rebuilt from the seed over the rows that remain, rather than by XORing
        // the removed row out.
        secureHashedValue = calcSecureHashed(secureHashedValue);
    }

	static public List<l_ReAttendanceMaster> List { get; set; }

	static public void LoadFromCSV(string csv)
	{
		List<l_ReAttendanceMaster> list = new List<l_ReAttendanceMaster>();

		using (StringReader reader = new StringReader(csv))
		{
			String header = reader.ReadLine();
			Dictionary<string, int> posDic = new Dictionary<string, int>();
			int i = 0;
			// Positions come from the header, so columns may appear in any order. A repeated name
			// keeps its last position, and an empty csv gives a null header, so Split throws.
			header.Split(',').ToList().ForEach(s => posDic[s] = i++);

			secureHashedValue = (uint)(typeof(l_ReAttendanceMaster).Name.GetHashCode() ^ -306674912);

			// Load a line
			while(true)
			{
				var line = reader.ReadLine();
				// Reading stops at the end of the text or at the first blank line. Rows after a
				// blank line are never loaded.
				if (string.IsNullOrEmpty(line)) {
					break;
				}
				var row = new l_ReAttendanceMaster();
				SetFieldValues(row, posDic, line.Split(','));
				list.Add(row);
			}
		}
		// List is replaced only after every row has parsed. If a row throws, the old List stays,
		// but secureHashedValue has already been reseeded.
		List = list;
	}

	static uint calcSecureHashed(uint a_hashValue)
	{
		l_ReAttendanceMaster.List.ForEach(row => {
			a_hashValue = calcSecureHashedRow(row, a_hashValue);
		});

		return a_hashValue;
	}

	static void SetFieldValues(l_ReAttendanceMaster row, Dictionary<string, int> posDic, string[] values)
	{
		row.Id = Convert.ToInt32(values[posDic["Id"]]);
		// Enum.Parse accepts a member name or a number and throws on an unknown name. The enum
		// value is then cast to uint for the checksum.
		row.Type = (AttendanceType)Enum.Parse(typeof(AttendanceType), values[posDic["Type"]]);
		secureHashedValue ^= (uint)row.Type;
		
		// Both dates must match yyyyMMddHHmmss exactly. The dates and Id are left out of the
		// checksum.
		row.StartDate = DateTime.ParseExact(values[posDic["StartDate"]],"yyyyMMddHHmmss",null);
		row.EndDate = DateTime.ParseExact(values[posDic["EndDate"]],"yyyyMMddHHmmss",null);
		row.ResetType = (AttendanceResetType)Enum.Parse(typeof(AttendanceResetType), values[posDic["ResetType"]]);
		secureHashedValue ^= (uint)row.ResetType;
		
		row.ResetValue = Convert.ToInt32(values[posDic["ResetValue"]]);
		// The cast runs in the default unchecked context, so a negative value wraps; -1
		// contributes 0xFFFFFFFF.
		secureHashedValue ^= (uint)row.ResetValue;
		
		row.RoofLimit = Convert.ToInt32(values[posDic["RoofLimit"]]);
		secureHashedValue ^= (uint)row.RoofLimit;

	}

	static uint calcSecureHashedRow(l_ReAttendanceMaster row, uint a_hashValue)
	{
		// These must be the same columns SetFieldValues XORs, or verifySecure fails right after a
		// load. Example: both enums 0, ResetValue 3 and RoofLimit 5 give 3 ^ 5 = 6.
		a_hashValue ^= (uint)row.Type;
		a_hashValue ^= (uint)row.ResetType;
		a_hashValue ^= (uint)row.ResetValue;
		a_hashValue ^= (uint)row.RoofLimit;
		return a_hashValue;
	}
}
#pragma warning restore 1591
