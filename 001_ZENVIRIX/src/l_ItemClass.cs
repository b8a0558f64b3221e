/*
 * Loads rows of Id, ClassPoint and AssetName from CSV text into the static List, XORing each
 * ClassPoint into a checksum seeded from the class name's hash. verifySecure rebuilds that
 * checksum from List and compares; AddToForSecure and RemoveAt update it as they edit List.
 * LoadFromCSV must run first, since List starts null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using UnityEngine;
using ZENVIRIX;

[Serializable]
[Table("l_ItemClass")]
public class l_ItemClass
{
	[PacketSerializeField]
	[SerializeField]
	private int id;

	[PacketSerializeField]
	[SerializeField]
	private int classPoint;

	[PacketSerializeField]
	[SerializeField]
	private string assetName;

	[Key]
	[Column(Order = 0)]
	[DatabaseGenerated(DatabaseGeneratedOption.None)]
	public int Id { get { return id; } set { this.id = value; } }
	public int ClassPoint { get { return classPoint; } set { this.classPoint = value; } }

	public string AssetName { get { return assetName; } set { this.assetName = value; } }

	private static uint secureHashedValue = 0;
	public static bool verifySecure()
	{

		uint secureCode = 0;
		secureCode = 0xedb88320 ^ (uint)(typeof(l_ItemClass).Name.GetHashCode()); ;
		return secureHashedValue == calcSecureHashed(secureCode);
	}
	public static void AddToForSecure(l_ItemClass a_item)
	{
		secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
		List.Add(a_item);
	}
	/// <summary>
	/// A negative index passes the guard and makes List.RemoveAt throw; an index at or past Count
	/// does nothing.
	/// </summary>
	public static void RemoveAt(int idx)
	{
		if (List.Count <= idx)
			return;
		List.RemoveAt(idx);
		secureHashedValue = 0xedb88320 ^ (uint)(typeof(l_ItemClass).Name.GetHashCode());
		secureHashedValue = calcSecureHashed(secureHashedValue);
	}
#region CSV_DATA_CODE

public static List<l_ItemClass> List { get; set; }

public static void LoadFromCSV(string csv)
{
    List<l_ItemClass> tempList = new List<l_ItemClass>();

    using (var reader = new System.IO.StringReader(csv))
    {
        string column = reader.ReadLine();
        Dictionary<string, int> posDic = new Dictionary<string, int>();
        int pos = 0;
        // Each header name maps to its position, so a missing name throws KeyNotFoundException
        // when a row is read.
        column.Split(',').ToList().ForEach(s => posDic[s] = pos++);

        secureHashedValue = 0xedb88320 ^ (uint)(typeof(l_ItemClass).Name.GetHashCode());

        while (true)
        {
            string rowstring = reader.ReadLine();
            if (String.IsNullOrEmpty(rowstring))
                break;
            var row = new l_ItemClass();
            SetFieldValues(row, posDic, rowstring.Split(','));
            tempList.Add(row);
        }
    }

    List = tempList;
}

private static uint calcSecureHashed(uint a_hashValue)
{
    List.ForEach(row =>
    {
        a_hashValue = calcSecureHashedRow(row, a_hashValue);
    });

    return a_hashValue;
}

/// <summary>
/// Only ClassPoint affects the checksum, matching calcSecureHashedRow; Id and AssetName can change
/// without verifySecure noticing.
/// </summary>
private static void SetFieldValues(l_ItemClass row, Dictionary<string, int> posDic, string[] values)
{
    row.Id = Convert.ToInt32(values[posDic["Id"]]);
    row.ClassPoint = Convert.ToInt32(values[posDic["ClassPoint"]]);
    secureHashedValue = secureHashedValue ^ (uint)row.ClassPoint; ;
    // Row text is split on every comma, so a comma inside a name is stored as {comma} and restored
    // here.
    row.AssetName = values[posDic["AssetName"]].Replace("{comma}", ",");
}

/// <summary>
/// Example: seed S and rows with ClassPoint 5 and 3 give S^5^3, which is S^6, in any row order.
/// </summary>
private static uint calcSecureHashedRow(l_ItemClass row, uint a_hashValue)
	{
		a_hashValue = a_hashValue ^ (uint)row.ClassPoint; ;
		return a_hashValue;
	}
#endregion
}
