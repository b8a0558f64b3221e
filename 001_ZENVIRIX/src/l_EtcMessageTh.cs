/*
 * Reads id and text rows from CSV text whose first line names the columns, stores them in the
 * static List, and tracks a static checksum seeded from the type name. SetFieldValues fills one
 * row per line. calcSecureHashedRow leaves the value untouched for these rows, so verifySecure is
 * true exactly when secureHashedValue still equals the seed. RemoveAt and AddToForSecure change
 * List and then reset or fold the checksum.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using ZENVIRIX;
using System;


[System.Serializable]
[Table("l_EtcMessageTh")]
public class l_EtcMessageTh
{
	[SerializeField][PacketSerializeField]int id;
	[SerializeField][PacketSerializeField]string text;
	static uint secureHashedValue;
	[Key][Column(Order=0)][DatabaseGenerated(DatabaseGeneratedOption.None)]public int Id { get { return id; } set { id = value; } }
	public string Text { get { return text; } set { text = value; } }

	public static bool verifySecure()
	{
		uint hashValue = (uint)(-306674912 ^ typeof(l_EtcMessageTh).Name.GetHashCode());
		return secureHashedValue == calcSecureHashed(hashValue);
	}

	public static void AddToForSecure(l_EtcMessageTh a_item)
	{
		secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
		l_EtcMessageTh.List.Add(a_item);
	}

	public static void RemoveAt(int idx)
	{
		// An idx at or past Count returns with nothing changed; a negative idx is passed on, and
		// List.RemoveAt throws.
		if (l_EtcMessageTh.List.Count <= idx) return;
		l_EtcMessageTh.List.RemoveAt(idx);
		secureHashedValue = (uint)(-306674912 ^ typeof(l_EtcMessageTh).Name.GetHashCode());
		secureHashedValue = calcSecureHashed(secureHashedValue);
	}

	public static List<l_EtcMessageTh> List { get; set; }
	public static void LoadFromCSV(string csv)
	{
		List<l_EtcMessageTh> list = new List<l_EtcMessageTh>();
		using(StringReader reader = new StringReader(csv))
		{
			string line = reader.ReadLine();

			Dictionary<string,int> posDic = new Dictionary<string, int>();
			int i = 0;
			line.Split(',').ToList().ForEach( s => posDic[s] = i++);
			
			secureHashedValue = (uint)(-306674912 ^ typeof(l_EtcMessageTh).Name.GetHashCode());
			
			while((line = reader.ReadLine()) != null)
			{
				if(string.IsNullOrEmpty(line))break;

				l_EtcMessageTh row = new l_EtcMessageTh();
				SetFieldValues(row, posDic, line.Split(','));

				list.Add(row);
			}
		}

		l_EtcMessageTh.List = list;
	}

	static uint calcSecureHashed(uint a_hashValue)
	{
		List.ForEach (row => {
			a_hashValue = calcSecureHashedRow(row, a_hashValue);
		});
		return a_hashValue;
	}
	
	static void SetFieldValues(l_EtcMessageTh row, Dictionary<string, int> posDic, string[] values)
	{
		row.Id = Convert.ToInt32(values[posDic["Id"]]);
		// Commas inside a value are stored as {comma} so they do not split the line; this puts
		// them back, so Hi{comma} there becomes Hi, there.
		row.Text = values[posDic["Text"]].Replace("{comma}", ",");

	}

	static uint calcSecureHashedRow(l_EtcMessageTh row, uint a_hashValue)
	{
	 
	    return a_hashValue;
	}
	
}
