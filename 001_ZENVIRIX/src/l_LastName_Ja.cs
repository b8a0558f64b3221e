/*
 * Parses CSV text into the static List of rows, each holding an Id and a Text, with {comma} turned
 * back into a comma. The checksum members work as in the other tables, but since no field feeds
 * the hash the stored value remains the class-name seed. LoadFromCSV has to run before the other
 * static methods, because List starts out null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using UnityEngine;
using ZENVIRIX;

[Serializable]
[Table("l_LastName_Ja")]
public class l_LastName_Ja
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
		secureCode = 0xedb88320 ^ (uint)(typeof(l_LastName_Ja).Name.GetHashCode()); ;
		// Throws if called before LoadFromCSV, since List is still null; otherwise both sides
		// equal the seed.
		return secureHashedValue == calcSecureHashed(secureCode);
	}
	/// <summary>
	/// Leaves the checksum unchanged, because rows contribute nothing, and throws if List has not
	/// been loaded.
	/// </summary>
	public static void AddToForSecure(l_LastName_Ja a_item)
	{
		secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
		List.Add(a_item);
	}
	public static void RemoveAt(int idx)
	{
		if (List.Count <= idx)
			return;
		List.RemoveAt(idx);
		secureHashedValue = 0xedb88320 ^ (uint)(typeof(l_LastName_Ja).Name.GetHashCode());
		secureHashedValue = calcSecureHashed(secureHashedValue);
	}
#region CSV_DATA_CODE

public static List<l_LastName_Ja> List { get; set; }

public static void LoadFromCSV(string csv)
{
    List<l_LastName_Ja> tempList = new List<l_LastName_Ja>();

    using (var reader = new System.IO.StringReader(csv))
    {
        string column = reader.ReadLine();
        Dictionary<string, int> posDic = new Dictionary<string, int>();
        int pos = 0;
        // Maps names from the first line to indexes; a row whose line is short throws
        // IndexOutOfRangeException.
        column.Split(',').ToList().ForEach(s => posDic[s] = pos++);

        secureHashedValue = 0xedb88320 ^ (uint)(typeof(l_LastName_Ja).Name.GetHashCode());

        while (true)
        {
            string rowstring = reader.ReadLine();
            if (String.IsNullOrEmpty(rowstring))
                break;
            var row = new l_LastName_Ja();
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

private static void SetFieldValues(l_LastName_Ja row, Dictionary<string, int> posDic, string[] values)
{
    row.Id = Convert.ToInt32(values[posDic["Id"]]);
    // A missing Text column throws KeyNotFoundException; the {comma} marker allows commas in
    // names.
    row.Text = values[posDic["Text"]].Replace("{comma}", ",");
}

/// <summary>
/// Unchanged input means the loaded rows never alter the checksum.
/// </summary>
private static uint calcSecureHashedRow(l_LastName_Ja row, uint a_hashValue)
	{
		return a_hashValue;
	}
#endregion
}
