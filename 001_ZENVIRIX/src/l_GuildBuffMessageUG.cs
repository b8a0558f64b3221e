/*
 * Parses comma-separated text whose first line names the columns into rows of an integer key and
 * three strings. The rows are kept in the static List. A static checksum starts from a seed on
 * load and is updated by AddToForSecure and RemoveAt. verifySecure checks it against the rows.
 * Because calcSecureHashedRow returns its input as is, the checksum stays at the seed.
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
[Table("l_GuildBuffMessageUG")]
public class l_GuildBuffMessageUG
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
	/// Recomputes from the seed (-306674912 XOR the class-name hash) over all rows. This throws if
	/// List is null.
	/// </summary>
	public static bool verifySecure()
	{
		uint hashValue = (uint)(-306674912 ^ typeof(l_GuildBuffMessageUG).Name.GetHashCode());
		return (secureHashedValue == calcSecureHashed(hashValue));
	}

	/// <summary>
	/// Folds the item into the checksum before appending. This needs List to be non-null, so
	/// LoadFromCSV must run first.
	/// </summary>
	public static void AddToForSecure(l_GuildBuffMessageUG a_item)
	{
		secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
	    List.Add(a_item);
	}

	/// <summary>
	/// An index of Count or more is a no-op, while a negative one throws from List.RemoveAt.
	/// Afterwards the checksum is rebuilt over all remaining rows.
	/// </summary>
	public static void RemoveAt(int idx)
	{
	    if (List.Count <= idx) return;
	    List.RemoveAt(idx);

	    secureHashedValue = (uint)(-306674912 ^ typeof(l_GuildBuffMessageUG).Name.GetHashCode());
	    secureHashedValue = calcSecureHashed(secureHashedValue);
    }

	public static List<l_GuildBuffMessageUG> List { get; set; }
    public static void LoadFromCSV(string csv)
    {
        var ret = new List<l_GuildBuffMessageUG>();
        
        using (var sr = new System.IO.StringReader(csv))
        {
            //first line column
            string header = sr.ReadLine();
            Dictionary<string, int> posDic = new Dictionary<string, int>();
            int cnt = 0;
            // Each header name is given its column position. Column order is free, unknown columns
            // are ignored, and for a duplicate name the later position wins.
            header.Split(',').ToList().ForEach(s =>
            {
                posDic[s] = cnt++;
            });

            secureHashedValue = (uint)(-306674912 ^ typeof(l_GuildBuffMessageUG).Name.GetHashCode());
            while (true)
            {
                string line = sr.ReadLine();
                // Parsing stops at end of text or at the first empty line.
                if (String.IsNullOrEmpty(line)) break;
                var row = new l_GuildBuffMessageUG();
                SetFieldValues(row, posDic, line.Split(','));
                ret.Add(row);
            }
        }

	    // The new list is assigned only once all rows have parsed, so a failed parse keeps the
	    // earlier rows.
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

	private static void SetFieldValues(l_GuildBuffMessageUG row, Dictionary<string,int> posDic, string[] values)
    {
		// A missing header column throws KeyNotFoundException, and a short line throws
		// IndexOutOfRangeException. Convert.ToInt32 throws on text that isn't a number or is out
		// of int range.
		row.Id = Convert.ToInt32(values[posDic["Id"]]);
		row.TitleText = values[posDic["TitleText"]].Replace("{comma}", ",");
		row.BasicDesc = values[posDic["BasicDesc"]].Replace("{comma}", ",");
		row.EnhenceDesc = values[posDic["EnhenceDesc"]].Replace("{comma}", ",");
    }

    private static uint calcSecureHashedRow(l_GuildBuffMessageUG row, uint a_hashValue)
    {
		return a_hashValue;
    }
}
