/*
 * Reads Id and Text rows from CSV text into the static List, restoring commas that were written as
 * {comma}. A checksum routine like the one in the other tables is present, but the per-row step
 * adds nothing, so the stored value always equals the name-hash seed. List is null until
 * LoadFromCSV has run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using UnityEngine;
using ZENVIRIX;

[Serializable]
[Table("l_LastName_CN")]
public class l_LastName_CN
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
	/// <summary>
	/// With List null, calcSecureHashed throws a NullReferenceException; after loading, the result
	/// is the seed, which matches the stored value.
	/// </summary>
	public static bool verifySecure()
	{

		uint secureCode = 0;
		secureCode = 0xedb88320 ^ (uint)(typeof(l_LastName_CN).Name.GetHashCode()); ;
		return secureHashedValue == calcSecureHashed(secureCode);
	}
	public static void AddToForSecure(l_LastName_CN a_item)
	{
		secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
		List.Add(a_item);
	}
	public static void RemoveAt(int idx)
	{
		// Negative indexes get past this check and throw in List.RemoveAt.
		if (List.Count <= idx)
			return;
		List.RemoveAt(idx);
		secureHashedValue = 0xedb88320 ^ (uint)(typeof(l_LastName_CN).Name.GetHashCode());
		secureHashedValue = calcSecureHashed(secureHashedValue);
	}
#region CSV_DATA_CODE

public static List<l_LastName_CN> List { get; set; }

public static void LoadFromCSV(string csv)
{
    List<l_LastName_CN> tempList = new List<l_LastName_CN>();

    using (var reader = new System.IO.StringReader(csv))
    {
        string column = reader.ReadLine();
        Dictionary<string, int> posDic = new Dictionary<string, int>();
        int pos = 0;
        // An empty csv yields a null header line, and Split on it throws.
        column.Split(',').ToList().ForEach(s => posDic[s] = pos++);

        secureHashedValue = 0xedb88320 ^ (uint)(typeof(l_LastName_CN).Name.GetHashCode());

        while (true)
        {
            string rowstring = reader.ReadLine();
            if (String.IsNullOrEmpty(rowstring))
                break;
            var row = new l_LastName_CN();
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

private static void SetFieldValues(l_LastName_CN row, Dictionary<string, int> posDic, string[] values)
{
    row.Id = Convert.ToInt32(values[posDic["Id"]]);
    // Rows are split on commas, so text that contains a comma must use {comma} in the CSV.
    row.Text = values[posDic["Text"]].Replace("{comma}", ",");
}

/// <summary>
/// Returns its input unchanged, so neither Id nor Text affects the checksum.
/// </summary>
private static uint calcSecureHashedRow(l_LastName_CN row, uint a_hashValue)
	{
		return a_hashValue;
	}
#endregion
}
