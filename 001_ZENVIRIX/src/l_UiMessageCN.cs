/*
 * Defines the CN message table with two columns, Id and Text, loaded from CSV into List.
 * LoadDictionary then copies the rows into DicTable for lookup by Id. The check-value methods
 * follow the pattern of the other tables, but calcSecureHashedRow returns its input unchanged. The
 * stored value therefore stays at the seed, and verifySecure's result does not depend on row
 * contents.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using UnityEngine;
using ZENVIRIX;

[Serializable]
[Table("l_UiMessageCN")]
public class l_UiMessageCN
{
    [PacketSerializeField]
	[SerializeField]
    private int id;
    [PacketSerializeField]
	[SerializeField]
    private string text;

    static uint secureHashedValue;

    public static Dictionary<int, l_UiMessageCN> DicTable { get; set; }

    /// <summary>
    /// Returns without touching DicTable when List is empty, so DicTable stays at its previous
    /// value, possibly null. List must be loaded first. A duplicate Id makes Add throw
    /// ArgumentException before the swap.
    /// </summary>
    public static void LoadDictionary()
    {
        if (l_UiMessageCN.List.Count == 0)
            return;

        var temp = new Dictionary<int, l_UiMessageCN>(new UiMessageKeyEqualityComparer());
        for (int i = 0; i < l_UiMessageCN.List.Count; ++i)
        {
            temp.Add(l_UiMessageCN.List[i].Id, l_UiMessageCN.List[i]);
        }
        l_UiMessageCN.DicTable = temp;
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
	public static List<l_UiMessageCN> List{get;set;}

	public static void LoadFromCSV(string csv)
	{
		var retList = new List<l_UiMessageCN>();
		using(var sr = new System.IO.StringReader(csv))
		{
			string headerStr = sr.ReadLine();
			var posDic = new Dictionary<string, int>();
			int pos = 0;
			headerStr.Split(',').ToList().ForEach(s => 
				{
					posDic[s] = pos++;
				});

			// Seed only; this table's SetFieldValues adds nothing to the value.
			secureHashedValue = 0xef12da20u ^ (uint)typeof(l_UiMessageCN).Name.GetHashCode();
			while(true)
			{
				string line = sr.ReadLine();
				if(string.IsNullOrEmpty(line)) break;
				var row = new l_UiMessageCN();
				string[] values = line.Split(',');
				SetFieldValues(row, posDic, values);
				retList.Add(row);
            }
		}
		List = retList;
	}

	static void SetFieldValues(l_UiMessageCN row, Dictionary<string, int> posDic, string[] values)
	{
        row.Id = Convert.ToInt32(values[posDic["Id"]]);
        // Commas inside Text arrive as {comma} and are restored here; a raw comma would have split
        // the field.
        row.Text = values[posDic["Text"]].Replace("{comma}", ",");
    }

	static uint calcSecureHashed(uint a_hashValue)
	{
		List.ForEach(row => {
			a_hashValue = calcSecureHashedRow(row, a_hashValue);
		});
		return a_hashValue;
	}

	static uint calcSecureHashedRow(l_UiMessageCN row, uint a_hashValue)
	{
		return a_hashValue;
	}

	public static bool verifySecure()
	{
		uint calcVal = 0xef12da20u ^ (uint)typeof(l_UiMessageCN).Name.GetHashCode();
		return secureHashedValue == calcSecureHashed(calcVal);
	}

	public static void AddToForSecure(l_UiMessageCN a_item)
	{
		secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
		List.Add(a_item);
	}

	/// <summary>
	/// Indices at or past Count are ignored, and the stored value is rebuilt from the seed.
	/// </summary>
	public static void RemoveAt(int idx)
	{
		if(List.Count <= idx)
			return;
		
		List.RemoveAt(idx);
		secureHashedValue = 0xef12da20u ^ (uint)typeof(l_UiMessageCN).Name.GetHashCode();
		secureHashedValue = calcSecureHashed(secureHashedValue);
	}
/* csv 지원 */

}
