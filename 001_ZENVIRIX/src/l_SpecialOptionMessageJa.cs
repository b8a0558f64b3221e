/*
 * Fills the static List with Id, Name and Desc rows parsed from CSV text. The same checksum
 * machinery as the other tables is present, but each row adds nothing, so the stored value stays
 * equal to the seed built from the class name. Call LoadFromCSV before any method that reads List.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using ZENVIRIX;

[Serializable]
[Table("l_SpecialOptionMessageJa")]
public class l_SpecialOptionMessageJa 
{
	[PacketSerializeField]
	[SerializeField]
	int id = 0;
	[PacketSerializeField]
	[SerializeField]
	string name;
	[PacketSerializeField]
	[SerializeField]
	string desc;

	[Column(Order=0)]
	[DatabaseGenerated(DatabaseGeneratedOption.None)]
	[Key]
	public int Id
	{
		get { return id; }
		set { id = value; }
	}

	public string Name
	{
		get { return name; }
		set { name = value; }
	}

	public string Desc
	{
		get { return desc; }
		set { desc = value; }
	}


	/// <summary>
	/// Equals the seed whenever load or RemoveAt has set it, since rows add nothing.
	/// </summary>
	private static uint secureHashedValue;
	/// <summary>
	/// The result depends only on the seed, not on Name or Desc.
	/// </summary>
	public static bool verifySecure()
	{
		uint hashValue = (uint)(-306674912 ^ typeof(l_SpecialOptionMessageJa).Name.GetHashCode());
		return secureHashedValue == calcSecureHashed(hashValue);
	}

	public static void AddToForSecure(l_SpecialOptionMessageJa a_item) {
		secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
		List.Add(a_item);
	}

	/// <summary>
	/// An out-of-range index at or beyond Count returns early; otherwise the recompute gives the
	/// seed again.
	/// </summary>
	public static void RemoveAt(int idx) {
		if (List.Count <= idx) return;
		List.RemoveAt(idx);
		secureHashedValue = (uint)(-306674912 ^ typeof(l_SpecialOptionMessageJa).Name.GetHashCode());
		secureHashedValue = calcSecureHashed(secureHashedValue);
	}

	public static List<l_SpecialOptionMessageJa> List { get; set; }

    /// <summary>
    /// Header names give each column's index, and a duplicate name keeps the later index.
    /// </summary>
    public static void LoadFromCSV(string csv)
	{
		List<l_SpecialOptionMessageJa> list = new List<l_SpecialOptionMessageJa>();
        using (var stringReader = new StringReader(csv))
        { 
	        var line = stringReader.ReadLine();
			Dictionary<string, int> posDic = new Dictionary<string, int>();
			{
				int i = 0;
				line.Split(',').ToList().ForEach(s => posDic[s] = i++);
			}
			secureHashedValue = (uint)(-306674912 ^ typeof(l_SpecialOptionMessageJa).Name.GetHashCode());
			while (true) {
				line = stringReader.ReadLine();
				// An empty line or the end of the text stops reading.
				if (string.IsNullOrEmpty(line)) break;
				l_SpecialOptionMessageJa row = new l_SpecialOptionMessageJa();
				SetFieldValues(row, posDic, line.Split(','));
				list.Add(row);
			}
        }
        List = list;
    }

	private static uint calcSecureHashed(uint a_hashValue) {
		List.ForEach(x => { a_hashValue = calcSecureHashedRow(x, a_hashValue); });
		return a_hashValue;
	}

	/// <summary>
	/// Each {comma} token is converted to a comma, so "a{comma}b" becomes "a,b". Id uses
	/// Convert.ToInt32, which throws FormatException on non-numeric text.
	/// </summary>
	private static void SetFieldValues(l_SpecialOptionMessageJa row, Dictionary<string, int> posDic, string[] values)
	{
		row.Id = Convert.ToInt32(values[posDic["Id"]]);
		row.Name = values[posDic["Name"]].Replace("{comma}", ",");
		row.Desc = values[posDic["Desc"]].Replace("{comma}", ",");
	}

	/// <summary>
	/// Returns its input as is; no field is checksummed.
	/// </summary>
	private static uint calcSecureHashedRow(l_SpecialOptionMessageJa row, uint a_hashValue) {
		return a_hashValue;
	}

}
