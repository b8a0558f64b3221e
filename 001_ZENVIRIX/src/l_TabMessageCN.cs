/*
 * Keeps tab-name rows, each an integer TabId and a text TabName, in the static List, which
 * LoadFromCSV fills from comma-separated text with a header line. Only TabId goes into the
 * checksum secureHashedValue: SetFieldValues XORs it in during loading and calcSecureHashedRow
 * does the same when verifySecure refolds List from the seed. AddToForSecure and RemoveAt update
 * the checksum as rows change.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq.Expressions;
using UnityEngine;

[Serializable]
[Table("l_TabMessageCN")]
public class l_TabMessageCN
{
	/// <summary>
	/// Tab 아이디
	/// </summary>
	[SerializeField][ZENVIRIX.PacketSerializeField]
	private int tabId;
	[SerializeField][ZENVIRIX.PacketSerializeField]
	private string tabName;

	private static uint secureHashedValue;

	public int TabId
	{
	    get { return tabId; }
	    set { tabId = value; }
	}
	
	public string TabName
	{
	    get { return tabName; }
	    set { tabName = value; }
	}
	

	public static bool verifySecure()
	{
		uint fieldHashValue = (((uint)typeof(l_TabMessageCN).Name.GetHashCode() ) ^ 0xedb88320);
		return ((l_TabMessageCN.secureHashedValue == l_TabMessageCN.calcSecureHashed(fieldHashValue)));	
	}

	public static void AddToForSecure(l_TabMessageCN a_item)
	{
		l_TabMessageCN.secureHashedValue = l_TabMessageCN.calcSecureHashedRow(a_item, l_TabMessageCN.secureHashedValue);
		
		l_TabMessageCN.List.Add(a_item);
	}

	public static void RemoveAt(int idx)
	{
		// Only an index at or past Count is ignored; a negative index reaches List.RemoveAt, which
		// throws.
		if(l_TabMessageCN.List.Count <= idx)
		{
			return;
		}
			
		l_TabMessageCN.List.RemoveAt(idx);
		
		uint fieldHashValue = (((uint)typeof(l_TabMessageCN).Name.GetHashCode() ) ^ 0xedb88320);
		l_TabMessageCN.secureHashedValue = l_TabMessageCN.calcSecureHashed(fieldHashValue);
	}

	public static List<l_TabMessageCN> List { get; set; }

	public static void LoadFromCSV(string csv)
	{
		List<l_TabMessageCN> newObjectList = new List<l_TabMessageCN>();

		using (StringReader reader = new StringReader(csv)) {
			string headerReadLine = reader.ReadLine();
			Dictionary<string, int> posDic = new Dictionary<string, int>();
			int columnIndex = 0;
			// Maps each header name to its column position; a repeated name keeps the later
			// position.
			headerReadLine.Split(',').ToList().ForEach(s=>posDic[s]=columnIndex++);

            secureHashedValue = (((uint)typeof(l_TabMessageCN).Name.GetHashCode() ) ^ 0xedb88320);
           
			while(true)   
			{
				string line = reader.ReadLine();
				// Loading stops at the first empty line.
				if(string.IsNullOrEmpty(line))	break;

				string[] values = line.Split(',');
				l_TabMessageCN newObject = new l_TabMessageCN();
				SetFieldValues(newObject, posDic, values);

				newObjectList.Add(newObject);
			}
		}
		l_TabMessageCN.List = newObjectList;
	}

	private static uint calcSecureHashed(uint a_hashValue)
	{	
		l_TabMessageCN.List.ForEach(row => a_hashValue = l_TabMessageCN.calcSecureHashedRow(row, a_hashValue));
		
		return a_hashValue;
	}
	

	private static void SetFieldValues(l_TabMessageCN row, Dictionary<string, int> posDic, string[] values)
	{
					row.TabId = Convert.ToInt32(values[posDic["TabId"]]);
						// XOR ignores order, so two rows with the same TabId cancel out; for
						// example, from seed S, ids 4 and 4 leave S.
						secureHashedValue ^= (uint)row.TabId;
				    
					// Commas in the name are stored as {comma}, because the line was split on
					// every comma.
					row.TabName = values[posDic["TabName"]].Replace("{comma}", ",");
					    }

	/// <summary>
	/// Must cover the same fields that SetFieldValues XORs in, here only TabId.
	/// </summary>
	private static uint calcSecureHashedRow(l_TabMessageCN row, uint a_hashValue)
	{
		a_hashValue ^= (uint)row.TabId;
	
		return a_hashValue;
	}
}
