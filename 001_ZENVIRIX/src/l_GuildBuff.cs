/*
 * Loads guild buff rows from CSV text into the static List and keeps a running XOR checksum of
 * their integer fields. LoadFromCSV seeds the checksum from the type name, and SetFieldValues
 * folds each parsed row into it. AddToForSecure and RemoveAt keep the checksum in step with List,
 * and verifySecure recomputes it over List and compares the two. List is null until LoadFromCSV
 * runs or it is assigned, so the other static methods need that first.
 */
using System.Collections.Generic;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.IO;
using System.Linq;
using UnityEngine;

[Serializable()]
[Table("l_GuildBuff")]
public class l_GuildBuff {

	[SerializeField] [ZENVIRIX.PacketSerializeField] int id;

	[SerializeField]	[ZENVIRIX.PacketSerializeField] int guildBuffType;

	[SerializeField]	[ZENVIRIX.PacketSerializeField] int guildBuffLevel;

	[SerializeField]	[ZENVIRIX.PacketSerializeField] int guildBuffFunction1;

	[SerializeField]	[ZENVIRIX.PacketSerializeField] int guildBuffFunction2;

	[SerializeField]	[ZENVIRIX.PacketSerializeField] int guildBuffKeepTime;

	[SerializeField]	[ZENVIRIX.PacketSerializeField] int needGuildPoint;

	[SerializeField]	[ZENVIRIX.PacketSerializeField] int needGuildGold;

	[SerializeField]	[ZENVIRIX.PacketSerializeField] int textId;

	[Column(Order = 0), DatabaseGenerated(DatabaseGeneratedOption.None), Key]
	public int Id
	{
		get{
			return id;
		}
		set{
			id = value;
		}
	}

	public int GuildBuffType
	{
		get{
			return guildBuffType;
		}
		set{
			guildBuffType = value;
		}
	}

	public int GuildBuffLevel
	{
		get{
			return guildBuffLevel;
		}
		set{
			guildBuffLevel = value;
		}
	}

	public int GuildBuffFunction1
	{
		get{
			return guildBuffFunction1;
		}
		set{
			guildBuffFunction1 = value;
		}
	}

	public int GuildBuffFunction2
	{
		get{
			return guildBuffFunction2;
		}
		set{
			guildBuffFunction2 = value;
		}
	}

	public int GuildBuffKeepTime
	{
		get{
			return guildBuffKeepTime;
		}
		set{
			guildBuffKeepTime = value;
		}
	}

	public int NeedGuildPoint
	{
		get{
			return needGuildPoint;
		}
		set{
			needGuildPoint = value;
		}
	}

	public int NeedGuildGold
	{
		get{
			return needGuildGold;
		}
		set{
			needGuildGold = value;
		}
	}

	public int TextId
	{
		get{
			return textId;
		}
		set{
			textId = value;
		}
	}

	/// <summary>
	/// Holds the seed XOR the eight non-Id fields of every row. For example, one row with
	/// GuildBuffType 1, GuildBuffLevel 2 and all other fields 0 gives seed ^ 3. Two rows with
	/// identical fields cancel each other out.
	/// </summary>
	static uint secureHashedValue;

