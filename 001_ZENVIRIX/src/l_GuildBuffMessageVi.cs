/*
 * Reads comma-separated text with a header line into rows of an integer key plus three strings,
 * held in the static List. A static checksum goes with the list. LoadFromCSV resets it to a
 * per-type seed, AddToForSecure and RemoveAt keep it in step, and verifySecure recomputes it from
 * the rows. The per-row step returns its input unchanged, so the checksum equals the seed.
 */
using UnityEngine;
using System.Linq;
using System;
using ZENVIRIX;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

#region PACKET_DATA
#endregion


[Serializable]
[Table("l_GuildBuffMessageVi")]
public class l_GuildBuffMessageVi
{
	// 기본키 
 	[DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
	[Column(Order=0)]
    [Key]
	public int Id
	{
		get { return this.id; }
		set { this.id = value;  }
	}
	public string TitleText
	{
		get { return this.titleText; }
		set { this.titleText = value;  }
	}
	public string BasicDesc
	{
		get { return this.basicDesc; }
		set { this.basicDesc = value;  }
	}
	public string EnhenceDesc
	{
		get { return this.enhenceDesc; }
		set { this.enhenceDesc = value;  }
	}
	[PacketSerializeField][SerializeField] private int id;
	[PacketSerializeField][SerializeField] private string titleText;
	[PacketSerializeField][SerializeField] private string basicDesc;
	[PacketSerializeField][SerializeField] private string enhenceDesc;


	[NonSerialized] private static uint secureHashedValue;
	/// <summary>
	/// Folds every row into the seed (-306674912 XOR the class-name hash) and compares the result.
	/// List must be set first.
	/// </summary>
	public static bool verifySecure()
	{
		uint hashValue = (uint)(-306674912 ^ typeof(l_GuildBuffMessageVi).Name.GetHashCode());
		return (secureHashedValue == calcSecureHashed(hashValue));
	}

	public static void AddToForSecure(l_GuildBuffMessageVi a_item)
	{
		secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
	    List.Add(a_item);
	}

	/// <summary>
	/// Out-of-range indexes at or above Count return quietly, but negative ones throw. After a
	/// removal, the checksum is recomputed over all remaining rows.
	/// </summary>
	public static void RemoveAt(int idx)
	{
	    if (List.Count <= idx) return;
	    List.RemoveAt(idx);

	    secureHashedValue = (uint)(-306674912 ^ typeof(l_GuildBuffMessageVi).Name.GetHashCode());
	    secureHashedValue = calcSecureHashed(secureHashedValue);
    }

	public static List<l_GuildBuffMessageVi> List { get; set; }
    public static void LoadFromCSV(string csv)
    {
        var ret = new List<l_GuildBuffMessageVi>();
        
        using (var sr = new System.IO.StringReader(csv))
        {
            //first line column
            string header = sr.ReadLine();
            Dictionary<string, int> posDic = new Dictionary<string, int>();
            int cnt = 0;
            // Maps column names to positions, which lets SetFieldValues find each field regardless
            // of column order. A repeated name keeps the later position.
            header.Split(',').ToList().ForEach(s =>
            {
                posDic[s] = cnt++;
            });

            secureHashedValue = (uint)(-306674912 ^ typeof(l_GuildBuffMessageVi).Name.GetHashCode());
            while (true)
            {
                string line = sr.ReadLine();
                // A blank line ends the data just as the end of text does, and anything after it
                // is skipped.
                if (String.IsNullOrEmpty(line)) break;
                var row = new l_GuildBuffMessageVi();
                SetFieldValues(row, posDic, line.Split(','));
                ret.Add(row);
            }
        }

	    // Rows replace List only after the whole text has parsed, so an exception leaves the old
	    // list as it was.
	    List = ret;
	}

	private static uint calcSecureHashed(uint a_hashValue)
	{
		List.ForEach(row =>
		{
			a_hashValue = calcSecureHashedRow(row, a_hashValue);
		});

		return a_hashValue;
	}

	private static void SetFieldValues(l_GuildBuffMessageVi row, Dictionary<string,int> posDic, string[] values)
    {
		row.Id = Convert.ToInt32(values[posDic["Id"]]);
		// Text fields store commas as {comma}, because each line is split on every comma. Here the
		// marker becomes a comma again.
		row.TitleText = values[posDic["TitleText"]].Replace("{comma}", ",");
		row.BasicDesc = values[posDic["BasicDesc"]].Replace("{comma}", ",");
		row.EnhenceDesc = values[posDic["EnhenceDesc"]].Replace("{comma}", ",");
    }

    private static uint calcSecureHashedRow(l_GuildBuffMessageVi row, uint a_hashValue)
    {
		return a_hashValue;
    }
}
