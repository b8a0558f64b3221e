/*
 * Turns CSV text into a static List of Id/Text rows, finding each field through the header line's
 * column names. A static checksum accompanies the list. LoadFromCSV and RemoveAt reseed it from a
 * constant and the class name's hash, AddToForSecure extends it per row, and verifySecure
 * recomputes it over List for comparison. LoadFromCSV has to be called before the other static
 * methods can use List.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using ZENVIRIX;

[System.Serializable]
[Table("l_TipMessageVi")]
public class l_TipMessageVi
{

	[PacketSerializeField]
	[SerializeField] private int id;
	[Column(Order = 0)]
	[Key]
	[DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
	public int Id { get { return id; } set { id = value;} }

	[PacketSerializeField]
	[SerializeField] private string text;
	public string Text { get { return text; } set { text = value;} }

    //for secure
    private static uint secureHashedValue = 0;
    public static bool verifySecure()
    {
        uint benchmark = 0;
        benchmark = (uint)(0xEDB88320 ^ typeof(l_TipMessageVi).Name.GetHashCode());
        return secureHashedValue == calcSecureHashed(benchmark);
    }
    public static void AddToForSecure( l_TipMessageVi a_item )
    {
        secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
        List.Add(a_item);
    }
    public static void RemoveAt( int idx )
    {
        if (List.Count <= idx)
            return;

        List.RemoveAt(idx);
        secureHashedValue = (uint)(0xEDB88320 ^ typeof(l_TipMessageVi).Name.GetHashCode());
        secureHashedValue = calcSecureHashed(secureHashedValue);
    }


    public static List<l_TipMessageVi> List { get; set; }
	public static void LoadFromCSV(string csv)
	{
		List<l_TipMessageVi> tableList = new List< l_TipMessageVi>();

		using (StringReader reader = new StringReader(csv))
		{
			// The first line is the header; a null csv has already made the StringReader
			// constructor throw ArgumentNullException.
			string line = reader.ReadLine();
			Dictionary<string, int> posDic = new Dictionary<string, int>();
			int i = 0;
			line.Split(',').ToList().ForEach((string s) => { posDic[s] = i++; });

            // for secure
            secureHashedValue = (uint)(0xEDB88320 ^ typeof(l_TipMessageVi).Name.GetHashCode());


			while (true)
			{
				string lineText = reader.ReadLine();
				// Any blank line ends the table, even if more rows follow it.
				if (string.IsNullOrEmpty(lineText))
					break;

                l_TipMessageVi poco = new l_TipMessageVi();
				// Fields are split on each comma with no quote handling, so a quoted comma still
				// splits a field.
				SetFieldValues( poco,posDic, lineText.Split(','));
				tableList.Add(poco);
			}
		}
		// Assigning List only after the loop keeps the previous table intact if any row throws.
		List = tableList;
	}

    static uint calcSecureHashed(uint a_hashValue)
    {
        List.ForEach((row) =>
        {
            a_hashValue = calcSecureHashedRow(row, a_hashValue);
        });
        return a_hashValue;
    }
	static void SetFieldValues( l_TipMessageVi row, Dictionary<string, int> posDic, string[] values)
	{
        row.Id = Convert.ToInt32( values[posDic["Id"]] );
        row.Text = values[posDic["Text"]].Replace( "{comma}", "," );
	}
	static uint calcSecureHashedRow(l_TipMessageVi row, uint a_hashValue)
	{
		return a_hashValue;
	}
}
