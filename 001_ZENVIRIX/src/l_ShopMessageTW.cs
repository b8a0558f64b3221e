/*
 * Reads shop product rows, each a ProductId with name, description and detail text, from CSV text
 * into the static List. The header line gives each column's position. A checksum kept in
 * secureHashedValue begins at a seed made from the type name and XORs in each ProductId.
 * SetFieldValues, AddToForSecure and RemoveAt's recount keep it current, and verifySecure
 * recomputes it from List to compare.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ZENVIRIX;
using UnityEngine;

#region Tables
[System.Serializable]
[Table("l_ShopMessageTW")]
public class l_ShopMessageTW
{
    [SerializeField, PacketSerializeField]
    int productId;
    [Column(Order = 0), Key(), DatabaseGenerated(DatabaseGeneratedOption.None)]
    public int ProductId { get { return productId; } set { productId = value; } }

    [SerializeField, PacketSerializeField]
    string productName;
    public string ProductName { get { return productName; } set { productName = value; } }

    [SerializeField, PacketSerializeField]
    string productDesc;
    public string ProductDesc { get { return productDesc; } set { productDesc = value; } }

    [SerializeField, PacketSerializeField]
    string productDetailDesc;
    public string ProductDetailDesc { get { return productDetailDesc; } set { productDetailDesc = value; } }

    static uint secureHashedValue = 0;
    public static bool verifySecure()
    {
        uint securedValue = (uint)(-306674912 ^ typeof(l_ShopMessageTW).Name.GetHashCode());
	    // The order of rows does not matter, since ids 2 and 9 give seed^2^9 = seed^11 either way.
	    // This call throws while List is null.
	    return secureHashedValue == calcSecureHashed(securedValue);
    }
    public static void AddToForSecure(l_ShopMessageTW a_item) {
	    secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
	    l_ShopMessageTW.List.Add(a_item);
    }
    public static void RemoveAt(int idx)
    {
		// Indexes from Count upward are skipped; negative ones throw.
		if (l_ShopMessageTW.List.Count <= idx) return;
		l_ShopMessageTW.List.RemoveAt(idx);
		l_ShopMessageTW.secureHashedValue = (uint)(-306674912 ^ typeof(l_ShopMessageTW).Name.GetHashCode());
		l_ShopMessageTW.secureHashedValue = l_ShopMessageTW.calcSecureHashed(l_ShopMessageTW.secureHashedValue);
    }
    public static List<l_ShopMessageTW> List { get; set; }
    public static void LoadFromCSV(string csv)
    {
        var loaded = new List<l_ShopMessageTW>();
        using (var sr = new StringReader(csv))
        {
            string headerLine = sr.ReadLine();
    
            //key: headerName, value: index
            var posDic = new Dictionary<string, int>();
            int i = 0;
            // Header names are mapped to positions, so the column order in the CSV is free.
            // Duplicate names keep the last position.
            headerLine.Split(',').ToList().ForEach(s =>  posDic[s] = i++ );
            secureHashedValue = (uint)(-306674912 ^ typeof(l_ShopMessageTW).Name.GetHashCode());

			while (true) {
				var line = sr.ReadLine();
				if (string.IsNullOrEmpty(line)) break;
			
				l_ShopMessageTW t_item = new l_ShopMessageTW();
				SetFieldValues (t_item, posDic, line.Split (','));
				loaded.Add (t_item);
			}
        }
        // List changes only after every line is parsed, so an exception from a bad line leaves the
        // old List in place.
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

    static void SetFieldValues(l_ShopMessageTW row, Dictionary<string, int> posDic, string[] values)
    {
        row.ProductId = System.Convert.ToInt32(values[posDic["ProductId"]]);
		// Each parsed id goes into the checksum straight away, on top of the seed set before the
		// loop.
		secureHashedValue ^= (uint)row.ProductId;
        row.ProductName = values[posDic["ProductName"]].Replace("{comma}", ",");
        row.ProductDesc = values[posDic["ProductDesc"]].Replace("{comma}", ",");
        row.ProductDetailDesc = values[posDic["ProductDetailDesc"]].Replace("{comma}", ",");
    }

    static uint calcSecureHashedRow (l_ShopMessageTW row, uint a_hashValue)
    {
        a_hashValue ^= (uint)row.ProductId;
		return a_hashValue;
	}

}
#endregion
