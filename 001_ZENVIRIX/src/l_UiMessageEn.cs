/*
 * Defines the English message table, with columns Id and Text, loaded from CSV into List.
 * LoadDictionary indexes the rows by Id into DicTable and must be called after loading. As with
 * the other message tables, calcSecureHashedRow returns its input unchanged. The stored value
 * therefore always equals the seed, and verifySecure compares the seed against itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using UnityEngine;
using ZENVIRIX;

[Serializable]
[Table("l_UiMessageEn")]
public class l_UiMessageEn
{
    [PacketSerializeField]
	[SerializeField]
    private int id;
    [PacketSerializeField]
	[SerializeField]
    private string text;

    static uint secureHashedValue;

    public static Dictionary<int, l_UiMessageEn> DicTable { get; set; }

    /// <summary>
    /// Builds the lookup in a local dictionary and assigns it only when complete. An empty List
    /// leaves DicTable as it was, and a repeated Id throws from Add, leaving the old table in
    /// place.
    /// </summary>
    public static void LoadDictionary()
    {
        if (l_UiMessageEn.List.Count == 0)
            return;

        var temp = new Dictionary<int, l_UiMessageEn>(new UiMessageKeyEqualityComparer());
        for (int i = 0; i < l_UiMessageEn.List.Count; ++i)
        {
            temp.Add(l_UiMessageEn.List[i].Id, l_UiMessageEn.List[i]);
        }
        l_UiMessageEn.DicTable = temp;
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
	public static List<l_UiMessageEn> List{get;set;}

	public static void LoadFromCSV(string csv)
	{
		var retList = new List<l_UiMessageEn>();
		using(var sr = new System.IO.StringReader(csv))
		{
			string headerStr = sr.ReadLine();
			var posDic = new Dictionary<string, int>();
			int pos = 0;
			headerStr.Split(',').ToList().ForEach(s => 
				{
					posDic[s] = pos++;
				});

			// The value is set to the seed and nothing folds rows into it later.
			secureHashedValue = 0xef12da20u ^ (uint)typeof(l_UiMessageEn).Name.GetHashCode();
			while(true)
			{
				string line = sr.ReadLine();
				if(string.IsNullOrEmpty(line)) break;
				var row = new l_UiMessageEn();
				string[] values = line.Split(',');
				SetFieldValues(row, posDic, values);
				retList.Add(row);
            }
		}
		List = retList;
	}

	static void SetFieldValues(l_UiMessageEn row, Dictionary<string, int> posDic, string[] values)
	{
        row.Id = Convert.ToInt32(values[posDic["Id"]]);
        // The placeholder {comma} is turned back into a literal comma, since lines are split on
        // commas.
        row.Text = values[posDic["Text"]].Replace("{comma}", ",");
    }

	static uint calcSecureHashed(uint a_hashValue)
	{
		List.ForEach(row => {
			a_hashValue = calcSecureHashedRow(row, a_hashValue);
		});
		return a_hashValue;
	}

	static uint calcSecureHashedRow(l_UiMessageEn row, uint a_hashValue)
	{
		return a_hashValue;
	}

	public static bool verifySecure()
	{
		uint calcVal = 0xef12da20u ^ (uint)typeof(l_UiMessageEn).Name.GetHashCode();
		return secureHashedValue == calcSecureHashed(calcVal);
	}

	public static void AddToForSecure(l_UiMessageEn a_item)
	{
		secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
		List.Add(a_item);
	}

	/// <summary>
	/// Out-of-range indices at or past Count return quietly. Otherwise the row is removed and the
	/// value is rebuilt from the seed.
	/// </summary>
	public static void RemoveAt(int idx)
	{
		if(List.Count <= idx)
			return;
		
		List.RemoveAt(idx);
		secureHashedValue = 0xef12da20u ^ (uint)typeof(l_UiMessageEn).Name.GetHashCode();
		secureHashedValue = calcSecureHashed(secureHashedValue);
	}
/* csv 지원 */

}
