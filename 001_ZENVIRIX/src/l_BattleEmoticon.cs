/*
 * Keeps a table of battle emoticon rows loaded from CSV whose header names the columns. Each row
 * holds an integer key, battle and emoticon type numbers, an asset name, an integer text value and
 * a sound name. LoadFromCSV seeds a static checksum from the type name. SetFieldValues then parses
 * each line and XORs the three non-key integers into the checksum, leaving out the key and the
 * strings. verifySecure repeats that XOR over List via calcSecureHashedRow and compares.
 * AddToForSecure and RemoveAt keep the stored value consistent as rows are added or removed.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Linq;
using System.Security.AccessControl;
using ZENVIRIX;

////////////////////////////
// class l_BattleEmoticon //
////////////////////////////
[System.Serializable]
[Table( "l_BattleEmoticon" )]
public class l_BattleEmoticon
{
	[SerializeField][ZENVIRIX.PacketSerializeField] int				id;
	[SerializeField][ZENVIRIX.PacketSerializeField] int				battleType;
	[SerializeField][ZENVIRIX.PacketSerializeField] int				emoticonType;
	[SerializeField][ZENVIRIX.PacketSerializeField] string				assetName;
	/// <summary>
	/// Text is an integer and is included in the checksum, unlike the two string fields.
	/// </summary>
	[SerializeField][ZENVIRIX.PacketSerializeField] int				text;
	[SerializeField][ZENVIRIX.PacketSerializeField] string				soundName;
	///////////////////////////////
	// Secure
	///////////////////////////////
	private static uint secureHashedValue = 0;
	
	
	///////////////////////////////
	// public property
	///////////////////////////////
	
	[Key]
	[DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
	[Column(Order = 0)]
	public int	Id		{ get { return id; } set { id = value; }}
	public int	BattleType		{ get { return battleType; } set { battleType = value; }}
	public int	EmoticonType		{ get { return emoticonType; } set { emoticonType = value; }}
	public string	AssetName		{ get { return assetName; } set { assetName = value; }}
	public int	Text		{ get { return text; } set { text = value; }}
	public string	SoundName		{ get { return soundName; } set { soundName = value; }}
	
	//---------------------------------------------------------
	// contructor
	//---------------------------------------------------------
	public l_BattleEmoticon()
	{
	}
	
	//---------------------------------------------------------
	// Security method
	//---------------------------------------------------------

	public static bool verifySecure() {
		uint tempHash = 0;
		tempHash = (uint)(typeof(l_BattleEmoticon).Name.GetHashCode()) ^ 0xEDB88320;
		// Recomputes from the seed over the current List, which must not be null.
		return secureHashedValue == calcSecureHashed(tempHash);
	}
	//////////////////////////////////////////////////////////////////////////////////////
	//getter / setter
	//////////////////////////////////////////////////////////////////////////////////////

	//---------------------------------------------------------
	/// <summary>
	/// add item for securetable - Always use this function when adding items.
	/// </summary>
	/// <param name="a_item">The added item.</param>
	public static void AddToForSecure(l_BattleEmoticon a_item) {
		// Only rows added here keep verifySecure matching; a row added to List directly changes
		// the recomputed value.
		secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
		List.Add(a_item);
	}
	//---------------------------------------------------------
	/// <summary>
	/// Removes at specific index.
	/// </summary>
	/// <param name="idx">Index.</param>
	public static void RemoveAt(int idx) {
		// Indexes at or past Count return without change; negative ones throw.
		if (List.Count <= idx) {
			return;
		}
		List.RemoveAt(idx);
		secureHashedValue = (uint)(typeof(l_BattleEmoticon).Name.GetHashCode()) ^ 0xEDB88320;
		// Starts again from the seed and XORs in every remaining row.
		secureHashedValue = calcSecureHashed(secureHashedValue);
	}
	//---------------------------------------------------------
	/// <summary>
	/// row list
	/// </summary>
	public static List<l_BattleEmoticon> List
	{
		get;
		set;
	}

	//---------------------------------------------------------
	//make list from csv string
	//---------------------------------------------------------
	public static void LoadFromCSV(string csv)
	{
		List<l_BattleEmoticon> ret = new List<l_BattleEmoticon>();
		
		using (System.IO.StringReader reader = new System.IO.StringReader(csv))
		{
			string header = reader.ReadLine();
			Dictionary<string, int> posDic = new Dictionary<string, int>();
			
			int i = 0;
			// A repeated header name keeps its last column index.
			header.Split(',').ToList().ForEach((s) => { posDic[s] = i++; });
			
			// The seed is set first so that SetFieldValues can XOR each parsed row into it.
			secureHashedValue = (uint)(typeof(l_BattleEmoticon).Name.GetHashCode()) ^ 0xEDB88320;
			while(true)
			{
				string line = reader.ReadLine();
				// Parsing ends at the first empty line or at the end of the text.
				if (string.IsNullOrEmpty(line))
					break;

				l_BattleEmoticon row = new l_BattleEmoticon();
				SetFieldValues(row, posDic, line.Split(','));
				ret.Add (row);
			}
		}
		
		// List is swapped in only once every row has parsed.
		List = ret;
	}

	private static uint calcSecureHashed(uint a_hashValue) {
		List.ForEach((row) => { a_hashValue = calcSecureHashedRow(row, a_hashValue); });
		return a_hashValue;
	}
	
	private static void SetFieldValues(l_BattleEmoticon row, Dictionary<string, int> posDic, string[] values)
	{
		// The key is not part of the checksum. A non-numeric cell throws FormatException and an
		// unknown column throws KeyNotFoundException.
		row.Id = Convert.ToInt32(values[posDic["Id"]]); /* Int32 */;
		row.BattleType = Convert.ToInt32(values[posDic["BattleType"]]); /* Int32 */;
		// Example: BattleType 2, EmoticonType 4 and Text 6 give 2^4^6 = 0, leaving the checksum as
		// it was.
		secureHashedValue ^= (uint)row.BattleType;
		row.EmoticonType = Convert.ToInt32(values[posDic["EmoticonType"]]); /* Int32 */;
		secureHashedValue ^= (uint)row.EmoticonType;
		// Commas in asset and sound names arrive as "{comma}" because lines are split on every
		// comma.
		row.AssetName = values[posDic["AssetName"]].Replace("{comma}", ","); /* String */;
		row.Text = Convert.ToInt32(values[posDic["Text"]]); /* Int32 */;
		secureHashedValue ^= (uint)row.Text;
		row.SoundName = values[posDic["SoundName"]].Replace("{comma}", ","); /* String */;
	}
	
	private static uint calcSecureHashedRow(l_BattleEmoticon row, uint a_hashValue) {
		// Must fold the same three fields as SetFieldValues, or a freshly loaded table fails
		// verifySecure.
		a_hashValue ^= (uint)row.BattleType;
		a_hashValue ^= (uint)row.EmoticonType;
		a_hashValue ^= (uint)row.Text;
		return a_hashValue;
	}
}
