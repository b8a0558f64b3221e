/*
 * Loads localized guild buff text rows from CSV into the static List: one object per data line,
 * each with an integer Id and three strings. Each line is split on every comma, so text stores
 * literal commas as {comma}, and SetFieldValues restores them after the split. The checksum kept
 * by LoadFromCSV, AddToForSecure and RemoveAt never moves from the type-name seed. List stays null
 * until it is loaded or assigned.
 */
using System.Collections.Generic;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.IO;
using System.Linq;
using UnityEngine;

[Serializable()]
[Table("l_GuildBuffMessageCN")]
public class l_GuildBuffMessageCN {

	[SerializeField] [ZENVIRIX.PacketSerializeField] int id;

	[SerializeField] [ZENVIRIX.PacketSerializeField] string titleText;

	[SerializeField]	[ZENVIRIX.PacketSerializeField] string basicDesc;

	[SerializeField]	[ZENVIRIX.PacketSerializeField] string enhenceDesc;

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

	public string TitleText
	{
		get{
			return titleText;
		}
		set{
			titleText = value;
		}
	}

	public string BasicDesc
	{
		get{
			return basicDesc;
		}
		set{
			basicDesc = value;
		}
	}

	public string EnhenceDesc
	{
		get{
			return enhenceDesc;
		}
		set{
			enhenceDesc = value;
		}
	}

	static uint secureHashedValue;

	public static bool verifySecure()
	{
		uint hashValue = (uint)(-306674912 ^ typeof(l_GuildBuffMessageCN).Name.GetHashCode());
		return secureHashedValue == calcSecureHashed(hashValue);
	}
	public static void AddToForSecure(l_GuildBuffMessageCN a_item)
	{
		secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
		List.Add(a_item);
	}
	public static void RemoveAt(int idx)
	{
		// An idx at or past Count returns with nothing changed; a negative idx throws from
		// List.RemoveAt.
		if (List.Count <= idx)
			return;
		List.RemoveAt(idx);
		secureHashedValue = (uint)(-306674912 ^ typeof(l_GuildBuffMessageCN).Name.GetHashCode());
		secureHashedValue = calcSecureHashed(secureHashedValue);
	}
	public static List<l_GuildBuffMessageCN> List { get; set;}
	public static void LoadFromCSV(string csv)
	{
		List<l_GuildBuffMessageCN> res = new List<l_GuildBuffMessageCN>();

		using(var reader = new StringReader(csv)){
			var header_line = reader.ReadLine();
			var posDic = new Dictionary<string, int>();

			int i = 0;
			// Maps each header name to its column index, and a repeated name keeps its last index.
			// An empty csv leaves header_line null, so Split throws.
			header_line.Split(',').ToList().ForEach(s =>	posDic[s] = i++);

			secureHashedValue = (uint)(-306674912 ^ typeof(l_GuildBuffMessageCN).Name.GetHashCode());
			while(true){
				string line = reader.ReadLine();
				// Rows after the first blank line are not read.
				if(string.IsNullOrEmpty(line)) break;

				var row = new l_GuildBuffMessageCN();
				SetFieldValues(row, posDic, line.Split(','));
				res.Add(row);
			}
		}

		// List is replaced only once every line has parsed.
		List = res;
	}

	static uint calcSecureHashed(uint a_hashValue)
	{
		List.ForEach(row =>
			a_hashValue = calcSecureHashedRow(row, a_hashValue));
		return a_hashValue;
	}

	static void SetFieldValues(l_GuildBuffMessageCN row, Dictionary<string, int> posDic, string[] values)
	{
			// A header missing any of these four names raises KeyNotFoundException, and Id text
			// that is not an int makes Convert.ToInt32 throw.
			row.Id = Convert.ToInt32(values[posDic["Id"]]);
			row.TitleText = values[posDic["TitleText"]].Replace("{comma}", ",");
			row.BasicDesc = values[posDic["BasicDesc"]].Replace("{comma}", ",");
			row.EnhenceDesc = values[posDic["EnhenceDesc"]].Replace("{comma}", ",");
	}

	static uint calcSecureHashedRow(l_GuildBuffMessageCN row, uint a_hashValue)
	{
		// No field is folded in, so verifySecure stays true however the rows or their text change.
		return a_hashValue;
	}

}
