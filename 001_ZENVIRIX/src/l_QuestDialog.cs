/*
 * Holds dialog rows keyed by group, text box and sentence ids in the static List, parsed from CSV
 * whose first line names the columns. LoadFromCSV resets secureHashedValue to a seed made from the
 * type name. Then SetFieldValues fills each row and XORs its five integer columns into that value.
 * verifySecure recomputes the same XOR over List through calcSecureHashedRow and compares.
 * AddToForSecure and RemoveAt keep the stored value in step when rows change after loading.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using UnityEngine;

[Table("l_QuestDialog")]
[Serializable]
public class l_QuestDialog {
	[ZENVIRIX.PacketSerializeField, UnityEngine.SerializeField]
	private int dialogGroupId;
	[ZENVIRIX.PacketSerializeField, UnityEngine.SerializeField]
	private int textBoxId;
	[ZENVIRIX.PacketSerializeField, UnityEngine.SerializeField]
	private int sentenceId;
	[ZENVIRIX.PacketSerializeField, UnityEngine.SerializeField]
	private int speaker;
	[ZENVIRIX.PacketSerializeField, UnityEngine.SerializeField]
	private string speakerName;
	[ZENVIRIX.PacketSerializeField, UnityEngine.SerializeField]
	private int text;

	/// <summary>
	/// Together with TextBoxId and SentenceId this forms a composite key, in Column Order 0, 1, 2.
	/// All three values come from the CSV.
	/// </summary>
	[DatabaseGenerated( DatabaseGeneratedOption.None )][Column( Order=0 )][Key]
	public int DialogGroupId {
		get { return this.dialogGroupId; }
		set { this.dialogGroupId = value; }
	}
	[DatabaseGenerated( DatabaseGeneratedOption.None )][Column( Order=1 )][Key]
	public int TextBoxId {
		get { return this.textBoxId; }
		set { this.textBoxId = value; }
	}
	[DatabaseGenerated( DatabaseGeneratedOption.None )][Column( Order=2 )][Key]
	public int SentenceId {
		get { return this.sentenceId; }
		set { this.sentenceId = value; }
	}
	public int Speaker {
		get { return this.speaker; }
		set { this.speaker = value; }
	}
	public string SpeakerName {
		get { return this.speakerName; }
		set { this.speakerName = value; }
	}
	public int Text {
		get { return this.text; }
		set { this.text = value; }
	}

	private static uint secureHashedValue;
	public static bool verifySecure() {
		uint hashValue = (uint)(-306674912 ^ typeof(l_QuestDialog).Name.GetHashCode());
		// Recomputes the seed XOR every row. List must be set first. Row order does not matter,
		// and two identical rows cancel each other out.
		return secureHashedValue == calcSecureHashed( hashValue );
	}

	public static void AddToForSecure( l_QuestDialog a_item ) {
		// XOR makes adding a row a single fold onto the stored value, with no need to rescan List.
		secureHashedValue = calcSecureHashedRow( a_item, secureHashedValue );
		List.Add ( a_item );
	}
	public static void RemoveAt( int idx ) {
		// An index at or past Count returns silently. A negative index throws inside
		// List.RemoveAt.
		if( List.Count <= idx )
			return;
		
		List.RemoveAt( idx );
		
		// recalc secure hash
		secureHashedValue = (uint)(-306674912 ^ typeof(l_QuestDialog).Name.GetHashCode());
		// Rebuilt from the seed over the remaining rows. XORing the removed row in once more would
		// give the same result.
		secureHashedValue = calcSecureHashed( secureHashedValue );
	}

	public static List<l_QuestDialog> List { get; set; }
	public static void LoadFromCSV( string csv ) {
		List<l_QuestDialog> newList = new List<l_QuestDialog>();
		
		using( var reader = new StringReader( csv ) ) {

			// head setting
			string headLine = reader.ReadLine();
			Dictionary<string, int> posDic = new Dictionary<string, int>();
			int i = 0;
			// Header name to column position. A repeated name keeps its last position, and an
			// empty csv makes Split throw on null.
			headLine.Split( ',' ).ToList().ForEach( s=>posDic[s] = i++ );

			// contents setting
			secureHashedValue = (uint)(-306674912 ^ typeof(l_QuestDialog).Name.GetHashCode());
			string line;
			// The first blank line ends the read.
			while( !string.IsNullOrEmpty( line=reader.ReadLine() ) ) {
				l_QuestDialog row = new l_QuestDialog();
				SetFieldValues( row, posDic, line.Split( ',' ) );
				newList.Add( row );
			}
		}

		// Assigned only after every row parses. If a row throws, List keeps its old rows while
		// secureHashedValue already holds a partial fold.
		List = newList;
	}

	private static uint calcSecureHashed( uint a_hashValue ) {
		List.ForEach( row=>a_hashValue=calcSecureHashedRow(row,a_hashValue) );
		return a_hashValue;
	}

	private static void SetFieldValues( l_QuestDialog row, Dictionary<string, int> posDic, string[] values ) {
		row.DialogGroupId = Convert.ToInt32(values[posDic["DialogGroupId"]]);
		// Each integer column is XORed in as it is parsed, the same five columns that
		// calcSecureHashedRow uses. A negative value casts to its two's-complement uint.
		secureHashedValue ^= (uint)row.DialogGroupId;
		row.TextBoxId = Convert.ToInt32(values[posDic["TextBoxId"]]);
		secureHashedValue ^= (uint)row.TextBoxId;
		row.SentenceId = Convert.ToInt32(values[posDic["SentenceId"]]);
		secureHashedValue ^= (uint)row.SentenceId;
		row.Speaker = Convert.ToInt32(values[posDic["Speaker"]]);
		secureHashedValue ^= (uint)row.Speaker;
		// SpeakerName is the only text column, so it is unescaped and left out of the check value.
		row.SpeakerName = values[posDic["SpeakerName"]].Replace("{comma}", ",");
		row.Text = Convert.ToInt32(values[posDic["Text"]]);
		secureHashedValue ^= (uint)row.Text;
	}

	private static uint calcSecureHashedRow( l_QuestDialog row, uint a_hashValue ) {
		// Example: DialogGroupId 1, TextBoxId 2, SentenceId 3, Speaker 0 and Text 5 give seed ^ 1
		// ^ 2 ^ 3 ^ 0 ^ 5, which is seed ^ 5.
		a_hashValue ^= (uint)row.DialogGroupId;
		a_hashValue ^= (uint)row.TextBoxId;
		a_hashValue ^= (uint)row.SentenceId;
		a_hashValue ^= (uint)row.Speaker;
		a_hashValue ^= (uint)row.Text;
		return a_hashValue;
	}
}
