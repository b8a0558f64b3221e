/*
 * Keeps the vehicle pattern table, all integer columns, as a static list parsed from CSV text
 * together with an XOR checksum over every column except Id. LoadFromCSV resets the checksum to a
 * seed from the type name and SetFieldValues XORs each parsed value in; AddToForSecure and
 * RemoveAt keep it in step with List, and verifySecure recomputes it and compares.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using ZENVIRIX;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

/// <summary>
/// l_VehiclePattern 테이블의 row 클래스
/// </summary>
[Serializable]
[Table("l_VehiclePattern")]
public class l_VehiclePattern
{
	/// <summary>
	/// 테이블의 컬럼. 주의! 이 멤버 변수들의 이름을 변경하지 마세요
	/// </summary>
	[SerializeField, PacketSerializeField] private int id;
	/// <summary>
	/// Id comes from the table data rather than a database and is the only column left out of the
	/// checksum.
	/// </summary>
	[Key]
	[DatabaseGenerated(DatabaseGeneratedOption.None)]
	[Column (Order=0)]
	public int Id { get { return id; } set { id = value; } }
	/// <summary>
	/// All thirteen columns after Id are ints and all thirteen enter the checksum.
	/// </summary>
	[SerializeField, PacketSerializeField] private int minAngle;
	public int MinAngle { get { return minAngle; } set { minAngle = value; } }
	[SerializeField, PacketSerializeField] private int maxAngle;
	public int MaxAngle { get { return maxAngle; } set { maxAngle = value; } }
	[SerializeField, PacketSerializeField] private int awayMoveSpeed;
	public int AwayMoveSpeed { get { return awayMoveSpeed; } set { awayMoveSpeed = value; } }
	[SerializeField, PacketSerializeField] private int closeDistanceFrom;
	public int CloseDistanceFrom { get { return closeDistanceFrom; } set { closeDistanceFrom = value; } }
	[SerializeField, PacketSerializeField] private int closeDistanceTo;
	public int CloseDistanceTo { get { return closeDistanceTo; } set { closeDistanceTo = value; } }
	[SerializeField, PacketSerializeField] private int middleDistanceFrom;
	public int MiddleDistanceFrom { get { return middleDistanceFrom; } set { middleDistanceFrom = value; } }
	[SerializeField, PacketSerializeField] private int middleDistanceTo;
	public int MiddleDistanceTo { get { return middleDistanceTo; } set { middleDistanceTo = value; } }
	[SerializeField, PacketSerializeField] private int farDistanceFrom;
	public int FarDistanceFrom { get { return farDistanceFrom; } set { farDistanceFrom = value; } }
	[SerializeField, PacketSerializeField] private int farDistanceTo;
	public int FarDistanceTo { get { return farDistanceTo; } set { farDistanceTo = value; } }
	[SerializeField, PacketSerializeField] private int closePercent;
	public int ClosePercent { get { return closePercent; } set { closePercent = value; } }
	[SerializeField, PacketSerializeField] private int middlePercent;
	public int MiddlePercent { get { return middlePercent; } set { middlePercent = value; } }
	[SerializeField, PacketSerializeField] private int farPercent;
	public int FarPercent { get { return farPercent; } set { farPercent = value; } }
	[SerializeField, PacketSerializeField] private int trendencyNumber;
	public int TrendencyNumber { get { return trendencyNumber; } set { trendencyNumber = value; } }

	/// <summary>
	/// Running checksum; it matches verifySecure only while List and its rows change solely through
	/// LoadFromCSV, AddToForSecure or RemoveAt.
	/// </summary>
	private static uint secureHashedValue;

	/// <summary>
	/// Recomputes the checksum from the seed over List and compares; the result does not depend on
	/// row order.
	/// </summary>
	public static bool verifySecure()
	{
		uint tempValue = (uint)(0xEDB88320 ^ typeof(l_VehiclePattern).Name.GetHashCode ());
		return (secureHashedValue == calcSecureHashed (tempValue));
	}

	/// <summary>
	/// The checksum is updated before appending, so List must already exist.
	/// </summary>
	public static void AddToForSecure(l_VehiclePattern a_item)
	{		
		secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
		List.Add (a_item);
	}

	/// <summary>
	/// Indices at or past the end are ignored; after a removal the checksum is rebuilt from the
	/// seed over the remaining rows, and a negative idx throws from List.RemoveAt.
	/// </summary>
	public static void RemoveAt(int idx)
	{
		if (List.Count <= idx) {
			return;
		}
		List.RemoveAt (idx);

		secureHashedValue = (uint)(0xEDB88320 ^ typeof(l_VehiclePattern).Name.GetHashCode ());
		secureHashedValue = calcSecureHashed (secureHashedValue);
	}

    /// <summary>
    /// Null until loaded or assigned; LoadFromCSV replaces it with a new list.
    /// </summary>
    public static List<l_VehiclePattern> List { get; set; }

    /// <summary>
    /// First line names the columns, later lines are rows split on plain commas; List is replaced
    /// only after every row parses, while the checksum is reset before the first row.
    /// </summary>
    public static void LoadFromCSV(string csv)
    {
        var temp = new List<l_VehiclePattern>();

        using (var sr = new StringReader(csv))
        {
            var columns = sr.ReadLine();
            var posDic = new Dictionary<string, int>();

            var i = 0;
            // Header name to index, e.g. "MinAngle,Id" gives MinAngle 0 and Id 1, so column order
            // in the CSV is free.
            columns.Split(',').ToList().ForEach(s => posDic[s] = i++);

			secureHashedValue = (uint)(0xEDB88320 ^ typeof(l_VehiclePattern).Name.GetHashCode ());
			while (true)
			{
				var line = sr.ReadLine();
				// An empty line ends loading just like the end of the text.
				if (string.IsNullOrEmpty(line) == true) {
					break;
				}

				var row = new l_VehiclePattern();
				SetFieldValues(row, posDic, line.Split(','));
				temp.Add(row);
			}
        }

        List = temp;
    }

	/// <summary>
	/// Starting from a_hashValue, XORs in each row of List; with seed S and one row whose columns
	/// XOR to 12, the result is S ^ 12.
	/// </summary>
	private static uint calcSecureHashed(uint a_hashValue)
	{
		l_VehiclePattern.List.ForEach (row => 
			{
				a_hashValue = calcSecureHashedRow(row, a_hashValue);
			});
		return a_hashValue;
	}

    /// <summary>
    /// Looks up each column by header name and XORs it into secureHashedValue; a missing column,
    /// short line or non-numeric cell throws, and the set hashed here must equal that in
    /// calcSecureHashedRow.
    /// </summary>
    private static void SetFieldValues(l_VehiclePattern row, Dictionary<string, int> posDic, string[] values)
    {
        row.Id = Convert.ToInt32(values[posDic["Id"]]);
        row.MinAngle = Convert.ToInt32(values[posDic["MinAngle"]]);
        secureHashedValue ^= (uint)row.MinAngle;
        row.MaxAngle = Convert.ToInt32(values[posDic["MaxAngle"]]);
        secureHashedValue ^= (uint)row.MaxAngle;
        row.AwayMoveSpeed = Convert.ToInt32(values[posDic["AwayMoveSpeed"]]);
        secureHashedValue ^= (uint)row.AwayMoveSpeed;
        row.CloseDistanceFrom = Convert.ToInt32(values[posDic["CloseDistanceFrom"]]);
        secureHashedValue ^= (uint)row.CloseDistanceFrom;
        row.CloseDistanceTo = Convert.ToInt32(values[posDic["CloseDistanceTo"]]);
        secureHashedValue ^= (uint)row.CloseDistanceTo;
        row.MiddleDistanceFrom = Convert.ToInt32(values[posDic["MiddleDistanceFrom"]]);
        secureHashedValue ^= (uint)row.MiddleDistanceFrom;
        row.MiddleDistanceTo = Convert.ToInt32(values[posDic["MiddleDistanceTo"]]);
        secureHashedValue ^= (uint)row.MiddleDistanceTo;
        row.FarDistanceFrom = Convert.ToInt32(values[posDic["FarDistanceFrom"]]);
        secureHashedValue ^= (uint)row.FarDistanceFrom;
        row.FarDistanceTo = Convert.ToInt32(values[posDic["FarDistanceTo"]]);
        secureHashedValue ^= (uint)row.FarDistanceTo;
        row.ClosePercent = Convert.ToInt32(values[posDic["ClosePercent"]]);
        secureHashedValue ^= (uint)row.ClosePercent;
        row.MiddlePercent = Convert.ToInt32(values[posDic["MiddlePercent"]]);
        secureHashedValue ^= (uint)row.MiddlePercent;
        row.FarPercent = Convert.ToInt32(values[posDic["FarPercent"]]);
        secureHashedValue ^= (uint)row.FarPercent;
        row.TrendencyNumber = Convert.ToInt32(values[posDic["TrendencyNumber"]]);
        secureHashedValue ^= (uint)row.TrendencyNumber;
    }

	/// <summary>
	/// Folds one row's thirteen hashed columns into a_hashValue and returns it.
	/// </summary>
	private static uint calcSecureHashedRow(l_VehiclePattern row, uint a_hashValue)
	{
		a_hashValue ^= (uint)row.MinAngle;
		a_hashValue ^= (uint)row.MaxAngle;
		a_hashValue ^= (uint)row.AwayMoveSpeed;
		a_hashValue ^= (uint)row.CloseDistanceFrom;
		a_hashValue ^= (uint)row.CloseDistanceTo;
		a_hashValue ^= (uint)row.MiddleDistanceFrom;
		a_hashValue ^= (uint)row.MiddleDistanceTo;
		a_hashValue ^= (uint)row.FarDistanceFrom;
		a_hashValue ^= (uint)row.FarDistanceTo;
		a_hashValue ^= (uint)row.ClosePercent;
		a_hashValue ^= (uint)row.MiddlePercent;
		a_hashValue ^= (uint)row.FarPercent;
		a_hashValue ^= (uint)row.TrendencyNumber;
		return a_hashValue;
	}
}
