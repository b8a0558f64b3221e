/*
 * Reads manufacture rows, an item id with a coin type and count plus a material id and count, from
 * CSV text into the static List. Every column, including the CoinType enum, is XORed into a static
 * checksum while parsing. verifySecure rebuilds that checksum over List from the seed and compares
 * the two, so altering any field of a loaded row makes it return false. Rows must be added and
 * removed through AddToForSecure and RemoveAt to keep the checksum valid, and LoadFromCSV has to
 * run before either of them.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

using Thrift;
using Thrift.Protocol;
using ZENVIRIX;

#pragma warning disable 108, 114
[Table("l_Manufacture")]
[Serializable]
public class l_Manufacture {
	[PacketSerializeField]
	[SerializeField]
	private int itemId;
	/// <summary>
	/// Enum-typed column, parsed from its text form and hashed by its underlying numeric value.
	/// </summary>
	[PacketSerializeField]
	[SerializeField]
	private ItemSubCategory coinType;
	[PacketSerializeField]
	[SerializeField]
	private int coinCount;
	[PacketSerializeField]
	[SerializeField]
	private int materialId;
	[PacketSerializeField]
	[SerializeField]
	private int materialCount;
	
	/// <summary>
	/// Seed XOR all five columns of each row. It stays 0 until LoadFromCSV or RemoveAt stores the
	/// seed.
	/// </summary>
	private static UInt32 secureHashedValue = 0;
	
	public l_Manufacture() {
	}
		
	[DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
	[Column(Order = 0), Key]
	public int ItemId {
		get { return itemId; }
		set {
			itemId = value;
		}
	}
	public ItemSubCategory CoinType {
		get { return coinType; }
		set {
			coinType = value;
		}
	}
	public int CoinCount {
		get { return coinCount; }
		set {
			coinCount = value;
		}
	}
	public int MaterialId {
		get { return materialId; }
		set {
			materialId = value;
		}
	}
	public int MaterialCount {
		get { return materialCount; }
		set {
			materialCount = value;
		}
	}

	public static bool verifySecure(){
		UInt32 verify =  (UInt32)(-306674912 ^ nameof( l_Manufacture ).GetHashCode());
		// Folds each row of List into a fresh seed and checks the result against the running
		// value. Row order does not matter under XOR.
		return secureHashedValue == calcSecureHashed( verify );
	}

	public static void AddToForSecure( l_Manufacture a_item ){
		l_Manufacture.secureHashedValue = l_Manufacture.calcSecureHashedRow( a_item , l_Manufacture.secureHashedValue );
		// The checksum is updated from the row before the append. List must not be null.
		l_Manufacture.List.Add( a_item );
    }
    
    public static void RemoveAt( int idx ){
        if( l_Manufacture.List.Count <= idx ) return;
        l_Manufacture.List.RemoveAt( idx );

        l_Manufacture.secureHashedValue = (UInt32)(-306674912 ^ nameof( l_Manufacture ).GetHashCode());
        // Rebuilds from the seed over the rows left after removal, matching verifySecure.
        l_Manufacture.secureHashedValue = l_Manufacture.calcSecureHashed(l_Manufacture.secureHashedValue);
    }
    
	public static List<l_Manufacture> List { get; set; }
	
		public static void LoadFromCSV(string csv) {
		List<l_Manufacture> temp = new List<l_Manufacture>();
		using(var reader = new StringReader(csv)) {
		
			var headerLine = reader.ReadLine();
			
			var posDic = new Dictionary<string, int>();
			int i = 0;
			// Each header name maps to its column position, so column order in the CSV is free.
			// Later duplicates overwrite earlier ones.
			headerLine.Split (',').ToList ().ForEach(s => posDic[s] = i++);

			// Reset first, since SetFieldValues XORs into this field for every parsed row.
			l_Manufacture.secureHashedValue = (UInt32)(-306674912 ^ nameof( l_Manufacture ).GetHashCode());

			while (true) {
				string strLine = reader.ReadLine();
				if(string.IsNullOrEmpty(strLine)) {
					break;
				}
				
				l_Manufacture c = new l_Manufacture();
				var values = strLine.Split (',');
				l_Manufacture.SetFieldValues(c, posDic, values);
				temp.Add(c);
			}
		}
		// Assigned only after the loop finishes. A parse exception leaves the old List with a
		// checksum that no longer matches it.
		List = temp;
	}
	
	private static UInt32 calcSecureHashed( UInt32 a_hashValue ){
        List.ForEach(row => { a_hashValue = l_Manufacture.calcSecureHashedRow( row , a_hashValue ); });
        return a_hashValue;
    }
    private static void SetFieldValues( l_Manufacture row , Dictionary<string, int> posDic , string[] values ){
		row.ItemId = Convert.ToInt32(values [posDic["ItemId"]]);
		l_Manufacture.secureHashedValue ^= (UInt32)row.ItemId;
		// Enum.Parse accepts a member name or a numeric string, and it matches case-sensitively
		// here. An unknown name throws ArgumentException, while a numeric string is accepted even
		// if no member has that value. The (int) unboxing step relies on the enum's underlying
		// type being int.
		row.CoinType = (ItemSubCategory)(int)Enum.Parse( typeof( ItemSubCategory ) , values [posDic["CoinType"]] );
		// The enum is hashed by its numeric value, so renaming a member does not change the
		// checksum, but renumbering one does.
		l_Manufacture.secureHashedValue ^= (UInt32)row.CoinType;
		row.CoinCount = Convert.ToInt32(values [posDic["CoinCount"]]);
		l_Manufacture.secureHashedValue ^= (UInt32)row.CoinCount;
		row.MaterialId = Convert.ToInt32(values [posDic["MaterialId"]]);
		l_Manufacture.secureHashedValue ^= (UInt32)row.MaterialId;
		row.MaterialCount = Convert.ToInt32(values [posDic["MaterialCount"]]);
		l_Manufacture.secureHashedValue ^= (UInt32)row.MaterialCount;
    }
    private static UInt32 calcSecureHashedRow( l_Manufacture row , UInt32 a_hashValue ){
		// Example: ItemId 10, CoinType value 1, CoinCount 5, MaterialId 0 and MaterialCount 0 give
		// 10 ^ 1 ^ 5 = 14.
		a_hashValue ^= (UInt32)row.ItemId;
		a_hashValue ^= (UInt32)row.CoinType;
		a_hashValue ^= (UInt32)row.CoinCount;
		a_hashValue ^= (UInt32)row.MaterialId;
		a_hashValue ^= (UInt32)row.MaterialCount;
        return a_hashValue;
    }
}
