/*
 * Parses CSV text into Id/Text rows kept in a static List, and keeps a static XOR checksum beside
 * it that verifySecure recomputes and compares. LoadFromCSV must run before AddToForSecure,
 * RemoveAt or verifySecure, because each of them dereferences List. The per-row hash step here
 * returns its input unchanged. The checksum therefore only ever holds 0 or the type's seed,
 * whatever the rows contain.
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
[Table("l_LastName_UG")]
[Serializable]
public class l_LastName_UG {
	[PacketSerializeField]
	[SerializeField]
	private int id;
	[PacketSerializeField]
	[SerializeField]
	private string text;
	
	/// <summary>
	/// Stays 0 until LoadFromCSV or RemoveAt stores the seed in it.
	/// </summary>
	private static UInt32 secureHashedValue = 0;
	
	public l_LastName_UG() {
	}
		
	[DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
	[Column(Order = 0), Key]
	public int Id {
		get { return id; }
		set {
			id = value;
		}
	}
	public string Text {
		get { return text; }
		set {
			text = value;
		}
	}

	public static bool verifySecure(){
		// Seed is a fixed constant XOR the hash of the type name. RemoveAt and LoadFromCSV build
		// the same expression, so all three must stay identical or verification fails.
		UInt32 verify =  (UInt32)(-306674912 ^ nameof( l_LastName_UG ).GetHashCode());
		return secureHashedValue == calcSecureHashed( verify );
	}

	public static void AddToForSecure( l_LastName_UG a_item ){
		l_LastName_UG.secureHashedValue = l_LastName_UG.calcSecureHashedRow( a_item , l_LastName_UG.secureHashedValue );
		l_LastName_UG.List.Add( a_item );
    }
    
    public static void RemoveAt( int idx ){
        // An index at or past Count is silently ignored. A negative index still reaches
        // List.RemoveAt, which throws ArgumentOutOfRangeException.
        if( l_LastName_UG.List.Count <= idx ) return;
        l_LastName_UG.List.RemoveAt( idx );

        l_LastName_UG.secureHashedValue = (UInt32)(-306674912 ^ nameof( l_LastName_UG ).GetHashCode());
        l_LastName_UG.secureHashedValue = l_LastName_UG.calcSecureHashed(l_LastName_UG.secureHashedValue);
    }
    
	public static List<l_LastName_UG> List { get; set; }
	
		public static void LoadFromCSV(string csv) {
		List<l_LastName_UG> temp = new List<l_LastName_UG>();
		using(var reader = new StringReader(csv)) {
		
			var headerLine = reader.ReadLine();
			
			var posDic = new Dictionary<string, int>();
			int i = 0;
			// Maps each header name to its column position. If a name repeats, the later column's
			// position overwrites the earlier one.
			headerLine.Split (',').ToList ().ForEach(s => posDic[s] = i++);

			l_LastName_UG.secureHashedValue = (UInt32)(-306674912 ^ nameof( l_LastName_UG ).GetHashCode());

			while (true) {
				string strLine = reader.ReadLine();
				// Reading stops at the first empty line as well as at the end of the text, so rows
				// after a blank line are never loaded.
				if(string.IsNullOrEmpty(strLine)) {
					break;
				}
				
				l_LastName_UG row = new l_LastName_UG();
				var values = strLine.Split (',');
				l_LastName_UG.SetFieldValues(row, posDic, values);
				temp.Add(row);
			}
		}
		// List is swapped in only after every line has parsed. An exception thrown mid-way leaves
		// the previous List in place, although the checksum has already been reset.
		List = temp;
	}
	
	private static UInt32 calcSecureHashed( UInt32 a_hashValue ){
        List.ForEach(row => { a_hashValue = l_LastName_UG.calcSecureHashedRow( row , a_hashValue ); });
        return a_hashValue;
    }
    private static void SetFieldValues( l_LastName_UG row , Dictionary<string, int> posDic , string[] values ){
		row.Id = Convert.ToInt32(values [posDic["Id"]]);
		// Values are split on every bare comma, so a comma inside a text cell must be written as
		// {comma} in the CSV and is restored here.
		row.Text = values [posDic["Text"]].Replace("{comma}", ",");
    }
    private static UInt32 calcSecureHashedRow( l_LastName_UG row , UInt32 a_hashValue ){
        return a_hashValue;
    }
}
