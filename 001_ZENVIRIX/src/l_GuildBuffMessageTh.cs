/*
 * Loads rows of an integer key and three text columns from comma-separated text into the static
 * List and keeps a static checksum, secureHashedValue, next to it. LoadFromCSV resets the checksum
 * to a seed. AddToForSecure and RemoveAt change the list and update the checksum, and verifySecure
 * recomputes the checksum from the rows and compares. Here calcSecureHashedRow leaves its input
 * unchanged, so every checksum equals the seed.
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
[Table("l_GuildBuffMessageTh")]
public class l_GuildBuffMessageTh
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
	/// The seed is -306674912 XOR the hash of the class name, folded over every row. List must be
	/// non-null or ForEach throws.
	/// </summary>
	public static bool verifySecure()
	{
		uint hashValue = (uint)(-306674912 ^ typeof(l_GuildBuffMessageTh).Name.GetHashCode());
		return (secureHashedValue == calcSecureHashed(hashValue));
	}

	public static void AddToForSecure(l_GuildBuffMessageTh a_item)
	{
		secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
	    List.Add(a_item);
	}

	/// <summary>
	/// Indexes at or past Count are ignored, but a negative index reaches List.RemoveAt and throws.
	/// The checksum is then rebuilt from the seed over the remaining rows.
	/// </summary>
	public static void RemoveAt(int idx)
	{
	    if (List.Count <= idx) return;
	    List.RemoveAt(idx);

	    secureHashedValue = (uint)(-306674912 ^ typeof(l_GuildBuffMessageTh).Name.GetHashCode());
	    secureHashedValue = calcSecureHashed(secureHashedValue);
    }

	public static List<l_GuildBuffMessageTh> List { get; set; }
    public static void LoadFromCSV(string csv)
    {
        var ret = new List<l_GuildBuffMessageTh>();
        
        using (var sr = new System.IO.StringReader(csv))
        {
            //first line column
            string header = sr.ReadLine();
            Dictionary<string, int> posDic = new Dictionary<string, int>();
            int cnt = 0;
            // Maps each header name to its column position, so columns may come in any order and
            // extra ones are ignored. A repeated name keeps its last position.
            header.Split(',').ToList().ForEach(s =>
            {
                posDic[s] = cnt++;
            });

            secureHashedValue = (uint)(-306674912 ^ typeof(l_GuildBuffMessageTh).Name.GetHashCode());
            while (true)
            {
                string line = sr.ReadLine();
                // A null (end of text) or empty line ends the loop, so rows after a blank line are
                // dropped.
                if (String.IsNullOrEmpty(line)) break;
                var row = new l_GuildBuffMessageTh();
                SetFieldValues(row, posDic, line.Split(','));
                ret.Add(row);
            }
        }

	    // List is replaced only after every row has parsed, so an exception keeps the old rows.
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

	private static void SetFieldValues(l_GuildBuffMessageTh row, Dictionary<string,int> posDic, string[] values)
    {
		row.Id = Convert.ToInt32(values[posDic["Id"]]);
		// Lines are split on every comma, so a comma inside text is written as {comma} and
		// restored here.
		row.TitleText = values[posDic["TitleText"]].Replace("{comma}", ",");
		row.BasicDesc = values[posDic["BasicDesc"]].Replace("{comma}", ",");
		row.EnhenceDesc = values[posDic["EnhenceDesc"]].Replace("{comma}", ",");
    }

    private static uint calcSecureHashedRow(l_GuildBuffMessageTh row, uint a_hashValue)
    {
		return a_hashValue;
    }
}
