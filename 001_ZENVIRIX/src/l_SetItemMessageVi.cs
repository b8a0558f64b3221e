/*
 * Keeps the Id and Name rows of this table in the static List, which LoadFromCSV builds from CSV
 * text headed by a line of column names. secureHashedValue holds a checksum seeded from the type
 * name. AddToForSecure and calcSecureHashedRow update it for each row, and verifySecure recomputes
 * it over List to compare. The row step leaves the value unchanged, so the check only compares the
 * stored value against the seed.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ZENVIRIX;
using UnityEngine;

#region Tables
[System.Serializable]
[Table("l_SetItemMessageVi")]
public class l_SetItemMessageVi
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
        uint securedValue = (uint)(-306674912 ^ typeof(l_SetItemMessageVi).Name.GetHashCode());
	    // This throws while List is still null, so a load must come first. Before that, the stored
	    // value is 0 rather than the seed.
	    return secureHashedValue == calcSecureHashed(securedValue);
    }
    public static void AddToForSecure(l_SetItemMessageVi a_item) {
	    secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
	    l_SetItemMessageVi.List.Add(a_item);
    }
    public static void RemoveAt(int idx)
    {
		// Out-of-range indexes past the end return without change, but negative ones throw inside
		// List.RemoveAt.
		if (l_SetItemMessageVi.List.Count <= idx) return;
		l_SetItemMessageVi.List.RemoveAt(idx);
		l_SetItemMessageVi.secureHashedValue = (uint)(-306674912 ^ typeof(l_SetItemMessageVi).Name.GetHashCode());
		l_SetItemMessageVi.secureHashedValue = l_SetItemMessageVi.calcSecureHashed(l_SetItemMessageVi.secureHashedValue);
    }
    public static List<l_SetItemMessageVi> List { get; set; }
    public static void LoadFromCSV(string csv)
    {
        var loaded = new List<l_SetItemMessageVi>();
        using (var sr = new StringReader(csv))
        {
            string headerLine = sr.ReadLine();
    
            //key: headerName, value: index
            var posDic = new Dictionary<string, int>();
            int i = 0;
            // Each header name maps to its column position, and a repeated name keeps the last
            // position.
            headerLine.Split(',').ToList().ForEach(s =>  posDic[s] = i++ );
            secureHashedValue = (uint)(-306674912 ^ typeof(l_SetItemMessageVi).Name.GetHashCode());

			while (true) {
				var line = sr.ReadLine();
				// An empty line ends the read just as the end of the text does.
				if (string.IsNullOrEmpty(line)) break;
			
				l_SetItemMessageVi t_item = new l_SetItemMessageVi();
				SetFieldValues (t_item, posDic, line.Split (','));
				loaded.Add (t_item);
			}
        }
        // List is swapped in only after every line has parsed. A missing column or non-numeric Id
        // throws first and leaves the previous List in place.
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

    static void SetFieldValues(l_SetItemMessageVi row, Dictionary<string, int> posDic, string[] values)
    {
        row.Id = System.Convert.ToInt32(values[posDic["Id"]]);
        row.Name = values[posDic["Name"]].Replace("{comma}", ",");
    }

    static uint calcSecureHashedRow (l_SetItemMessageVi row, uint a_hashValue)
    {
		return a_hashValue;
	}

}
#endregion
