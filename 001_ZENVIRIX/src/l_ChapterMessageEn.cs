	/*
	 * Loads id and name rows from CSV into the static List and keeps the checksum methods shared
	 * by the other tables. Because calcSecureHashedRow returns its input unchanged, the checksum
	 * never moves from the class-name seed. verifySecure therefore succeeds once List is loaded,
	 * and AddToForSecure and RemoveAt reduce to plain list edits.
	 */
	using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using ZENVIRIX;
using UnityEngine;

[Serializable]
[Table("l_ChapterMessageEn")]
public class l_ChapterMessageEn {
	[PacketSerializeField, SerializeField] private int id;
	[PacketSerializeField, SerializeField] private string name;

	public l_ChapterMessageEn ()
	{
	}

	[DatabaseGenerated(DatabaseGeneratedOption.None), Key, Column(Order = 0)]
	public int Id {
		get {
			return id;
		}
		set {
			id = value;
		}
	}

	public string Name {
		get {
			return name;
		}
		set {
			name = value;
		}
	}

	private static uint secureHashedValue;
	public static bool verifySecure()
	{
		if (secureHashedValue != calcSecureHashed((uint)(-306674912 ^ typeof(l_ChapterMessageEn).Name.GetHashCode())))
		{
			return false;
		}
		
		return true;
	}

	
	public static void AddToForSecure(l_ChapterMessageEn a_item) 
	{ 
		secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
		List.Add(a_item); 
	}
	
	/// <summary>
	/// Indexes at or past Count do nothing; a negative one reaches List.RemoveAt and throws.
	/// </summary>
	public static void RemoveAt(int idx)
	{
		if(List.Count <= idx) return;
		List.RemoveAt(idx);
		
		secureHashedValue = (uint)(-306674912 ^ typeof(l_ChapterMessageEn).Name.GetHashCode());
		secureHashedValue = calcSecureHashed(secureHashedValue);
	}

	public static List<l_ChapterMessageEn> List { get; set; }

	public static void LoadFromCSV(string csv)
	{
		var list = new List<l_ChapterMessageEn>();

		using (var reader = new System.IO.StringReader(csv))
		{
			var header = reader.ReadLine();
			var posDic = new Dictionary<string, int>(); int pos = 0;
			// Maps header names to column positions, so Id and Name may sit in any order. A
			// missing one throws KeyNotFoundException while rows are parsed.
			header.Split(',').ToList().ForEach(s => posDic[s] = pos++);
			
			secureHashedValue = (uint)(-306674912 ^ typeof(l_ChapterMessageEn).Name.GetHashCode());
			while (true)
			{
				var line = reader.ReadLine();
				// A blank line ends the read, and any later rows are skipped.
				if (string.IsNullOrEmpty(line)) break;
			
				var values = line.Split(',');
				var row = new l_ChapterMessageEn();

				SetFieldValues(row, posDic, values);

				list.Add(row);
			}
		}

		List = list;
	}

	static uint calcSecureHashed(uint a_hashValue)
	{
		List.ForEach(row =>
		             {
			a_hashValue = calcSecureHashedRow(row, a_hashValue);
			return;
		});

		return a_hashValue;
	}
	
	static void SetFieldValues(l_ChapterMessageEn row, Dictionary<string, int> posDic, string[] values)
	{
		row.Id = Convert.ToInt32(values[posDic["Id"]]);
		// {comma} is turned back into a comma, since a plain split on commas would otherwise cut
		// the name.
		row.Name = values[posDic["Name"]].Replace("{comma}", ",");
	}

	/// <summary>
	/// Folds nothing and hands back a_hashValue as given, which keeps the checksum at its seed.
	/// </summary>
	static uint calcSecureHashedRow(l_ChapterMessageEn row, uint a_hashValue)
	{

		return a_hashValue;
	}
}
