/*
 * Builds the static List of Id and Text rows from CSV text whose first line names the columns,
 * with commas in Text written as {comma}. The inherited checksum pattern is kept, though rows add
 * nothing, so the checksum is always the seed from the class name's hash. List stays null until
 * LoadFromCSV runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using UnityEngine;
using ZENVIRIX;

[Serializable]
[Table("l_LastName_Kr")]
public class l_LastName_Kr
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
	/// Compares the stored seed with a fresh seed, since the row loop adds nothing; List must
	/// already be loaded.
	/// </summary>
	public static bool verifySecure()
	{

		uint secureCode = 0;
		secureCode = 0xedb88320 ^ (uint)(typeof(l_LastName_Kr).Name.GetHashCode()); ;
		return secureHashedValue == calcSecureHashed(secureCode);
	}
	public static void AddToForSecure(l_LastName_Kr a_item)
	{
		secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
		List.Add(a_item);
	}
	public static void RemoveAt(int idx)
	{
		if (List.Count <= idx)
			return;
		// Out-of-range indexes at or past Count are ignored; negative ones throw here.
		List.RemoveAt(idx);
		secureHashedValue = 0xedb88320 ^ (uint)(typeof(l_LastName_Kr).Name.GetHashCode());
		secureHashedValue = calcSecureHashed(secureHashedValue);
	}
#region CSV_DATA_CODE

public static List<l_LastName_Kr> List { get; set; }

public static void LoadFromCSV(string csv)
{
    List<l_LastName_Kr> tempList = new List<l_LastName_Kr>();

    using (var reader = new System.IO.StringReader(csv))
    {
        string column = reader.ReadLine();
        Dictionary<string, int> posDic = new Dictionary<string, int>();
        int pos = 0;
        // Header order sets the indexes, so the CSV may list Text before Id.
        column.Split(',').ToList().ForEach(s => posDic[s] = pos++);

        secureHashedValue = 0xedb88320 ^ (uint)(typeof(l_LastName_Kr).Name.GetHashCode());

        while (true)
        {
            string rowstring = reader.ReadLine();
            // An empty line stops reading, so rows after a blank line are lost.
            if (String.IsNullOrEmpty(rowstring))
                break;
            var row = new l_LastName_Kr();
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

private static void SetFieldValues(l_LastName_Kr row, Dictionary<string, int> posDic, string[] values)
{
    row.Id = Convert.ToInt32(values[posDic["Id"]]);
    // Replacing {comma} restores commas that would otherwise have split the field.
    row.Text = values[posDic["Text"]].Replace("{comma}", ",");
}

/// <summary>
/// Neither field is hashed, so the seed passes through unchanged.
/// </summary>
private static uint calcSecureHashedRow(l_LastName_Kr row, uint a_hashValue)
	{
		return a_hashValue;
	}
#endregion
}
