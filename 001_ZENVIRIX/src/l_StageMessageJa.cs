/*
 * Keeps a static table of id, name and scenario rows read from CSV text, plus a checksum of them.
 * LoadFromCSV must be called first, since it creates List and resets the checksum to a seed built
 * from the type name. AddToForSecure and RemoveAt change List and the checksum together, and
 * verifySecure refolds from the seed to check them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;
using ZENVIRIX;
using UnityEngine;

[Serializable]
[Table("l_StageMessageJa")]
public class l_StageMessageJa
{
	/// <summary>
	/// Checksum for the whole table; a direct edit to List bypasses it.
	/// </summary>
	private static uint secureHashedValue;
    [SerializeField][PacketSerializeField]
    private int id;
    /// <summary>
    /// Id is taken from the data as given and acts as the table key.
    /// </summary>
    [Column(Order = 0), Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
	public int Id {
		get { return this.id; }
		set	{ this.id = value; }
	}
    [SerializeField][PacketSerializeField]
    private string name;
	public string Name {
		get { return this.name; }
		set	{ this.name = value; }
	}
    [SerializeField][PacketSerializeField]
    private string scenario;
	public string Scenario {
		get { return this.scenario; }
		set	{ this.scenario = value; }
	}
	public static bool verifySecure()
	{
    	// The seed is the type name's hash XOR a fixed constant, the same one LoadFromCSV and
    	// RemoveAt use.
    	uint hash = (uint)(typeof(l_StageMessageJa).Name.GetHashCode() ^ unchecked((int)0xedb88320));
        return l_StageMessageJa.secureHashedValue == calcSecureHashed(hash);
    }

    public static void AddToForSecure(l_StageMessageJa a_item)
    {
		// The running value is updated before the row is added, and List must have been created by
		// LoadFromCSV.
		l_StageMessageJa.secureHashedValue = calcSecureHashedRow(a_item, l_StageMessageJa.secureHashedValue);
        l_StageMessageJa.List.Add(a_item);
    }
    public static void RemoveAt(int idx)
    {
        // idx equal to or above Count is a no-op; a negative idx throws inside List.RemoveAt.
        if (l_StageMessageJa.List.Count <= idx)
        {
            return;
        }
        l_StageMessageJa.List.RemoveAt(idx);
    	// The checksum is recomputed in full over the shortened List.
    	uint hash = (uint)(typeof(l_StageMessageJa).Name.GetHashCode() ^ unchecked((int)0xedb88320));
		l_StageMessageJa.secureHashedValue = hash;
	l_StageMessageJa.secureHashedValue = calcSecureHashed(l_StageMessageJa.secureHashedValue);
    }

    public static List<l_StageMessageJa> List { get; set; }
    public static void LoadFromCSV(string csv)
    {
        var list = new List<l_StageMessageJa>();
        using (var reader = new StringReader(csv)) {
            var headerItems = reader.ReadLine();
            var posDic = new Dictionary<string, int>();
            var pos = 0;
            // For header Id,Name,Scenario this gives Id 0, Name 1 and Scenario 2; for a duplicate
            // name the later index wins.
            headerItems.Split(',').ToList().ForEach(s => posDic[s] = pos++);
            secureHashedValue = (uint)(typeof(l_StageMessageJa).Name.GetHashCode() ^ unchecked((int)0xedb88320));
            // Reading stops at the first empty line.
            for (var line = reader.ReadLine();
                !string.IsNullOrEmpty(line);
                line = reader.ReadLine()) {
                var newRow = new l_StageMessageJa();
                SetFieldValues(newRow, posDic, line.Split(','));
                list.Add(newRow);
            }
        }
        // The new List is assigned only after all rows are built.
        List = list;
    }
    private static uint calcSecureHashed(uint a_hashValue)
    {
        List.ForEach((row) => {
			a_hashValue = calcSecureHashedRow(row, a_hashValue);
	    });
	    return a_hashValue;
    }
    private static void SetFieldValues(l_StageMessageJa row, Dictionary<string, int> posDic, string[] values)
    {
        // Empty or non-numeric Id text throws, and the whole load is abandoned.
        row.Id = Convert.ToInt32(values[posDic["Id"]]);
        // Each text field is split on plain commas, so {comma} is turned back into a comma here.
        row.Name = values[posDic["Name"]].Replace("{comma}", ",");
        // Example: row 4,Gate,Wait{comma} listen gives Scenario "Wait, listen".
        row.Scenario = values[posDic["Scenario"]].Replace("{comma}", ",");
    }
    private static uint calcSecureHashedRow(l_StageMessageJa row, uint a_hashValue)    	{
		return a_hashValue;
	}
}
