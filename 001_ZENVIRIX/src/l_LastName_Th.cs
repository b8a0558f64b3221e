/*
 * Turns CSV text into the static List of Id and Text rows, using the header line to find each
 * column and {comma} to carry commas inside Text. The checksum members match the other tables, but
 * nothing from a row is hashed, so the value is the class-name seed from loading onward. List is
 * null before LoadFromCSV, and the other static methods need it set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using UnityEngine;
using ZENVIRIX;

[Serializable]
[Table("l_LastName_Th")]
public class l_LastName_Th
{
	[PacketSerializeField]
	[SerializeField]
	private int id;

	[PacketSerializeField]
	[SerializeField]
	private string text;

	[Key]
	[Column(Order = 0)]
	[DatabaseGenerated(DatabaseGeneratedOption.None)]
	public int Id { get { return id; } set { this.id = value; } }
	public string Text { get { return text; } set { this.text = value; } }

	private static uint secureHashedValue = 0;
	public static bool verifySecure()
	{

		uint secureCode = 0;
		secureCode = 0xedb88320 ^ (uint)(typeof(l_LastName_Th).Name.GetHashCode()); ;
		// Fails with a NullReferenceException before loading; afterwards the seed matches itself.
		return secureHashedValue == calcSecureHashed(secureCode);
	}
	public static void AddToForSecure(l_LastName_Th a_item)
	{
		secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
		List.Add(a_item);
	}
	public static void RemoveAt(int idx)
	{
		if (List.Count <= idx)
			return;
		// Removal needs an index in 0..Count-1; indexes past the end do nothing and negative ones
		// throw.
		List.RemoveAt(idx);
		secureHashedValue = 0xedb88320 ^ (uint)(typeof(l_LastName_Th).Name.GetHashCode());
		secureHashedValue = calcSecureHashed(secureHashedValue);
	}
#region CSV_DATA_CODE

public static List<l_LastName_Th> List { get; set; }

public static void LoadFromCSV(string csv)
{
    List<l_LastName_Th> tempList = new List<l_LastName_Th>();

    using (var reader = new System.IO.StringReader(csv))
    {
        string column = reader.ReadLine();
        Dictionary<string, int> posDic = new Dictionary<string, int>();
        int pos = 0;
        column.Split(',').ToList().ForEach(s => posDic[s] = pos++);

        secureHashedValue = 0xedb88320 ^ (uint)(typeof(l_LastName_Th).Name.GetHashCode());

        while (true)
        {
            // The loop stops at the first null or empty line from the reader.
            string rowstring = reader.ReadLine();
            if (String.IsNullOrEmpty(rowstring))
                break;
            var row = new l_LastName_Th();
            SetFieldValues(row, posDic, rowstring.Split(','));
            tempList.Add(row);
        }
    }

    // Assigning only after the loop means a parse error keeps the previous List.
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

private static void SetFieldValues(l_LastName_Th row, Dictionary<string, int> posDic, string[] values)
{
    row.Id = Convert.ToInt32(values[posDic["Id"]]);
    row.Text = values[posDic["Text"]].Replace("{comma}", ",");
}

/// <summary>
/// Returns the input as is, so the checksum equals the seed for any rows.
/// </summary>
private static uint calcSecureHashedRow(l_LastName_Th row, uint a_hashValue)
	{
		return a_hashValue;
	}
#endregion
}
