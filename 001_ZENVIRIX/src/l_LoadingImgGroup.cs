/*
 * Parses loading-image group rows from CSV text into the static List. As each row is parsed,
 * GroupId and LoadingType are XORed into a static checksum, and verifySecure rebuilds that
 * checksum over List from the seed and compares. Neither Id nor LoadingAseetName takes part, so
 * changing them never affects verification. AddToForSecure and RemoveAt keep List and the checksum
 * consistent, and all static methods need List to have been loaded first.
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
[Table("l_LoadingImgGroup")]
[Serializable]
public class l_LoadingImgGroup {
	[PacketSerializeField]
	[SerializeField]
	private int id;
	[PacketSerializeField]
	[SerializeField]
	private int groupId;
	[PacketSerializeField]
	[SerializeField]
	private int loadingType;
	[PacketSerializeField]
	[SerializeField]
	private string loadingAseetName;
	
	/// <summary>
	/// XOR of the seed with GroupId and LoadingType of every row. It stays 0 until LoadFromCSV or
	/// RemoveAt sets the seed.
	/// </summary>
	private static UInt32 secureHashedValue = 0;
	
	public l_LoadingImgGroup() {
	}
		
	[DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
	[Column(Order = 0), Key]
	public int Id {
		get { return id; }
		set {
			id = value;
		}
	}
	public int GroupId {
		get { return groupId; }
		set {
			groupId = value;
		}
	}
	public int LoadingType {
		get { return loadingType; }
		set {
			loadingType = value;
		}
	}
	public string LoadingAseetName {
		get { return loadingAseetName; }
		set {
			loadingAseetName = value;
		}
	}

	public static bool verifySecure(){
		UInt32 verify =  (UInt32)(-306674912 ^ nameof( l_LoadingImgGroup ).GetHashCode());
		// Returns true when folding every current row into the seed reproduces the stored value.
		// It throws if List is still null.
		return secureHashedValue == calcSecureHashed( verify );
	}

	public static void AddToForSecure( l_LoadingImgGroup a_item ){
		// Updates the checksum before appending, so both stay in step. List must already be
		// assigned.
		l_LoadingImgGroup.secureHashedValue = l_LoadingImgGroup.calcSecureHashedRow( a_item , l_LoadingImgGroup.secureHashedValue );
		l_LoadingImgGroup.List.Add( a_item );
    }
    
    public static void RemoveAt( int idx ){
        // An index at or past Count changes nothing. A negative index makes List.RemoveAt throw.
        if( l_LoadingImgGroup.List.Count <= idx ) return;
        l_LoadingImgGroup.List.RemoveAt( idx );

        l_LoadingImgGroup.secureHashedValue = (UInt32)(-306674912 ^ nameof( l_LoadingImgGroup ).GetHashCode());
        // Recomputes the checksum over the remaining rows instead of XORing the removed row back
        // out.
        l_LoadingImgGroup.secureHashedValue = l_LoadingImgGroup.calcSecureHashed(l_LoadingImgGroup.secureHashedValue);
    }
    
	public static List<l_LoadingImgGroup> List { get; set; }
	
		public static void LoadFromCSV(string csv) {
		List<l_LoadingImgGroup> temp = new List<l_LoadingImgGroup>();
		using(var reader = new StringReader(csv)) {
		
			var headerLine = reader.ReadLine();
			
			var posDic = new Dictionary<string, int>();
			int i = 0;
			// Builds a name-to-column map from the header line. An empty csv string leaves the
			// header null, and this Split throws.
			headerLine.Split (',').ToList ().ForEach(s => posDic[s] = i++);

			l_LoadingImgGroup.secureHashedValue = (UInt32)(-306674912 ^ nameof( l_LoadingImgGroup ).GetHashCode());

			while (true) {
				string strLine = reader.ReadLine();
				if(string.IsNullOrEmpty(strLine)) {
					break;
				}
				
				l_LoadingImgGroup c = new l_LoadingImgGroup();
				var values = strLine.Split (',');
				l_LoadingImgGroup.SetFieldValues(c, posDic, values);
				temp.Add(c);
			}
		}
		// The new List replaces the old one only after all lines parse.
		List = temp;
	}
	
	private static UInt32 calcSecureHashed( UInt32 a_hashValue ){
        List.ForEach(row => { a_hashValue = l_LoadingImgGroup.calcSecureHashedRow( row , a_hashValue ); });
        return a_hashValue;
    }
    private static void SetFieldValues( l_LoadingImgGroup row , Dictionary<string, int> posDic , string[] values ){
		// Id is parsed but not XORed, matching calcSecureHashedRow. Any Id value therefore leaves
		// verification unaffected.
		row.Id = Convert.ToInt32(values [posDic["Id"]]);
		row.GroupId = Convert.ToInt32(values [posDic["GroupId"]]);
		l_LoadingImgGroup.secureHashedValue ^= (UInt32)row.GroupId;
		row.LoadingType = Convert.ToInt32(values [posDic["LoadingType"]]);
		l_LoadingImgGroup.secureHashedValue ^= (UInt32)row.LoadingType;
		// Restores commas that the CSV stores as {comma}, since lines are split on every raw
		// comma.
		row.LoadingAseetName = values [posDic["LoadingAseetName"]].Replace("{comma}", ",");
    }
    private static UInt32 calcSecureHashedRow( l_LoadingImgGroup row , UInt32 a_hashValue ){
		// Example: GroupId 3 and LoadingType 5 contribute 3 ^ 5 = 6. Two rows with identical pairs
		// cancel to 0.
		a_hashValue ^= (UInt32)row.GroupId;
		a_hashValue ^= (UInt32)row.LoadingType;
        return a_hashValue;
    }
}
