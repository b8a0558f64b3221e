/*
 * Holds the rows of a two-column table (Id, Name) in the static List, which LoadFromCSV fills from
 * CSV text whose first line names the columns. A checksum in secureHashedValue starts from a seed
 * built from the type name, and each row is folded in through calcSecureHashedRow. verifySecure
 * rebuilds the checksum from List and compares it with the stored value. Here the per-row step
 * returns its input unchanged, so the checksum always equals the seed.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ZENVIRIX;
using UnityEngine;

#region Tables
[System.Serializable]
[Table("l_SetItemMessageUG")]
public class l_SetItemMessageUG
{
    [SerializeField, PacketSerializeField]
    int id;
    [Column(Order = 0), Key(), DatabaseGenerated(DatabaseGeneratedOption.None)]
    public int Id { get { return id; } set { id = value; } }

    [SerializeField, PacketSerializeField]
    string name;
    public string Name { get { return name; } set { name = value; } }

    static uint secureHashedValue = 0;
    public static bool verifySecure()
    {
        uint securedValue = (uint)(-306674912 ^ typeof(l_SetItemMessageUG).Name.GetHashCode());
	    // List must be non-null, so LoadFromCSV has to run first; until then the stored value is
	    // still 0, not the seed.
	    return secureHashedValue == calcSecureHashed(securedValue);
    }
    public static void AddToForSecure(l_SetItemMessageUG a_item) {
	    secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
	    l_SetItemMessageUG.List.Add(a_item);
    }
    public static void RemoveAt(int idx)
    {
		// An index at or past Count is ignored silently, but a negative index reaches
		// List.RemoveAt and throws.
		if (l_SetItemMessageUG.List.Count <= idx) return;
		l_SetItemMessageUG.List.RemoveAt(idx);
		l_SetItemMessageUG.secureHashedValue = (uint)(-306674912 ^ typeof(l_SetItemMessageUG).Name.GetHashCode());
		l_SetItemMessageUG.secureHashedValue = l_SetItemMessageUG.calcSecureHashed(l_SetItemMessageUG.secureHashedValue);
    }
    public static List<l_SetItemMessageUG> List { get; set; }
    public static void LoadFromCSV(string csv)
    {
        var loaded = new List<l_SetItemMessageUG>();
        using (var sr = new StringReader(csv))
        {
            string headerLine = sr.ReadLine();
    
            //key: headerName, value: index
            var posDic = new Dictionary<string, int>();
            int i = 0;
            // If a header name appears twice, the later column's index overwrites the earlier one.
            headerLine.Split(',').ToList().ForEach(s =>  posDic[s] = i++ );
            secureHashedValue = (uint)(-306674912 ^ typeof(l_SetItemMessageUG).Name.GetHashCode());

			while (true) {
				var line = sr.ReadLine();
				// Reading stops at the end of the text or at the first empty line, so rows after a
				// blank line are never loaded.
				if (string.IsNullOrEmpty(line)) break;
			
				l_SetItemMessageUG t_item = new l_SetItemMessageUG();
				SetFieldValues (t_item, posDic, line.Split (','));
				loaded.Add (t_item);
			}
        }
        List = loaded;
    }

    static uint calcSecureHashed (uint a_hashValue)
    {
		for (int i = 0; i < List.Count; i++) {
			var row = List [i];
			a_hashValue = calcSecureHashedRow (row, a_hashValue);
		}
		return a_hashValue;
	}

    static void SetFieldValues(l_SetItemMessageUG row, Dictionary<string, int> posDic, string[] values)
    {
        row.Id = System.Convert.ToInt32(values[posDic["Id"]]);
        // Commas inside a value are written as {comma}, because the line was split on every raw
        // comma.
        row.Name = values[posDic["Name"]].Replace("{comma}", ",");
    }

    static uint calcSecureHashedRow (l_SetItemMessageUG row, uint a_hashValue)
    {
		return a_hashValue;
	}

}
#endregion
