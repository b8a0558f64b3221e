/*
 * Loads the l_ErrorMessageJa table of Text and TitleText strings from CSV into the static List,
 * alongside a checksum in secureHashedValue. The checksum starts from the constant XORed with the
 * class name's hash, and no column of this table changes it. So after loading, adding or removing,
 * verifySecure compares the seed with itself.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using ZENVIRIX;
using System.IO;

public partial class l_ErrorMessageJa
{
	private static uint secureHashedValue = 0;

	public static bool verifySecure()
	{
		uint hashValue = (uint)(0xEDB88320 ^ typeof(l_ErrorMessageJa).Name.GetHashCode());

		return (secureHashedValue == calcSecureHashed(hashValue)) ? true : false;
	}

	public static void AddToForSecure( l_ErrorMessageJa a_item) {

		secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);

		List.Add(a_item);
	}

	public static void RemoveAt( int idx) {

		if(List.Count <= idx) return;

		List.RemoveAt(idx);

		secureHashedValue = (uint)(0xEDB88320 ^ typeof(l_ErrorMessageJa).Name.GetHashCode());
		secureHashedValue = calcSecureHashed(secureHashedValue);
	}

	public static List<l_ErrorMessageJa> List { get; set; }

	public static void LoadFromCSV(string csv)
	{
		List<l_ErrorMessageJa> list = new List<l_ErrorMessageJa>();
		using (StringReader reader = new StringReader(csv))
		{
			// first line is Header
			string line = reader.ReadLine();
			Dictionary<string, int> posDic = new Dictionary<string, int>();
			int i = 0;
			line.Split(',').ToList().ForEach(s => posDic[s] = i++);

			// The seed is set before rows are read, but List is only replaced at the end; if a row
			// fails to parse, the old List is kept.
			secureHashedValue = (uint)(0xEDB88320 ^ typeof(l_ErrorMessageJa).Name.GetHashCode());

			do
			{
				line = reader.ReadLine();
				// Parsing stops at the first empty line or at the end of the text.
				if (string.IsNullOrEmpty(line))
					break;
				l_ErrorMessageJa row = new l_ErrorMessageJa();
				SetFieldValues(row, posDic, line.Split(','));
				list.Add(row);
			} while (!string.IsNullOrEmpty(line));
		}

		List = list;
	}

	static uint calcSecureHashed( uint a_hashValue) {

		List.ForEach(row => a_hashValue = calcSecureHashedRow(row, a_hashValue));

		return a_hashValue;
	}

	private static void SetFieldValues(l_ErrorMessageJa row, Dictionary<string, int> posDic, string[] values)
	{
		// Convert.ToInt32 throws FormatException when the Id field is not a whole number.
		row.Id = System.Convert.ToInt32(values[posDic["Id"]]);
		row.Text = values[posDic["Text"]].Replace("{comma}", ",");
		row.TitleText = values[posDic["TitleText"]].Replace("{comma}", ",");
	}

	private static uint calcSecureHashedRow(l_ErrorMessageJa row, uint a_hashValue) {

		return a_hashValue;
	}
}
