/*
 * Holds rows of a Chinese skill tab message table, each a tab id and a tab name, parsed from CSV
 * into the static List. A running XOR of a seed and every TabId is kept in secureHashedValue.
 * LoadFromCSV builds it, AddToForSecure and RemoveAt maintain it, and verifySecure recomputes it
 * from List to check that they still match. List must be set before any of the other static
 * methods, which all read it.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;
using UnityEngine.SceneManagement;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using ZENVIRIX;




[Serializable]
[Table("l_SkillTabMessageCN")]
public class l_SkillTabMessageCN {

	[PacketSerializeField,SerializeField]
	private int tabId;
	[SerializeField,PacketSerializeField]
	private String tabName;
	/// <summary>
	/// TabId carries no key attributes here, unlike the other tables' ids, but it is still the one
	/// field fed into the checksum.
	/// </summary>
	public int TabId {
		get{return tabId;}
		set{tabId=value;}
	}

	public String TabName {
		get{return tabName;}
		set{tabName=value;}
	}



	/************************************************************************/
	/* Static Things                                                        */
	/************************************************************************/
	private static uint secureHashedValue = 0;

	/// <summary>
	/// Rebuilds seed XOR every TabId in List and compares it with the stored value; the result does
	/// not depend on row order.
	/// </summary>
	public static bool verifySecure()
	{
		uint hashValue = (uint)(0xEDB88320 ^ typeof(l_SkillTabMessageCN).Name.GetHashCode());
		return secureHashedValue == calcSecureHashed(hashValue);
	}

	/// <summary>
	/// Updates the checksum and then appends the row; List must already be assigned.
	/// </summary>
	public static void AddToForSecure(l_SkillTabMessageCN a_item)
	{
		secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
		List.Add(a_item);
	}

	/// <summary>
	/// Indexes at or past Count return unchanged; negative ones throw from List.RemoveAt, and a
	/// removal rebuilds the checksum.
	/// </summary>
	public static void RemoveAt(int idx)
	{
		if (List.Count <= idx)
		{
			return;
		}

		List.RemoveAt(idx);

		secureHashedValue = (uint)(0xEDB88320 ^ typeof(l_SkillTabMessageCN).Name.GetHashCode());
		secureHashedValue = calcSecureHashed(secureHashedValue);
	}

	public static List<l_SkillTabMessageCN> List
	{
		get;
		set;
	}

	/// <summary>
	/// Columns are located by header name, rows end at the first empty line, and List is assigned
	/// only after all rows have parsed.
	/// </summary>
	public static void LoadFromCSV(string csv)
	{
		var ret = new List<l_SkillTabMessageCN>();
		using (var reader = new StringReader(csv))
		{
			string heder = reader.ReadLine();
			Dictionary<string, int> posDic = new Dictionary<string, int>();
			{
				int idx = 0;
				heder.Split(',').ToList().ForEach(s =>{posDic[s] = idx;++idx;});
			}

			// The seed matches the expression in verifySecure and RemoveAt.
			secureHashedValue = (uint)(0xEDB88320 ^ typeof(l_SkillTabMessageCN).Name.GetHashCode());
			while(true)
			{
				string heder2 = reader.ReadLine();
				if(string.IsNullOrEmpty(heder2))
				{
					break;
				}
				var row = new l_SkillTabMessageCN();
				SetFieldValues(row, posDic, heder2.Split(','));
				ret.Add(row);
			}
		}

		List = ret;
	}

	private static uint calcSecureHashed(uint a_hashValue)
	{
		List.ForEach(row =>{
			a_hashValue = calcSecureHashedRow(row, a_hashValue);
		});

		return a_hashValue;
	}
	
	/// <summary>
	/// "{comma}" in the name becomes a comma again, because a literal one would have split the
	/// line. A non-numeric TabId throws FormatException.
	/// </summary>
	private static void SetFieldValues(l_SkillTabMessageCN row,Dictionary<string, int> posDic,string[] values)
	{
		row.TabId = Convert.ToInt32(values[posDic["TabId"]]);
		secureHashedValue ^= (uint)row.TabId;
		row.TabName = values[posDic["TabName"]].Replace("{comma}", ",");
	}

	/// <summary>
	/// Matches SetFieldValues field for field. Tab ids 1 and 2 shift the value by 1 ^ 2 = 3.
	/// </summary>
	private static uint calcSecureHashedRow(l_SkillTabMessageCN row,uint a_hashValue)
	{
		a_hashValue ^= (uint)row.TabId;
		return a_hashValue;
	}
}
