/*
 * Parses id and text rows from CSV text into the static List and keeps a static checksum with
 * them. LoadFromCSV sets the checksum to a seed from the type name, and RemoveAt recomputes it
 * over the rows that are left. AddToForSecure folds in each new row before appending it, and
 * verifySecure recomputes the value and compares. Rows of this table leave the checksum unchanged.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using ZENVIRIX;
using System;


[System.Serializable]
[Table("l_EtcMessageVi")]
public class l_EtcMessageVi
{
	[SerializeField][PacketSerializeField]int id;
	[SerializeField][PacketSerializeField]string text;
	static uint secureHashedValue;
	[Key][Column(Order=0)][DatabaseGenerated(DatabaseGeneratedOption.None)]public int Id { get { return id; } set { id = value; } }
	public string Text { get { return text; } set { text = value; } }

	public static bool verifySecure()
	{
		uint hashValue = (uint)(-306674912 ^ typeof(l_EtcMessageVi).Name.GetHashCode());
		return secureHashedValue == calcSecureHashed(hashValue);
	}

	public static void AddToForSecure(l_EtcMessageVi a_item)
	{
		// Folding first and then adding gives the same value a full recompute over List would,
		// because the per-row step does not depend on order. List must not be null.
		secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
		l_EtcMessageVi.List.Add(a_item);
	}

	public static void RemoveAt(int idx)
	{
		if (l_EtcMessageVi.List.Count <= idx) return;
		l_EtcMessageVi.List.RemoveAt(idx);
		secureHashedValue = (uint)(-306674912 ^ typeof(l_EtcMessageVi).Name.GetHashCode());
		secureHashedValue = calcSecureHashed(secureHashedValue);
	}

	public static List<l_EtcMessageVi> List { get; set; }
	public static void LoadFromCSV(string csv)
	{
		List<l_EtcMessageVi> list = new List<l_EtcMessageVi>();
		using(StringReader reader = new StringReader(csv))
		{
			string line = reader.ReadLine();

			Dictionary<string,int> posDic = new Dictionary<string, int>();
			int i = 0;
			line.Split(',').ToList().ForEach( s => posDic[s] = i++);
			
			secureHashedValue = (uint)(-306674912 ^ typeof(l_EtcMessageVi).Name.GetHashCode());
			
			while((line = reader.ReadLine()) != null)
			{
				if(string.IsNullOrEmpty(line))break;

				l_EtcMessageVi row = new l_EtcMessageVi();
				SetFieldValues(row, posDic, line.Split(','));

				list.Add(row);
			}
		}

		l_EtcMessageVi.List = list;
	}

	static uint calcSecureHashed(uint a_hashValue)
	{
		List.ForEach (row => {
			a_hashValue = calcSecureHashedRow(row, a_hashValue);
		});
		return a_hashValue;
	}
	
	static void SetFieldValues(l_EtcMessageVi row, Dictionary<string, int> posDic, string[] values)
	{
		// Convert.ToInt32 throws on text that is not a whole number in Int32 range, and the posDic
		// lookup throws if the header lacks the column.
		row.Id = Convert.ToInt32(values[posDic["Id"]]);
		row.Text = values[posDic["Text"]].Replace("{comma}", ",");

	}

	static uint calcSecureHashedRow(l_EtcMessageVi row, uint a_hashValue)
	{
	 
	    return a_hashValue;
	}
	
}
