/*
 * Keeps a shared static table of id/text rows read from CSV text, along with a running check value
 * over those rows. LoadFromCSV builds a new List and resets the check value to a seed taken from
 * the class name. AddToForSecure and RemoveAt change List and update the value. verifySecure
 * recomputes the value from the seed over List and compares it with the stored one. Every static
 * method uses List, so LoadFromCSV (or an assignment to List) has to run first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

using Newtonsoft.Json;
using UnityEngine;
using ZENVIRIX;
using System;

[Serializable]
[Table("l_Modifier_Th")]
public class l_Modifier_Th
{
	[PacketSerializeField]
	[SerializeField]
	private int id;

	[Column(Order=0), Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
	public int Id { get { return this.id; } set { this.id = value; } }

	[SerializeField]
	[PacketSerializeField]
	private string text;

	public string Text { get { return this.text; } set { this.text = value; } }



	private static UInt32 secureHashedValue;

	public static Boolean verifySecure()
	{
		uint hashValue = 0xEDB88320 ^ (uint)typeof(l_Modifier_Th).Name.GetHashCode();
		return (secureHashedValue == calcSecureHashed(hashValue));
	}

	public static void AddToForSecure(l_Modifier_Th a_item)
	{
		secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
		List.Add(a_item);
	}

	public static void RemoveAt(int idx)
	{
		if(List.Count <= idx) return;
		
		List.RemoveAt(idx);
		
		secureHashedValue = 0xEDB88320 ^ (uint)typeof(l_Modifier_Th).Name.GetHashCode();
		secureHashedValue = calcSecureHashed(secureHashedValue);
	}

    public static List<l_Modifier_Th> List { get; set; }

    public static void LoadFromCSV(string csv)
    {
        List<l_Modifier_Th> newList = new List<l_Modifier_Th>();

        using (StringReader sr = new StringReader(csv))
        {
            
            string header = sr.ReadLine();
            Dictionary<string, int> posDic = new Dictionary<string, int>();
            int i = 0;
            // Maps each header name to its column index, so "Id,Text" gives Id→0 and Text→1. A
            // repeated name keeps its last index.
            header.Split(new[] { ',' }).ToList().ForEach(s => posDic[s] = i++);

			secureHashedValue = 0xEDB88320 ^ (uint)typeof(l_Modifier_Th).Name.GetHashCode();
			
            while (true)
            {
                string line = sr.ReadLine();

                // Reading ends at the end of the text or at the first blank line, so no row after
                // a blank line is loaded.
                if (String.IsNullOrEmpty(line))
                {
                    break;
                }


                l_Modifier_Th row = new l_Modifier_Th();
                SetFieldValues(row, posDic, line.Split(new[] { ',' }));


                newList.Add(row);
            }
            
        }

        // List is swapped in only after every line has parsed, so a row that throws leaves the
        // previous List as it was.
        List = newList;
    }


	private static uint calcSecureHashed(uint a_hashValue)
	{
		List.ForEach((row) =>
		{
			a_hashValue = calcSecureHashedRow(row, a_hashValue);
		});
		
		return a_hashValue;
	}

    private static void SetFieldValues(l_Modifier_Th row, Dictionary<string, int> posDic, string[] values)
    {
		row.Id = Convert.ToInt32(values[posDic["Id"]]);
		// Lines are split on plain commas, so "{comma}" stands for a literal comma: "7,a{comma}b"
		// gives Id 7 and Text "a,b".
		row.Text = values[posDic["Text"]].Replace("{comma}", ",");
    }



	private static uint calcSecureHashedRow(l_Modifier_Th row, uint a_hashValue)
	{
		
		return a_hashValue;
	}
}
