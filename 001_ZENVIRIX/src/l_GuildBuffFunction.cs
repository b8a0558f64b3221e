/*
 * Loads guild buff function rows, each a numeric key with a name and a description, from
 * comma-separated text into the static List. Only the key column feeds an XOR checksum.
 * LoadFromCSV seeds the checksum from the class name and folds in each key as SetFieldValues fills
 * the row. verifySecure refolds the keys of List and compares, so it needs a prior load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using ZENVIRIX;
using System.Linq.Expressions;
using UnityEngine;

[System.Serializable]
[Table("l_GuildBuffFunction")]
public class l_GuildBuffFunction
{
	public l_GuildBuffFunction()
	{
	}

	[PacketSerializeField][SerializeField]
	int guildBuffFunction;

	[SerializeField][PacketSerializeField]
	string guildBuffFunctionName;

	[PacketSerializeField][SerializeField]
	string desc;


#region Model
	[Column(Order = 0)]
	[Key]
	[DatabaseGenerated(DatabaseGeneratedOption.None)]
	public int GuildBuffFunction {
		get{ return guildBuffFunction; }
		set{ guildBuffFunction = value; }
	}
	public string GuildBuffFunctionName {
		get{ return guildBuffFunctionName; }
		set{ guildBuffFunctionName = value; }
	}
	public string Desc {
		get{ return desc; }
		set{ desc = value; }
	}
#endregion


	/// <summary>
	/// Seed XORed with every loaded GuildBuffFunction value.
	/// </summary>
	private static uint secureHashedValue = 0;

	/// <summary>
	/// With seed S and keys 1 and 2, both the stored and recomputed values are S^1^2 = S^3, giving
	/// true; it throws when List is null.
	/// </summary>
	public static bool verifySecure()
	{
		uint hashValue = (uint)(typeof(l_GuildBuffFunction).Name.GetHashCode() ^ -306674912);
		return secureHashedValue == calcSecureHashed(hashValue);
	}




	public static List<l_GuildBuffFunction> List { get; set; }

	public static void LoadFromCSV(string csv)
	{
		var result = new List<l_GuildBuffFunction>();

		using (var reader = new StringReader(csv))
		{
			var headerLine = reader.ReadLine();
			var posDic = new Dictionary<string, int>();
			var pos = 0;
			// Header positions are zero-based and the last duplicate wins; loading stops at the
			// first blank line.
			headerLine.Split(',').ToList().ForEach(s => posDic[s] = pos++);
			secureHashedValue = (uint)(typeof(l_GuildBuffFunction).Name.GetHashCode() ^ -306674912);
			while (true)
			{
				var line = reader.ReadLine();
				if (string.IsNullOrEmpty(line)) break;
				var row = new l_GuildBuffFunction();
				SetFieldValues(row, posDic, line.Split(','));
				result.Add(row);
			}
		}

		List = result;
	}

	private static void SetFieldValues(l_GuildBuffFunction row, Dictionary<string, int> posDic, string[] values)
	{
		// Only this column enters the checksum; the two text columns get "{comma}" turned back
		// into commas and are not folded.
		row.GuildBuffFunction = System.Convert.ToInt32(values[posDic["GuildBuffFunction"]]);
		secureHashedValue = secureHashedValue ^ (uint)row.GuildBuffFunction;
		row.GuildBuffFunctionName = values[posDic["GuildBuffFunctionName"]].Replace("{comma}", ",");
		row.Desc = values[posDic["Desc"]].Replace("{comma}", ",");
	}

	private static uint calcSecureHashed(uint a_hashValue)
	{
		// Must fold the same column as SetFieldValues for the comparison to hold.
		List.ForEach(delegate(l_GuildBuffFunction row)
		{
			a_hashValue = a_hashValue ^ (uint)row.GuildBuffFunction;
		});
 
		return a_hashValue;
	}
}
