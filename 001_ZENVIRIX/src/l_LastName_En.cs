/*
 * Fills the static List with Id and Text rows parsed from CSV text, turning {comma} back into
 * commas inside Text. It has the same checksum members as the other tables, but no field is
 * hashed, so the stored checksum stays equal to the seed derived from the class name. Call
 * LoadFromCSV before anything else, since List begins null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using UnityEngine;
using ZENVIRIX;

[Serializable]
[Table("l_LastName_En")]
public class l_LastName_En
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
	/// Recomputes seed plus rows; since rows add nothing, this is true whenever the stored value is
	/// still the seed.
	/// </summary>
	public static bool verifySecure()
	{

		uint secureCode = 0;
		secureCode = 0xedb88320 ^ (uint)(typeof(l_LastName_En).Name.GetHashCode()); ;
		return secureHashedValue == calcSecureHashed(secureCode);
	}
	public static void AddToForSecure(l_LastName_En a_item)
	{
		secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
		List.Add(a_item);
	}
	public static void RemoveAt(int idx)
	{
		if (List.Count <= idx)
			return;
		// The index must be in 0..Count-1 to remove anything; past the end it is skipped, below
		// zero it throws.
		List.RemoveAt(idx);
		secureHashedValue = 0xedb88320 ^ (uint)(typeof(l_LastName_En).Name.GetHashCode());
		secureHashedValue = calcSecureHashed(secureHashedValue);
	}
#region CSV_DATA_CODE

public static List<l_LastName_En> List { get; set; }

public static void LoadFromCSV(string csv)
{
    List<l_LastName_En> tempList = new List<l_LastName_En>();

    using (var reader = new System.IO.StringReader(csv))
    {
        string column = reader.ReadLine();
        Dictionary<string, int> posDic = new Dictionary<string, int>();
        int pos = 0;
        // Header names become keys, so columns can appear in any order in the CSV.
        column.Split(',').ToList().ForEach(s => posDic[s] = pos++);

        secureHashedValue = 0xedb88320 ^ (uint)(typeof(l_LastName_En).Name.GetHashCode());

        while (true)
        {
            string rowstring = reader.ReadLine();
            if (String.IsNullOrEmpty(rowstring))
                break;
            var row = new l_LastName_En();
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

private static void SetFieldValues(l_LastName_En row, Dictionary<string, int> posDic, string[] values)
{
    row.Id = Convert.ToInt32(values[posDic["Id"]]);
    // Commas separate fields, so a literal comma in Text is written as {comma} and replaced here.
    row.Text = values[posDic["Text"]].Replace("{comma}", ",");
}

/// <summary>
/// The row plays no part in the result, which leaves the checksum equal to the seed.
/// </summary>
private static uint calcSecureHashedRow(l_LastName_En row, uint a_hashValue)
	{
		return a_hashValue;
	}
#endregion
}
