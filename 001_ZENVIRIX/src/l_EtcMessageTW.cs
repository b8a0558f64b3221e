/*
 * Loads a table of id and text rows from CSV text into the static List and keeps a static
 * checksum, secureHashedValue, beside it. LoadFromCSV resets the checksum to a seed built from the
 * type name and swaps in a fresh list. AddToForSecure and RemoveAt edit List and keep the checksum
 * in step, and verifySecure rebuilds the value from the seed over List and compares it. No column
 * of this table enters the checksum, so it stays equal to the seed.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using ZENVIRIX;
using System;


[System.Serializable]
[Table("l_EtcMessageTW")]
public class l_EtcMessageTW
{
	[SerializeField][PacketSerializeField]int id;
	[SerializeField][PacketSerializeField]string text;
	static uint secureHashedValue;
	[Key][Column(Order=0)][DatabaseGenerated(DatabaseGeneratedOption.None)]public int Id { get { return id; } set { id = value; } }
	public string Text { get { return text; } set { text = value; } }

	public static bool verifySecure()
	{
		uint hashValue = (uint)(-306674912 ^ typeof(l_EtcMessageTW).Name.GetHashCode());
		return secureHashedValue == calcSecureHashed(hashValue);
	}

	public static void AddToForSecure(l_EtcMessageTW a_item)
	{
		secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
		l_EtcMessageTW.List.Add(a_item);
	}

	public static void RemoveAt(int idx)
	{
		if (l_EtcMessageTW.List.Count <= idx) return;
		l_EtcMessageTW.List.RemoveAt(idx);
		secureHashedValue = (uint)(-306674912 ^ typeof(l_EtcMessageTW).Name.GetHashCode());
		secureHashedValue = calcSecureHashed(secureHashedValue);
	}

	public static List<l_EtcMessageTW> List { get; set; }
	public static void LoadFromCSV(string csv)
	{
		List<l_EtcMessageTW> list = new List<l_EtcMessageTW>();
		using(StringReader reader = new StringReader(csv))
		{
			string line = reader.ReadLine();

			Dictionary<string,int> posDic = new Dictionary<string, int>();
			int i = 0;
			// Maps each header name to its column index, so a header of Id,Text gives Id 0 and
			// Text 1. A repeated name keeps its last index, and an empty csv leaves line null, so
			// Split throws.
			line.Split(',').ToList().ForEach( s => posDic[s] = i++);
			
			secureHashedValue = (uint)(-306674912 ^ typeof(l_EtcMessageTW).Name.GetHashCode());
			
			while((line = reader.ReadLine()) != null)
			{
				if(string.IsNullOrEmpty(line))break;

				l_EtcMessageTW row = new l_EtcMessageTW();
				SetFieldValues(row, posDic, line.Split(','));

				list.Add(row);
			}
		}

		l_EtcMessageTW.List = list;
	}

	static uint calcSecureHashed(uint a_hashValue)
	{
		List.ForEach (row => {
			a_hashValue = calcSecureHashedRow(row, a_hashValue);
		});
		return a_hashValue;
	}
	
	static void SetFieldValues(l_EtcMessageTW row, Dictionary<string, int> posDic, string[] values)
	{
		row.Id = Convert.ToInt32(values[posDic["Id"]]);
		row.Text = values[posDic["Text"]].Replace("{comma}", ",");

	}

	static uint calcSecureHashedRow(l_EtcMessageTW row, uint a_hashValue)
	{
	 
	    return a_hashValue;
	}
	
}
