/*
 * Loads rows of an integer id and an asset name from comma-separated text with a header line into
 * the static List. A static checksum goes with the list and is reset to a per-type seed on load.
 * AddToForSecure and RemoveAt update it, and verifySecure recomputes it. calcSecureHashedRow adds
 * nothing per row, so the checksum is always the seed.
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
[Table("l_GuildFlag")]
public class l_GuildFlag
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
	public string AssetName
	{
		get { return this.assetName; }
		set { this.assetName = value;  }
	}
	[PacketSerializeField][SerializeField] private int id;
	[PacketSerializeField][SerializeField] private string assetName;


	[NonSerialized] private static uint secureHashedValue;
	/// <summary>
	/// Compares the stored checksum with the seed folded over all rows. This throws if List has not
	/// been set.
	/// </summary>
	public static bool verifySecure()
	{
		uint hashValue = (uint)(-306674912 ^ typeof(l_GuildFlag).Name.GetHashCode());
		return (secureHashedValue == calcSecureHashed(hashValue));
	}

	public static void AddToForSecure(l_GuildFlag a_item)
	{
		secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
	    List.Add(a_item);
	}

	/// <summary>
	/// An index at or past Count does nothing, and a negative one throws. The checksum is then
	/// rebuilt over all remaining rows.
	/// </summary>
	public static void RemoveAt(int idx)
	{
	    if (List.Count <= idx) return;
	    List.RemoveAt(idx);

	    secureHashedValue = (uint)(-306674912 ^ typeof(l_GuildFlag).Name.GetHashCode());
	    secureHashedValue = calcSecureHashed(secureHashedValue);
    }

	public static List<l_GuildFlag> List { get; set; }
    public static void LoadFromCSV(string csv)
    {
        var ret = new List<l_GuildFlag>();
        
        using (var sr = new System.IO.StringReader(csv))
        {
            //first line column
            string header = sr.ReadLine();
            Dictionary<string, int> posDic = new Dictionary<string, int>();
            int cnt = 0;
            // Header names map to column positions, so Id and AssetName may be in any column.
            header.Split(',').ToList().ForEach(s =>
            {
                posDic[s] = cnt++;
            });

            secureHashedValue = (uint)(-306674912 ^ typeof(l_GuildFlag).Name.GetHashCode());
            while (true)
            {
                string line = sr.ReadLine();
                // Reading stops at end of text or at the first empty line.
                if (String.IsNullOrEmpty(line)) break;
                var row = new l_GuildFlag();
                SetFieldValues(row, posDic, line.Split(','));
                ret.Add(row);
            }
        }

	    // Assigned only after all rows parse, so a failure keeps the previous list.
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

	private static void SetFieldValues(l_GuildFlag row, Dictionary<string,int> posDic, string[] values)
    {
		row.Id = Convert.ToInt32(values[posDic["Id"]]);
		// Commas in the name are stored as {comma}, because lines are split on every comma.
		row.AssetName = values[posDic["AssetName"]].Replace("{comma}", ",");
    }

    private static uint calcSecureHashedRow(l_GuildFlag row, uint a_hashValue)
    {
		return a_hashValue;
    }
}
