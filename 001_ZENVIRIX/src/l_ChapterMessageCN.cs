	/*
	 * Loads id and name rows from CSV into the static List, with the same checksum methods as the
	 * other tables. calcSecureHashedRow folds nothing, so secureHashedValue stays equal to the
	 * class-name seed. As a result verifySecure returns true whenever List has been loaded, and
	 * AddToForSecure and RemoveAt in effect only add and remove rows.
	 */
	using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using ZENVIRIX;
using UnityEngine;

[Serializable]
[Table("l_ChapterMessageCN")]
public class l_ChapterMessageCN {
	[PacketSerializeField, SerializeField] private int id;
	[PacketSerializeField, SerializeField] private string name;

	public l_ChapterMessageCN ()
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
		if (secureHashedValue != calcSecureHashed((uint)(-306674912 ^ typeof(l_ChapterMessageCN).Name.GetHashCode())))
		{
			return false;
		}
		
		return true;
	}

	
	public static void AddToForSecure(l_ChapterMessageCN a_item) 
	{ 
		secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
		List.Add(a_item); 
	}
	
	/// <summary>
	/// An index at or past Count is ignored; a negative index throws ArgumentOutOfRangeException
	/// from List.RemoveAt.
	/// </summary>
	public static void RemoveAt(int idx)
	{
		if(List.Count <= idx) return;
		List.RemoveAt(idx);
		
		secureHashedValue = (uint)(-306674912 ^ typeof(l_ChapterMessageCN).Name.GetHashCode());
		secureHashedValue = calcSecureHashed(secureHashedValue);
	}

	public static List<l_ChapterMessageCN> List { get; set; }

	public static void LoadFromCSV(string csv)
	{
		var list = new List<l_ChapterMessageCN>();

		using (var reader = new System.IO.StringReader(csv))
		{
			var header = reader.ReadLine();
			var posDic = new Dictionary<string, int>(); int pos = 0;
			// The CSV needs Id and Name columns in any order; if a name repeats, its last position
			// wins.
			header.Split(',').ToList().ForEach(s => posDic[s] = pos++);
			
			secureHashedValue = (uint)(-306674912 ^ typeof(l_ChapterMessageCN).Name.GetHashCode());
			while (true)
			{
				var line = reader.ReadLine();
				// Reading ends at the first empty line, so rows after a blank line are not loaded.
				if (string.IsNullOrEmpty(line)) break;
			
				var values = line.Split(',');
				var row = new l_ChapterMessageCN();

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
	
	static void SetFieldValues(l_ChapterMessageCN row, Dictionary<string, int> posDic, string[] values)
	{
		row.Id = Convert.ToInt32(values[posDic["Id"]]);
		// Commas in a name are stored as {comma} because rows are split on every comma.
		row.Name = values[posDic["Name"]].Replace("{comma}", ",");
	}

	/// <summary>
	/// Returns a_hashValue unchanged, so no field of a row affects the checksum.
	/// </summary>
	static uint calcSecureHashedRow(l_ChapterMessageCN row, uint a_hashValue)
	{

		return a_hashValue;
	}
}
