/*
 * Loads speech lines keyed by Id from comma-separated text into the static List. It follows the
 * same header-position parsing and class-name seed as the other checksummed tables, but no column
 * is folded into the checksum.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using ZENVIRIX;
using System.Linq.Expressions;
using UnityEngine;

[System.Serializable]
[Table("l_Speech")]
public class l_Speech
{
	public l_Speech()
	{
	}

	[PacketSerializeField][SerializeField]
	int id;

	[PacketSerializeField][SerializeField]
	string speech;


#region Model
	[Column(Order = 0)]
	[Key]
	[DatabaseGenerated(DatabaseGeneratedOption.None)]
	public int Id {
		get{ return id; }
		set{ id = value; }
	}
	public string Speech {
		get{ return speech; }
		set{ speech = value; }
	}
#endregion


	private static uint secureHashedValue = 0;

	public static bool verifySecure()
	{
		uint hashValue = (uint)(typeof(l_Speech).Name.GetHashCode() ^ -306674912);
		return secureHashedValue == calcSecureHashed(hashValue);
	}




	public static List<l_Speech> List { get; set; }

	public static void LoadFromCSV(string csv)
	{
		var result = new List<l_Speech>();

		using (var reader = new StringReader(csv))
		{
			var headerLine = reader.ReadLine();
			var posDic = new Dictionary<string, int>();
			var pos = 0;
			headerLine.Split(',').ToList().ForEach(s => posDic[s] = pos++);
			// The seed is also the final stored value, because SetFieldValues folds nothing.
			secureHashedValue = (uint)(typeof(l_Speech).Name.GetHashCode() ^ -306674912);
			while (true)
			{
				var line = reader.ReadLine();
				if (string.IsNullOrEmpty(line)) break;
				var row = new l_Speech();
				SetFieldValues(row, posDic, line.Split(','));
				result.Add(row);
			}
		}

		List = result;
	}

	private static void SetFieldValues(l_Speech row, Dictionary<string, int> posDic, string[] values)
	{
		row.Id = System.Convert.ToInt32(values[posDic["Id"]]);
		// "{comma}" is turned back into commas, since real commas would have split the line.
		row.Speech = values[posDic["Speech"]].Replace("{comma}", ",");
	}

	private static uint calcSecureHashed(uint a_hashValue)
	{
		// Folds no column, so this returns the seed unchanged, which equals what LoadFromCSV
		// stored; List must be non-null.
		List.ForEach(delegate(l_Speech row)
		{
		});
 
		return a_hashValue;
	}
}
