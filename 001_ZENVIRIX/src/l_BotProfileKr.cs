/*
 * Loads bot profile rows from comma-separated text into the static List and keeps an XOR checksum
 * of their numeric columns. LoadFromCSV maps header names to column positions and resets the
 * checksum to a seed made from the class name. SetFieldValues then fills each row and folds
 * WinMsg, NationalId, BodyType, Level and AranaRank into the checksum. verifySecure repeats the
 * same fold over List and compares the result, so LoadFromCSV must run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using ZENVIRIX;
using System.Linq.Expressions;
using UnityEngine;

[System.Serializable]
[Table("l_BotProfileKr")]
public class l_BotProfileKr
{
	public l_BotProfileKr()
	{
	}

	[SerializeField][PacketSerializeField]
	int id;

	[SerializeField][PacketSerializeField]
	string name;

	[SerializeField][PacketSerializeField]
	int winMsg;

	[PacketSerializeField][SerializeField]
	int nationalId;

	[PacketSerializeField][SerializeField]
	BodyType bodyType;

	[SerializeField][PacketSerializeField]
	int level;

	[PacketSerializeField][SerializeField]
	int aranaRank;


#region Model
	[Column(Order = 0)]
	[Key]
	[DatabaseGenerated(DatabaseGeneratedOption.None)]
	public int Id {
		get{ return id; }
		set{ id = value; }
	}
	public string Name {
		get{ return name; }
		set{ name = value; }
	}
	public int WinMsg {
		get{ return winMsg; }
		set{ winMsg = value; }
	}
	public int NationalId {
		get{ return nationalId; }
		set{ nationalId = value; }
	}
	public BodyType BodyType {
		get{ return bodyType; }
		set{ bodyType = value; }
	}
	public int Level {
		get{ return level; }
		set{ level = value; }
	}
	public int AranaRank {
		get{ return aranaRank; }
		set{ aranaRank = value; }
	}
#endregion


	/// <summary>
	/// Running checksum, written only while LoadFromCSV runs; verifySecure compares against it.
	/// </summary>
	private static uint secureHashedValue = 0;

	/// <summary>
	/// Rebuilds the seed the same way LoadFromCSV does and XORs in the current rows, so it returns
	/// true while those five columns still fold to the stored value; it throws if List is null.
	/// </summary>
	public static bool verifySecure()
	{
		uint hashValue = (uint)(typeof(l_BotProfileKr).Name.GetHashCode() ^ -306674912);
		return secureHashedValue == calcSecureHashed(hashValue);
	}




	public static List<l_BotProfileKr> List { get; set; }

	public static void LoadFromCSV(string csv)
	{
		var result = new List<l_BotProfileKr>();

		using (var reader = new StringReader(csv))
		{
			var headerLine = reader.ReadLine();
			var posDic = new Dictionary<string, int>();
			var pos = 0;
			// Maps each header name to its zero-based column, e.g. "Id,Name,WinMsg" gives Id→0,
			// Name→1, WinMsg→2; a repeated name keeps its last position.
			headerLine.Split(',').ToList().ForEach(s => posDic[s] = pos++);
			secureHashedValue = (uint)(typeof(l_BotProfileKr).Name.GetHashCode() ^ -306674912);
			while (true)
			{
				var line = reader.ReadLine();
				// Reading ends at end of input or at the first blank line, so rows after a blank
				// line are not loaded.
				if (string.IsNullOrEmpty(line)) break;
				var row = new l_BotProfileKr();
				SetFieldValues(row, posDic, line.Split(','));
				result.Add(row);
			}
		}

		// List is replaced only after every row has parsed.
		List = result;
	}

	private static void SetFieldValues(l_BotProfileKr row, Dictionary<string, int> posDic, string[] values)
	{
		// Cells are split on plain commas; a column absent from the header throws
		// KeyNotFoundException, a short row throws IndexOutOfRangeException, and a non-numeric
		// cell throws FormatException; Id and Name are not folded.
		row.Id = System.Convert.ToInt32(values[posDic["Id"]]);
		row.Name = values[posDic["Name"]].Replace("{comma}", ",");
		row.WinMsg = System.Convert.ToInt32(values[posDic["WinMsg"]]);
		secureHashedValue = secureHashedValue ^ (uint)row.WinMsg;
		row.NationalId = System.Convert.ToInt32(values[posDic["NationalId"]]);
		secureHashedValue = secureHashedValue ^ (uint)row.NationalId;
		row.BodyType = (BodyType)System.Enum.Parse(typeof(BodyType), values[posDic["BodyType"]]);
		secureHashedValue = secureHashedValue ^ (uint)row.BodyType;
		row.Level = System.Convert.ToInt32(values[posDic["Level"]]);
		secureHashedValue = secureHashedValue ^ (uint)row.Level;
		row.AranaRank = System.Convert.ToInt32(values[posDic["AranaRank"]]);
		secureHashedValue = secureHashedValue ^ (uint)row.AranaRank;
	}

	private static uint calcSecureHashed(uint a_hashValue)
	{
		List.ForEach(delegate(l_BotProfileKr row)
		{
			a_hashValue = a_hashValue ^ (uint)row.WinMsg;
			a_hashValue = a_hashValue ^ (uint)row.NationalId;
			a_hashValue = a_hashValue ^ (uint)row.BodyType;
			a_hashValue = a_hashValue ^ (uint)row.Level;
			a_hashValue = a_hashValue ^ (uint)row.AranaRank;
		});
 
		return a_hashValue;
	}
}