	public static bool verifySecure()
	{
		uint hashValue = (uint)(-306674912 ^ typeof(l_GuildBuff).Name.GetHashCode());
		// An edit made through a property setter changes only the recomputed side, so this returns
		// false unless the XOR differences happen to cancel.
		return secureHashedValue == calcSecureHashed(hashValue);
	}
	public static void AddToForSecure(l_GuildBuff a_item)
	{
		secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
		List.Add(a_item);
	}
	public static void RemoveAt(int idx)
	{
		// An idx at or past Count returns with nothing changed; a negative idx passes this check,
		// and List.RemoveAt then throws.
		if (List.Count <= idx)
			return;
		List.RemoveAt(idx);
		// The checksum is rebuilt from the seed over the remaining rows rather than adjusted for
		// the removed one.
		secureHashedValue = (uint)(-306674912 ^ typeof(l_GuildBuff).Name.GetHashCode());
		secureHashedValue = calcSecureHashed(secureHashedValue);
	}
	public static List<l_GuildBuff> List { get; set;}
	public static void LoadFromCSV(string csv)
	{
		List<l_GuildBuff> res = new List<l_GuildBuff>();

		using(var reader = new StringReader(csv)){
			var header_line = reader.ReadLine();
			var posDic = new Dictionary<string, int>();

			int i = 0;
			// Maps each header name to its column index; if a name repeats, its last index wins.
			// An empty csv gives a null header_line, and Split then throws.
			header_line.Split(',').ToList().ForEach(s =>	posDic[s] = i++);

			secureHashedValue = (uint)(-306674912 ^ typeof(l_GuildBuff).Name.GetHashCode());
			while(true){
				string line = reader.ReadLine();
				// Stops at the first empty line, so rows after a blank line are never loaded.
				if(string.IsNullOrEmpty(line)) break;

				var row = new l_GuildBuff();
				SetFieldValues(row, posDic, line.Split(','));
				res.Add(row);
			}
		}

		// List is assigned only after every line parses, so an exception partway through the file
		// leaves the previous List in place.
		List = res;
	}

	static uint calcSecureHashed(uint a_hashValue)
	{
		List.ForEach(row =>
			a_hashValue = calcSecureHashedRow(row, a_hashValue));
		return a_hashValue;
	}

	static void SetFieldValues(l_GuildBuff row, Dictionary<string, int> posDic, string[] values)
	{
			// A missing header name raises KeyNotFoundException and a short line raises
			// IndexOutOfRangeException. Non-numeric or out-of-range text makes Convert.ToInt32
			// throw. Id is not folded into the checksum.
			row.Id = Convert.ToInt32(values[posDic["Id"]]);
			row.GuildBuffType = Convert.ToInt32(values[posDic["GuildBuffType"]]);
			secureHashedValue ^= (uint)row.GuildBuffType;
			row.GuildBuffLevel = Convert.ToInt32(values[posDic["GuildBuffLevel"]]);
			secureHashedValue ^= (uint)row.GuildBuffLevel;
			row.GuildBuffFunction1 = Convert.ToInt32(values[posDic["GuildBuffFunction1"]]);
			secureHashedValue ^= (uint)row.GuildBuffFunction1;
			row.GuildBuffFunction2 = Convert.ToInt32(values[posDic["GuildBuffFunction2"]]);
			secureHashedValue ^= (uint)row.GuildBuffFunction2;
			row.GuildBuffKeepTime = Convert.ToInt32(values[posDic["GuildBuffKeepTime"]]);
			secureHashedValue ^= (uint)row.GuildBuffKeepTime;
			row.NeedGuildPoint = Convert.ToInt32(values[posDic["NeedGuildPoint"]]);
			secureHashedValue ^= (uint)row.NeedGuildPoint;
			row.NeedGuildGold = Convert.ToInt32(values[posDic["NeedGuildGold"]]);
			secureHashedValue ^= (uint)row.NeedGuildGold;
			row.TextId = Convert.ToInt32(values[posDic["TextId"]]);
			secureHashedValue ^= (uint)row.TextId;
	}

	static uint calcSecureHashedRow(l_GuildBuff row, uint a_hashValue)
	{
		// The casts reinterpret negatives, so -1 contributes 0xFFFFFFFF. These are the same eight
		// fields that SetFieldValues folds in, which keeps the load-time and recomputed checksums
		// equal.
		a_hashValue ^= (uint)row.GuildBuffType;
		a_hashValue ^= (uint)row.GuildBuffLevel;
		a_hashValue ^= (uint)row.GuildBuffFunction1;
		a_hashValue ^= (uint)row.GuildBuffFunction2;
		a_hashValue ^= (uint)row.GuildBuffKeepTime;
		a_hashValue ^= (uint)row.NeedGuildPoint;
		a_hashValue ^= (uint)row.NeedGuildGold;
		a_hashValue ^= (uint)row.TextId;
		return a_hashValue;
	}

}
