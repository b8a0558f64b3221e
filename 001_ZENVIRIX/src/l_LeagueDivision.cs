/*
 * Reads league-division rows from CSV text into the static List. During parsing, it XORs Index,
 * BoundaryType and BoundaryValue of each row into a static checksum. verifySecure recomputes that
 * checksum over List from the seed and reports whether the two agree. AddToForSecure and RemoveAt
 * update List and the checksum together, while Desc plays no part in the checksum. Call
 * LoadFromCSV before anything else, since the other static methods dereference List.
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
[Table("l_LeagueDivision")]
[Serializable]
public class l_LeagueDivision {
	[PacketSerializeField]
	[SerializeField]
	private int index;
	[PacketSerializeField]
	[SerializeField]
	private int boundaryType;
	[PacketSerializeField]
	[SerializeField]
	private int boundaryValue;
	[PacketSerializeField]
	[SerializeField]
	private string desc;
	
	/// <summary>
	/// Seed XOR all hashed fields of all rows. It stays 0 until LoadFromCSV or RemoveAt first
	/// stores the seed.
	/// </summary>
	private static UInt32 secureHashedValue = 0;
	
	public l_LeagueDivision() {
	}
		
	[DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
	[Column(Order = 0), Key]
	public int Index {
		get { return index; }
		set {
			index = value;
		}
	}
	public int BoundaryType {
		get { return boundaryType; }
		set {
			boundaryType = value;
		}
	}
	public int BoundaryValue {
		get { return boundaryValue; }
		set {
			boundaryValue = value;
		}
	}
	public string Desc {
		get { return desc; }
		set {
			desc = value;
		}
	}

	public static bool verifySecure(){
		UInt32 verify =  (UInt32)(-306674912 ^ nameof( l_LeagueDivision ).GetHashCode());
		// Refolds List into a fresh seed. XOR makes the result independent of row order, so
		// reordering rows still passes.
		return secureHashedValue == calcSecureHashed( verify );
	}

	public static void AddToForSecure( l_LeagueDivision a_item ){
		// Hashes the row into the running checksum, then appends it. List must be non-null.
		l_LeagueDivision.secureHashedValue = l_LeagueDivision.calcSecureHashedRow( a_item , l_LeagueDivision.secureHashedValue );
		l_LeagueDivision.List.Add( a_item );
    }
    
    public static void RemoveAt( int idx ){
        if( l_LeagueDivision.List.Count <= idx ) return;
        l_LeagueDivision.List.RemoveAt( idx );

        l_LeagueDivision.secureHashedValue = (UInt32)(-306674912 ^ nameof( l_LeagueDivision ).GetHashCode());
        // After a removal the checksum is rebuilt from scratch over what remains, matching the
        // computation verifySecure performs.
        l_LeagueDivision.secureHashedValue = l_LeagueDivision.calcSecureHashed(l_LeagueDivision.secureHashedValue);
    }
    
	public static List<l_LeagueDivision> List { get; set; }
	
		public static void LoadFromCSV(string csv) {
		List<l_LeagueDivision> temp = new List<l_LeagueDivision>();
		using(var reader = new StringReader(csv)) {
		
			var headerLine = reader.ReadLine();
			
			var posDic = new Dictionary<string, int>();
			int i = 0;
			// Column positions come from the header, so columns may appear in any order. Missing
			// names fail later in SetFieldValues with KeyNotFoundException.
			headerLine.Split (',').ToList ().ForEach(s => posDic[s] = i++);

			// Reset before parsing, because each SetFieldValues call XORs into this static field
			// directly.
			l_LeagueDivision.secureHashedValue = (UInt32)(-306674912 ^ nameof( l_LeagueDivision ).GetHashCode());

			while (true) {
				string strLine = reader.ReadLine();
				// Stops at the first empty line or at the end of the text.
				if(string.IsNullOrEmpty(strLine)) {
					break;
				}
				
				l_LeagueDivision c = new l_LeagueDivision();
				var values = strLine.Split (',');
				l_LeagueDivision.SetFieldValues(c, posDic, values);
				temp.Add(c);
			}
		}
		List = temp;
	}
	
	private static UInt32 calcSecureHashed( UInt32 a_hashValue ){
        List.ForEach(row => { a_hashValue = l_LeagueDivision.calcSecureHashedRow( row , a_hashValue ); });
        return a_hashValue;
    }
    private static void SetFieldValues( l_LeagueDivision row , Dictionary<string, int> posDic , string[] values ){
		row.Index = Convert.ToInt32(values [posDic["Index"]]);
		// Example: a row with Index 1, BoundaryType 2 and BoundaryValue 4 adds 1 ^ 2 ^ 4 = 7, so a
		// single-row table ends at seed ^ 7. calcSecureHashedRow yields the same value.
		l_LeagueDivision.secureHashedValue ^= (UInt32)row.Index;
		row.BoundaryType = Convert.ToInt32(values [posDic["BoundaryType"]]);
		l_LeagueDivision.secureHashedValue ^= (UInt32)row.BoundaryType;
		row.BoundaryValue = Convert.ToInt32(values [posDic["BoundaryValue"]]);
		l_LeagueDivision.secureHashedValue ^= (UInt32)row.BoundaryValue;
		// Desc is not XORed, matching calcSecureHashedRow, so a changed description does not
		// affect verification.
		row.Desc = values [posDic["Desc"]].Replace("{comma}", ",");
    }
    private static UInt32 calcSecureHashedRow( l_LeagueDivision row , UInt32 a_hashValue ){
		// Must hash exactly the fields SetFieldValues hashes during loading, or verifySecure is
		// false right after LoadFromCSV.
		a_hashValue ^= (UInt32)row.Index;
		a_hashValue ^= (UInt32)row.BoundaryType;
		a_hashValue ^= (UInt32)row.BoundaryValue;
        return a_hashValue;
    }
}
