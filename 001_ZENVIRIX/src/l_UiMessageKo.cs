/*
 * Defines the Korean message table, with columns Id and Text, loaded from CSV into List. After
 * loading, LoadDictionary copies the rows into DicTable, keyed by Id. The check-value methods
 * follow the shared pattern, but calcSecureHashedRow returns its input unchanged. The stored value
 * therefore remains the seed, and verifySecure's result does not depend on the rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using UnityEngine;
using ZENVIRIX;

[Serializable]
[Table("l_UiMessageKo")]
public class l_UiMessageKo
{
    [PacketSerializeField]
	[SerializeField]
    private int id;
    [PacketSerializeField]
	[SerializeField]
    private string text;

    static uint secureHashedValue;

    public static Dictionary<int, l_UiMessageKo> DicTable { get; set; }

    /// <summary>
    /// Leaves DicTable unchanged when List is empty. Otherwise it builds into a temporary
    /// dictionary and assigns it at the end, and a duplicate Id throws ArgumentException first.
    /// </summary>
    public static void LoadDictionary()
    {
        if (l_UiMessageKo.List.Count == 0)
            return;

        var temp = new Dictionary<int, l_UiMessageKo>(new UiMessageKeyEqualityComparer());
        for (int i = 0; i < l_UiMessageKo.List.Count; ++i)
        {
            temp.Add(l_UiMessageKo.List[i].Id, l_UiMessageKo.List[i]);
        }
        l_UiMessageKo.DicTable = temp;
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
	public static List<l_UiMessageKo> List{get;set;}

	public static void LoadFromCSV(string csv)
	{
		var retList = new List<l_UiMessageKo>();
		using(var sr = new System.IO.StringReader(csv))
		{
			string headerStr = sr.ReadLine();
			var posDic = new Dictionary<string, int>();
			int pos = 0;
			headerStr.Split(',').ToList().ForEach(s => 
				{
					posDic[s] = pos++;
				});

			// The seed is set here, and this table's SetFieldValues never changes it.
			secureHashedValue = 0xef12da20u ^ (uint)typeof(l_UiMessageKo).Name.GetHashCode();
			while(true)
			{
				string line = sr.ReadLine();
				if(string.IsNullOrEmpty(line)) break;
				var row = new l_UiMessageKo();
				string[] values = line.Split(',');
				SetFieldValues(row, posDic, values);
				retList.Add(row);
            }
		}
		List = retList;
	}

	static void SetFieldValues(l_UiMessageKo row, Dictionary<string, int> posDic, string[] values)
	{
        row.Id = Convert.ToInt32(values[posDic["Id"]]);
        // Turns each {comma} placeholder back into a comma after the line has been split.
        row.Text = values[posDic["Text"]].Replace("{comma}", ",");
    }

	static uint calcSecureHashed(uint a_hashValue)
	{
		List.ForEach(row => {
			a_hashValue = calcSecureHashedRow(row, a_hashValue);
		});
		return a_hashValue;
	}

	static uint calcSecureHashedRow(l_UiMessageKo row, uint a_hashValue)
	{
		return a_hashValue;
	}

	public static bool verifySecure()
	{
		uint calcVal = 0xef12da20u ^ (uint)typeof(l_UiMessageKo).Name.GetHashCode();
		return secureHashedValue == calcSecureHashed(calcVal);
	}

	public static void AddToForSecure(l_UiMessageKo a_item)
	{
		secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
		List.Add(a_item);
	}

	/// <summary>
	/// Indices at or past Count are ignored. After removal, the stored value is recomputed from the
	/// seed.
	/// </summary>
	public static void RemoveAt(int idx)
	{
		if(List.Count <= idx)
			return;
		
		List.RemoveAt(idx);
		secureHashedValue = 0xef12da20u ^ (uint)typeof(l_UiMessageKo).Name.GetHashCode();
		secureHashedValue = calcSecureHashed(secureHashedValue);
	}
/* csv 지원 */

}
