/*
 * Holds id and text rows parsed from headed CSV text in the static List, next to a static checksum
 * that LoadFromCSV seeds from the type name. Each later line becomes one row through
 * SetFieldValues. The new list replaces List only after every line parses, so an exception midway
 * leaves the old List in place. AddToForSecure, RemoveAt and verifySecure keep and check the
 * checksum, though no column of this table changes it.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using ZENVIRIX;
using System;


[System.Serializable]
[Table("l_EtcMessageUG")]
public class l_EtcMessageUG
{
	[SerializeField][PacketSerializeField]int id;
	[SerializeField][PacketSerializeField]string text;
	static uint secureHashedValue;
	[Key][Column(Order=0)][DatabaseGenerated(DatabaseGeneratedOption.None)]public int Id { get { return id; } set { id = value; } }
	public string Text { get { return text; } set { text = value; } }

	public static bool verifySecure()
	{
		// Uses the same seed expression as LoadFromCSV and RemoveAt; the three must stay identical
		// or the comparison fails. List must already be set, since a null List throws inside
		// calcSecureHashed.
		uint hashValue = (uint)(-306674912 ^ typeof(l_EtcMessageUG).Name.GetHashCode());
		return secureHashedValue == calcSecureHashed(hashValue);
	}

	public static void AddToForSecure(l_EtcMessageUG a_item)
	{
		secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
		l_EtcMessageUG.List.Add(a_item);
	}

	public static void RemoveAt(int idx)
	{
		if (l_EtcMessageUG.List.Count <= idx) return;
		l_EtcMessageUG.List.RemoveAt(idx);
		secureHashedValue = (uint)(-306674912 ^ typeof(l_EtcMessageUG).Name.GetHashCode());
		secureHashedValue = calcSecureHashed(secureHashedValue);
	}

	public static List<l_EtcMessageUG> List { get; set; }
	public static void LoadFromCSV(string csv)
	{
		List<l_EtcMessageUG> list = new List<l_EtcMessageUG>();
		using(StringReader reader = new StringReader(csv))
		{
			string line = reader.ReadLine();

			Dictionary<string,int> posDic = new Dictionary<string, int>();
			int i = 0;
			line.Split(',').ToList().ForEach( s => posDic[s] = i++);
			
			secureHashedValue = (uint)(-306674912 ^ typeof(l_EtcMessageUG).Name.GetHashCode());
			
			while((line = reader.ReadLine()) != null)
			{
				if(string.IsNullOrEmpty(line))break;

				l_EtcMessageUG row = new l_EtcMessageUG();
				SetFieldValues(row, posDic, line.Split(','));

				list.Add(row);
			}
		}

		l_EtcMessageUG.List = list;
	}

	static uint calcSecureHashed(uint a_hashValue)
	{
		List.ForEach (row => {
			a_hashValue = calcSecureHashedRow(row, a_hashValue);
		});
		return a_hashValue;
	}
	
	static void SetFieldValues(l_EtcMessageUG row, Dictionary<string, int> posDic, string[] values)
	{
		row.Id = Convert.ToInt32(values[posDic["Id"]]);
		row.Text = values[posDic["Text"]].Replace("{comma}", ",");

	}

	static uint calcSecureHashedRow(l_EtcMessageUG row, uint a_hashValue)
	{
	 
	    return a_hashValue;
	}
	
}
