/*
 * Holds one static, shared list of rows, each with an integer Id and a Text string, filled by
 * parsing CSV text whose first line names the columns. A check value sits next to the list. It
 * starts from a seed derived from the class name. Rows are folded into it one by one in list
 * order. Adding a row folds it in directly, while removing a row rebuilds the value from the seed.
 * verifySecure rebuilds it the same way and reports whether the two values match.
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
[Table("l_Modifier_UG")]
public class l_Modifier_UG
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
		uint hashValue = 0xEDB88320 ^ (uint)typeof(l_Modifier_UG).Name.GetHashCode();
		return (secureHashedValue == calcSecureHashed(hashValue));
	}

	public static void AddToForSecure(l_Modifier_UG a_item)
	{
		// Folds the new row into the current value before appending it. List must already exist,
		// or Add throws.
		secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
		List.Add(a_item);
	}

	public static void RemoveAt(int idx)
	{
		// An index at or past Count is ignored. A negative index passes this check, and
		// List.RemoveAt then throws ArgumentOutOfRangeException.
		if(List.Count <= idx) return;
		
		List.RemoveAt(idx);
		
		secureHashedValue = 0xEDB88320 ^ (uint)typeof(l_Modifier_UG).Name.GetHashCode();
		// Rebuilds from the seed over all remaining rows rather than taking the removed row back
		// out.
		secureHashedValue = calcSecureHashed(secureHashedValue);
	}

    public static List<l_Modifier_UG> List { get; set; }

    public static void LoadFromCSV(string csv)
    {
        List<l_Modifier_UG> newList = new List<l_Modifier_UG>();

        using (StringReader sr = new StringReader(csv))
        {
            
            string header = sr.ReadLine();
            Dictionary<string, int> posDic = new Dictionary<string, int>();
            int i = 0;
            header.Split(new[] { ',' }).ToList().ForEach(s => posDic[s] = i++);

			secureHashedValue = 0xEDB88320 ^ (uint)typeof(l_Modifier_UG).Name.GetHashCode();
			
            while (true)
            {
                string line = sr.ReadLine();

                if (String.IsNullOrEmpty(line))
                {
                    break;
                }


                l_Modifier_UG row = new l_Modifier_UG();
                SetFieldValues(row, posDic, line.Split(new[] { ',' }));


                newList.Add(row);
            }
            
        }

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

    private static void SetFieldValues(l_Modifier_UG row, Dictionary<string, int> posDic, string[] values)
    {
		// Columns are found by header name, so their order in the file can vary and extra columns
		// are ignored. A missing Id or Text header throws KeyNotFoundException, and a line with
		// too few fields throws IndexOutOfRangeException.
		row.Id = Convert.ToInt32(values[posDic["Id"]]);
		row.Text = values[posDic["Text"]].Replace("{comma}", ",");
    }



	private static uint calcSecureHashedRow(l_Modifier_UG row, uint a_hashValue)
	{
		
		return a_hashValue;
	}
}
