/*
 * Reads CSV text whose first line names the columns into the static List of Id and Text rows,
 * decoding {comma} in Text. Its checksum follows the shared pattern, but with no hashed fields it
 * never differs from the seed built from the class name. Call LoadFromCSV first; List is null
 * before that.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using UnityEngine;
using ZENVIRIX;

[Serializable]
[Table("l_LastName_TW")]
public class l_LastName_TW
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
	/// True whenever the stored value equals the recomputed seed, which holds after loading, adding
	/// or removing rows.
	/// </summary>
	public static bool verifySecure()
	{

		uint secureCode = 0;
		secureCode = 0xedb88320 ^ (uint)(typeof(l_LastName_TW).Name.GetHashCode()); ;
		return secureHashedValue == calcSecureHashed(secureCode);
	}
	public static void AddToForSecure(l_LastName_TW a_item)
	{
		secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
		List.Add(a_item);
	}
	public static void RemoveAt(int idx)
	{
		// A negative index is not caught by this check, and List.RemoveAt throws for it.
		if (List.Count <= idx)
			return;
		List.RemoveAt(idx);
		secureHashedValue = 0xedb88320 ^ (uint)(typeof(l_LastName_TW).Name.GetHashCode());
		secureHashedValue = calcSecureHashed(secureHashedValue);
	}
#region CSV_DATA_CODE

public static List<l_LastName_TW> List { get; set; }

public static void LoadFromCSV(string csv)
{
    List<l_LastName_TW> tempList = new List<l_LastName_TW>();

    using (var reader = new System.IO.StringReader(csv))
    {
        string column = reader.ReadLine();
        Dictionary<string, int> posDic = new Dictionary<string, int>();
        int pos = 0;
        // Maps column names to indexes; a header with a repeated name keeps the later index.
        column.Split(',').ToList().ForEach(s => posDic[s] = pos++);

        secureHashedValue = 0xedb88320 ^ (uint)(typeof(l_LastName_TW).Name.GetHashCode());

        while (true)
        {
            string rowstring = reader.ReadLine();
            if (String.IsNullOrEmpty(rowstring))
                break;
            var row = new l_LastName_TW();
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

private static void SetFieldValues(l_LastName_TW row, Dictionary<string, int> posDic, string[] values)
{
    row.Id = Convert.ToInt32(values[posDic["Id"]]);
    // Convert.ToInt32 on Id throws FormatException for non-numeric text, before Text is read.
    row.Text = values[posDic["Text"]].Replace("{comma}", ",");
}

/// <summary>
/// With nothing folded in, the checksum never depends on the rows.
/// </summary>
private static uint calcSecureHashedRow(l_LastName_TW row, uint a_hashValue)
	{
		return a_hashValue;
	}
#endregion
}
