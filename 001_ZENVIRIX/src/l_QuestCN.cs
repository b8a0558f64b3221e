/*
 * Keeps one table of quest rows (an integer Id plus three text columns) in the static List, built
 * by LoadFromCSV from CSV text whose first line names the columns. Each later line becomes a row
 * through SetFieldValues. A check value, secureHashedValue, starts from a seed made from the type
 * name and is folded over the rows by calcSecureHashedRow. verifySecure rebuilds it from List, and
 * AddToForSecure and RemoveAt keep it in step as rows change.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using UnityEngine;

[Table("l_QuestCN")]
[Serializable]
public class l_QuestCN {
	[ZENVIRIX.PacketSerializeField, UnityEngine.SerializeField]
	private int id;
	[ZENVIRIX.PacketSerializeField, UnityEngine.SerializeField]
	private string questName;
	[ZENVIRIX.PacketSerializeField, UnityEngine.SerializeField]
	private string questDesc;
	[ZENVIRIX.PacketSerializeField, UnityEngine.SerializeField]
	private string questGoal;

	/// <summary>
	/// With DatabaseGeneratedOption.None, the Id is the value read from the CSV, not one assigned
	/// by the database.
	/// </summary>
	[DatabaseGenerated( DatabaseGeneratedOption.None )][Column( Order=0 )][Key]
	public int Id {
		get { return this.id; }
		set { this.id = value; }
	}
	public string QuestName {
		get { return this.questName; }
		set { this.questName = value; }
	}
	public string QuestDesc {
		get { return this.questDesc; }
		set { this.questDesc = value; }
	}
	public string QuestGoal {
		get { return this.questGoal; }
		set { this.questGoal = value; }
	}

	private static uint secureHashedValue;
	public static bool verifySecure() {
		// Uses the same seed as LoadFromCSV and RemoveAt, so the values compare equal. List must
		// already be set, or the ForEach in calcSecureHashed throws.
		uint hashValue = (uint)(-306674912 ^ typeof(l_QuestCN).Name.GetHashCode());
		return secureHashedValue == calcSecureHashed( hashValue );
	}

	public static void AddToForSecure( l_QuestCN a_item ) {
		// The row is folded in before it is appended, so the stored value matches what
		// verifySecure recomputes. List must be non-null.
		secureHashedValue = calcSecureHashedRow( a_item, secureHashedValue );
		List.Add ( a_item );
	}
	public static void RemoveAt( int idx ) {
		// An index at or past Count returns without change. A negative index still reaches
		// List.RemoveAt, which throws ArgumentOutOfRangeException.
		if( List.Count <= idx )
			return;
		
		List.RemoveAt( idx );
		
		// recalc secure hash
		secureHashedValue = (uint)(-306674912 ^ typeof(l_QuestCN).Name.GetHashCode());
		secureHashedValue = calcSecureHashed( secureHashedValue );
	}

	public static List<l_QuestCN> List { get; set; }
	public static void LoadFromCSV( string csv ) {
		List<l_QuestCN> newList = new List<l_QuestCN>();
		
		using( var reader = new StringReader( csv ) ) {

			// head setting
			string headLine = reader.ReadLine();
			Dictionary<string, int> posDic = new Dictionary<string, int>();
			int i = 0;
			// Maps each header name to its column position. For example,
			// "Id,QuestName,QuestDesc,QuestGoal" gives Id 0 through QuestGoal 3. A repeated name
			// keeps its last position. An empty csv leaves headLine null, and Split throws.
			headLine.Split( ',' ).ToList().ForEach( s=>posDic[s] = i++ );

			// contents setting
			secureHashedValue = (uint)(-306674912 ^ typeof(l_QuestCN).Name.GetHashCode());
			string colomn;
			// Reading stops at the first empty line or at the end of the text, so rows after a
			// blank line are never loaded.
			while( !string.IsNullOrEmpty( colomn=reader.ReadLine() ) ) {
				l_QuestCN row = new l_QuestCN();
				SetFieldValues( row, posDic, colomn.Split( ',' ) );
				newList.Add( row );
			}
		}

		// List is swapped in only after every line has parsed, so a throwing row leaves the
		// previous List in place.
		List = newList;
	}

	private static uint calcSecureHashed( uint a_hashValue ) {
		List.ForEach( row=>a_hashValue=calcSecureHashedRow(row,a_hashValue) );
		return a_hashValue;
	}

	private static void SetFieldValues( l_QuestCN row, Dictionary<string, int> posDic, string[] values ) {
		// A header missing a column name throws KeyNotFoundException, and a non-integer Id throws
		// FormatException. "{comma}" is turned back into a comma because lines were split on plain
		// commas.
		row.Id = Convert.ToInt32(values[posDic["Id"]]);
		row.QuestName = values[posDic["QuestName"]].Replace("{comma}", ",");
		row.QuestDesc = values[posDic["QuestDesc"]].Replace("{comma}", ",");
		row.QuestGoal = values[posDic["QuestGoal"]].Replace("{comma}", ",");
	}

	/// <summary>
	/// Returns the value unchanged, so no column of this table changes the check value, and it
	/// stays at the seed.
	/// </summary>
	private static uint calcSecureHashedRow( l_QuestCN row, uint a_hashValue ) {
		return a_hashValue;
	}
}
