/*
 * Parses CSV text into a static List of rows with an integer Id and a Text string, and keeps a
 * check value over that list. The first CSV line is a header whose names pick each field's column.
 * LoadFromCSV resets the check value to a seed built from the class name. AddToForSecure updates
 * the value incrementally, and RemoveAt recomputes it from the seed. verifySecure repeats that
 * recomputation and compares the result with the stored value, reading the same static List.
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
[Table("l_Modifier_Vi")]
public class l_Modifier_Vi
{
	[PacketSerializeField]
	[SerializeField]
	private int id;

	/// <summary>
	/// DatabaseGeneratedOption.None means Id values come from the data itself and are not assigned
	/// by a database.
	/// </summary>
	[Column(Order=0), Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
	public int Id { get { return this.id; } set { this.id = value; } }

	[PacketSerializeField]
	[SerializeField]
	private string text;

	public string Text { get { return this.text; } set { this.text = value; } }



	private static UInt32 secureHashedValue;

	public static Boolean verifySecure()
	{
		uint hashValue = 0xEDB88320 ^ (uint)typeof(l_Modifier_Vi).Name.GetHashCode();
		// Needs List to be non-null, since calcSecureHashed walks it.
		return (secureHashedValue == calcSecureHashed(hashValue));
	}

	public static void AddToForSecure(l_Modifier_Vi a_item)
	{
		secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
		List.Add(a_item);
	}

	public static void RemoveAt(int idx)
	{
		if(List.Count <= idx) return;
		
		List.RemoveAt(idx);
		
		secureHashedValue = 0xEDB88320 ^ (uint)typeof(l_Modifier_Vi).Name.GetHashCode();
		secureHashedValue = calcSecureHashed(secureHashedValue);
	}

    public static List<l_Modifier_Vi> List { get; set; }

    public static void LoadFromCSV(string csv)
    {
        List<l_Modifier_Vi> newList = new List<l_Modifier_Vi>();

        using (StringReader sr = new StringReader(csv))
        {
            
            // An empty csv string makes ReadLine return null here, and the Split below then throws
            // NullReferenceException.
            string header = sr.ReadLine();
            Dictionary<string, int> posDic = new Dictionary<string, int>();
            int i = 0;
            header.Split(new[] { ',' }).ToList().ForEach(s => posDic[s] = i++);

			// The value is reset to the seed while rows are loaded, and it is not folded over the
			// new rows.
			secureHashedValue = 0xEDB88320 ^ (uint)typeof(l_Modifier_Vi).Name.GetHashCode();
			
            while (true)
            {
                string line = sr.ReadLine();

                if (String.IsNullOrEmpty(line))
                {
                    break;
                }


                l_Modifier_Vi row = new l_Modifier_Vi();
                SetFieldValues(row, posDic, line.Split(new[] { ',' }));


                newList.Add(row);
            }
            
        }

        List = newList;
    }


	private static uint calcSecureHashed(uint a_hashValue)
	{
		// Threads the running value through each row in list order, so the result depends on both
		// the rows and their order.
		List.ForEach((row) =>
		{
			a_hashValue = calcSecureHashedRow(row, a_hashValue);
		});
		
		return a_hashValue;
	}

    private static void SetFieldValues(l_Modifier_Vi row, Dictionary<string, int> posDic, string[] values)
    {
		row.Id = Convert.ToInt32(values[posDic["Id"]]);
		row.Text = values[posDic["Text"]].Replace("{comma}", ",");
    }



	private static uint calcSecureHashedRow(l_Modifier_Vi row, uint a_hashValue)
	{
		
		return a_hashValue;
	}
}
