/*
 * Keeps rows of an integer Id and one text string in the static List, built from CSV whose first
 * line names the columns. LoadFromCSV maps header names to positions and fills one row per
 * following line through SetFieldValues. secureHashedValue is reset to a seed from the type name,
 * and verifySecure recomputes it over List. calcSecureHashedRow returns its input, so the value
 * never leaves the seed.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using UnityEngine;

[Table("l_QuestDialogKo")]
[Serializable]
public class l_QuestDialogKo {
	[ZENVIRIX.PacketSerializeField, UnityEngine.SerializeField]
	private int id;
	[ZENVIRIX.PacketSerializeField, UnityEngine.SerializeField]
	private string text;

	/// <summary>
	/// The Id is supplied from the CSV and is not generated by the database.
	/// </summary>
	[DatabaseGenerated( DatabaseGeneratedOption.None )][Column( Order=0 )][Key]
	public int Id {
		get { return this.id; }
		set { this.id = value; }
	}
	public string Text {
		get { return this.text; }
		set { this.text = value; }
	}

	private static uint secureHashedValue;
	public static bool verifySecure() {
		// List must be non-null, because calcSecureHashed walks it with ForEach.
		uint hashValue = (uint)(-306674912 ^ typeof(l_QuestDialogKo).Name.GetHashCode());
		return secureHashedValue == calcSecureHashed( hashValue );
	}

	public static void AddToForSecure( l_QuestDialogKo a_item ) {
		secureHashedValue = calcSecureHashedRow( a_item, secureHashedValue );
		List.Add ( a_item );
	}
	/// <summary>
	/// An index at or past Count returns quietly. A negative index throws
	/// ArgumentOutOfRangeException in List.RemoveAt.
	/// </summary>
	public static void RemoveAt( int idx ) {
		if( List.Count <= idx )
			return;
		
		List.RemoveAt( idx );
		
		// recalc secure hash
		secureHashedValue = (uint)(-306674912 ^ typeof(l_QuestDialogKo).Name.GetHashCode());
		secureHashedValue = calcSecureHashed( secureHashedValue );
	}

	public static List<l_QuestDialogKo> List { get; set; }
	public static void LoadFromCSV( string csv ) {
		List<l_QuestDialogKo> newList = new List<l_QuestDialogKo>();
		
		using( var reader = new StringReader( csv ) ) {

			// head setting
			string headLine = reader.ReadLine();
			Dictionary<string, int> posDic = new Dictionary<string, int>();
			int i = 0;
			// For example, "Id,Text" gives Id 0 and Text 1. If a name repeats, its later position
			// is kept.
			headLine.Split( ',' ).ToList().ForEach( s=>posDic[s] = i++ );

			// contents setting
			secureHashedValue = (uint)(-306674912 ^ typeof(l_QuestDialogKo).Name.GetHashCode());
			string line;
			// Stops at the first empty line, so rows after a blank line are dropped.
			while( !string.IsNullOrEmpty( line=reader.ReadLine() ) ) {
				l_QuestDialogKo row = new l_QuestDialogKo();
				SetFieldValues( row, posDic, line.Split( ',' ) );
				newList.Add( row );
			}
		}

		// Replaced only when all lines parse, so a failure leaves the earlier List.
		List = newList;
	}

	private static uint calcSecureHashed( uint a_hashValue ) {
		List.ForEach( row=>a_hashValue=calcSecureHashedRow(row,a_hashValue) );
		return a_hashValue;
	}

	private static void SetFieldValues( l_QuestDialogKo row, Dictionary<string, int> posDic, string[] values ) {
		// A missing header throws KeyNotFoundException, and a non-integer Id throws
		// FormatException.
		row.Id = Convert.ToInt32(values[posDic["Id"]]);
		// Restores commas that were stored as "{comma}", because lines split on every comma.
		row.Text = values[posDic["Text"]].Replace("{comma}", ",");
	}

	private static uint calcSecureHashedRow( l_QuestDialogKo row, uint a_hashValue ) {
		// Hands the value back unchanged, so rows contribute nothing to the check.
		return a_hashValue;
	}
}
