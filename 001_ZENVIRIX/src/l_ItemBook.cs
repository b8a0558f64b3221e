/*
 * Loads a five-column integer table from CSV text into the static List and keeps a static checksum
 * beside it. The checksum starts from a seed made from the class name's hash and XORs in Tab,
 * ItemId, Arena and Position of each row; verifySecure rebuilds it from List and compares. List is
 * null until LoadFromCSV runs, so that call must come first; AddToForSecure and RemoveAt edit List
 * and update the checksum to match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using UnityEngine;
using ZENVIRIX;

[Serializable]
[Table("l_ItemBook")]
public class l_ItemBook
{
	[PacketSerializeField]
	[SerializeField]
	private int id;

	[PacketSerializeField]
	[SerializeField]
	private int tab;

	[PacketSerializeField]
	[SerializeField]
	private int itemId;

	[PacketSerializeField]
	[SerializeField]
	private int arena;

	[PacketSerializeField]
	[SerializeField]
	private int position;

	[Key]
	[Column(Order = 0)]
	[DatabaseGenerated(DatabaseGeneratedOption.None)]
	public int Id { get { return id; } set { this.id = value; } }
	public int Tab { get { return tab; } set { this.tab = value; } }

	public int ItemId { get { return itemId; } set { this.itemId = value; } }

	public int Arena { get { return arena; } set { this.arena = value; } }

	public int Position { get { return position; } set { this.position = value; } }

	private static uint secureHashedValue = 0;
	/// <summary>
	/// The seed is recomputed the same way on each call, so it matches the one LoadFromCSV used.
	/// XOR ignores row order, so reordering List keeps this true, while changing one hashed field
	/// on one row makes it false.
	/// </summary>
	public static bool verifySecure()
	{

		uint secureCode = 0;
		secureCode = 0xedb88320 ^ (uint)(typeof(l_ItemBook).Name.GetHashCode()); ;
		return secureHashedValue == calcSecureHashed(secureCode);
	}
	public static void AddToForSecure(l_ItemBook a_item)
	{
		secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
		List.Add(a_item);
	}
	/// <summary>
	/// An index at or past Count is ignored, but a negative one reaches List.RemoveAt, which
	/// throws. After removal the checksum is rebuilt over the remaining rows.
	/// </summary>
	public static void RemoveAt(int idx)
	{
		if (List.Count <= idx)
			return;
		List.RemoveAt(idx);
		secureHashedValue = 0xedb88320 ^ (uint)(typeof(l_ItemBook).Name.GetHashCode());
		secureHashedValue = calcSecureHashed(secureHashedValue);
	}
#region CSV_DATA_CODE

public static List<l_ItemBook> List { get; set; }

public static void LoadFromCSV(string csv)
{
    List<l_ItemBook> tempList = new List<l_ItemBook>();

    using (var reader = new System.IO.StringReader(csv))
    {
        string column = reader.ReadLine();
        Dictionary<string, int> posDic = new Dictionary<string, int>();
        int pos = 0;
        // Maps each header name to its column index, so columns may come in any order; a repeated
        // name keeps its last index.
        column.Split(',').ToList().ForEach(s => posDic[s] = pos++);

        secureHashedValue = 0xedb88320 ^ (uint)(typeof(l_ItemBook).Name.GetHashCode());

        while (true)
        {
            string rowstring = reader.ReadLine();
            // A blank line ends the data, so rows after it are never read.
            if (String.IsNullOrEmpty(rowstring))
                break;
            var row = new l_ItemBook();
            SetFieldValues(row, posDic, rowstring.Split(','));
            tempList.Add(row);
        }
    }

    // List is replaced only after every row parses, so an exception leaves the previous List in
    // place.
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

private static void SetFieldValues(l_ItemBook row, Dictionary<string, int> posDic, string[] values)
{
    row.Id = Convert.ToInt32(values[posDic["Id"]]);
    row.Tab = Convert.ToInt32(values[posDic["Tab"]]);
    secureHashedValue = secureHashedValue ^ (uint)row.Tab; ;
    row.ItemId = Convert.ToInt32(values[posDic["ItemId"]]);
    secureHashedValue = secureHashedValue ^ (uint)row.ItemId; ;
    row.Arena = Convert.ToInt32(values[posDic["Arena"]]);
    secureHashedValue = secureHashedValue ^ (uint)row.Arena; ;
    row.Position = Convert.ToInt32(values[posDic["Position"]]);
    secureHashedValue = secureHashedValue ^ (uint)row.Position; ;
}

/// <summary>
/// Example: Tab 1, ItemId 2, Arena 3, Position 4 gives 1^2=3, 3^3=0, 0^4=4, so the row XORs 4 into
/// the checksum. SetFieldValues folds in the same fields while loading, so the two must change
/// together.
/// </summary>
private static uint calcSecureHashedRow(l_ItemBook row, uint a_hashValue)
	{
		a_hashValue = a_hashValue ^ (uint)row.Tab; ;
		a_hashValue = a_hashValue ^ (uint)row.ItemId; ;
		a_hashValue = a_hashValue ^ (uint)row.Arena; ;
		a_hashValue = a_hashValue ^ (uint)row.Position; ;
		return a_hashValue;
	}
#endregion
}
