/*
 * Holds one message row, an Id and a Name, of a table loaded from CSV text into a static List. It
 * offers the same checksum entry points as the other tables. LoadFromCSV maps header names to
 * positions and fills each row by column name, turning {comma} back into commas.
 */
using System.Collections.Generic;
using System;
using System.IO;
using System.Linq;
using UnityEngine;


[Serializable]
[Table("l_MonsterMessageCN")]
public class l_MonsterMessageCN
{
	[SerializeField][ZENVIRIX.PacketSerializeField]
	int id;
	[SerializeField][ZENVIRIX.PacketSerializeField]
	string name;
	[Column(Order = 0), Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
	public int Id { get { return id; } set {id = value;} }
	public string Name { get { return name; } set {name = value;} }

	/// <summary>
	/// calcSecureHashedRow adds nothing, so after LoadFromCSV this stays at the type-name seed and
	/// verifySecure compares the seed with itself. Before loading, verifySecure throws because List
	/// is null.
	/// </summary>
	static uint secureHashedValue = 0;
	public static bool verifySecure()
	{
		var ret = (uint)(0xEDB88320 ^ typeof(l_MonsterMessageCN).Name.GetHashCode());
		return secureHashedValue == calcSecureHashed(ret);
	}

	public static void AddToForSecure(l_MonsterMessageCN a_item)
	{
		secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
		List.Add(a_item);
	}

	public static void RemoveAt(int idx)
	{
		// Indices at or past Count are ignored, while a negative one throws from List.RemoveAt.
		if( List.Count <= idx )
			return;
		List.RemoveAt(idx);
		secureHashedValue = (uint)(0xEDB88320 ^ typeof(l_MonsterMessageCN).Name.GetHashCode());
		secureHashedValue = calcSecureHashed(secureHashedValue);
	}

	public static List<l_MonsterMessageCN> List { get; set; }

	public static void LoadFromCSV(string csv)
	{
		List<l_MonsterMessageCN> temp_List = new List<l_MonsterMessageCN>();
		using (StringReader reader = new StringReader(csv))
		{
			string headerLine = reader.ReadLine();
			var posDic = new Dictionary<string, int>();
			int idx = 0;
			headerLine.Split(',').ToList().ForEach(s => posDic[s] = idx++);
			secureHashedValue = (uint)(0xEDB88320 ^ typeof(l_MonsterMessageCN).Name.GetHashCode());
			while (true)
			{
				string line = reader.ReadLine();
				// Rows end at the first empty line or at the end of the text.
				if( string.IsNullOrEmpty(line) )
					break;
				
				l_MonsterMessageCN l_MonsterMessageCN_row = new l_MonsterMessageCN();
				SetFieldValues(l_MonsterMessageCN_row, posDic, line.Split(','));
				
				temp_List.Add(l_MonsterMessageCN_row);
			}
		}

		List = temp_List;	
	}

	static uint calcSecureHashed(uint a_hashValue)
	{
		List.ForEach(row =>
		{
			a_hashValue = calcSecureHashedRow(row, a_hashValue);
		});

		return a_hashValue;
	}

	static void SetFieldValues(l_MonsterMessageCN row, Dictionary<string, int> posDic, string[] values)
	{
		row.Id = Convert.ToInt32(values[posDic["Id"]]);
		row.Name = values[posDic["Name"]].Replace("{comma}", ",");
	}

	/// <summary>
	/// Neither column is hashed, so the running value passes through unchanged for every row.
	/// </summary>
	static uint calcSecureHashedRow(l_MonsterMessageCN row, uint a_hashValue)
	{
		
		return a_hashValue;
	}
}
