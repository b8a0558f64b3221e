/*
 * Defines the Japanese message table, with columns Id and Text, loaded from CSV into List.
 * DicTable is an Id-keyed lookup built by LoadDictionary after loading, using the int comparer
 * declared at the end of this file. The check-value members mirror the other tables, and since
 * calcSecureHashedRow passes its input through, the stored value always stays at the seed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using UnityEngine;
using ZENVIRIX;

[Serializable]
[Table("l_UiMessageJa")]
public class l_UiMessageJa
{
    [PacketSerializeField]
	[SerializeField]
    private int id;
    [PacketSerializeField]
	[SerializeField]
    private string text;

    static uint secureHashedValue;

    public static Dictionary<int, l_UiMessageJa> DicTable { get; set; }

    /// <summary>
    /// Skips the build when List is empty, leaving the earlier DicTable. Otherwise it fills a new
    /// dictionary and swaps it in, and a duplicate Id throws before the swap.
    /// </summary>
    public static void LoadDictionary()
    {
        if (l_UiMessageJa.List.Count == 0)
            return;

        var temp = new Dictionary<int, l_UiMessageJa>(new UiMessageKeyEqualityComparer());
        for (int i = 0; i < l_UiMessageJa.List.Count; ++i)
        {
            temp.Add(l_UiMessageJa.List[i].Id, l_UiMessageJa.List[i]);
        }
        l_UiMessageJa.DicTable = temp;
    }

        [DatabaseGeneratedAttribute(DatabaseGeneratedOption.None), Key, Column(Order=0)]
        public int Id
        {
            get
            {
                return id;
            }
            set
            {
                this.id = value;
            }
        }

        public string Text
        {
            get
            {
                return text;
            }
            set
            {
                text = value;
            }
        }

/* csv 지원 */
	public static List<l_UiMessageJa> List{get;set;}

	public static void LoadFromCSV(string csv)
	{
		var retList = new List<l_UiMessageJa>();
		using(var sr = new System.IO.StringReader(csv))
		{
			string headerStr = sr.ReadLine();
			var posDic = new Dictionary<string, int>();
			int pos = 0;
			headerStr.Split(',').ToList().ForEach(s => 
				{
					posDic[s] = pos++;
				});

			// Only the seed is stored; SetFieldValues adds nothing to it.
			secureHashedValue = 0xef12da20u ^ (uint)typeof(l_UiMessageJa).Name.GetHashCode();
			while(true)
			{
				string line = sr.ReadLine();
				if(string.IsNullOrEmpty(line)) break;
				var row = new l_UiMessageJa();
				string[] values = line.Split(',');
				SetFieldValues(row, posDic, values);
				retList.Add(row);
            }
		}
		List = retList;
	}

	static void SetFieldValues(l_UiMessageJa row, Dictionary<string, int> posDic, string[] values)
	{
        row.Id = Convert.ToInt32(values[posDic["Id"]]);
        // Restores commas encoded as {comma}; a raw comma in the text would shift the fields.
        row.Text = values[posDic["Text"]].Replace("{comma}", ",");
    }

	static uint calcSecureHashed(uint a_hashValue)
	{
		List.ForEach(row => {
			a_hashValue = calcSecureHashedRow(row, a_hashValue);
		});
		return a_hashValue;
	}

	static uint calcSecureHashedRow(l_UiMessageJa row, uint a_hashValue)
	{
		return a_hashValue;
	}

	public static bool verifySecure()
	{
		uint calcVal = 0xef12da20u ^ (uint)typeof(l_UiMessageJa).Name.GetHashCode();
		return secureHashedValue == calcSecureHashed(calcVal);
	}

	public static void AddToForSecure(l_UiMessageJa a_item)
	{
		secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
		List.Add(a_item);
	}

	/// <summary>
	/// Ignores indices at or past Count, then rebuilds the value from the seed over what remains.
	/// </summary>
	public static void RemoveAt(int idx)
	{
		if(List.Count <= idx)
			return;
		
		List.RemoveAt(idx);
		secureHashedValue = 0xef12da20u ^ (uint)typeof(l_UiMessageJa).Name.GetHashCode();
		secureHashedValue = calcSecureHashed(secureHashedValue);
	}
/* csv 지원 */

}

/// <summary>
/// Compares int keys by value but hashes their decimal text, so 42 hashes as "42".GetHashCode().
/// Equal ints give equal strings, so equal keys always get equal hashes, as a dictionary requires.
/// </summary>
public class UiMessageKeyEqualityComparer : IEqualityComparer<int>
{
    public bool Equals(int x, int y)
    {
        return x == y;
    }

    public int GetHashCode(int obj)
    {
        return obj.ToString().GetHashCode();
    }
}
