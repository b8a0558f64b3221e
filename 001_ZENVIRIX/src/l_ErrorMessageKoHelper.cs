/*
 * Loads the l_ErrorMessageKo table from CSV into the static List and keeps a XOR checksum of each
 * row's WindowType in secureHashedValue; EnumCode, Text and TitleText are only unescaped strings.
 * LoadFromCSV seeds the checksum from the constant XORed with the class name's hash, and
 * SetFieldValues folds in each WindowType. verifySecure recomputes the checksum over List and
 * matches until List or a row changes without going through AddToForSecure or RemoveAt.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using ZENVIRIX;
using System.IO;

public partial class l_ErrorMessageKo
{
	private static uint secureHashedValue = 0;

	public static bool verifySecure()
	{
		uint hashValue = (uint)(0xEDB88320 ^ typeof(l_ErrorMessageKo).Name.GetHashCode());

		return (secureHashedValue == calcSecureHashed(hashValue)) ? true : false;
	}

	public static void AddToForSecure( l_ErrorMessageKo a_item) {

		secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);

		List.Add(a_item);
	}

	public static void RemoveAt( int idx) {

		if(List.Count <= idx) return;

		List.RemoveAt(idx);

		secureHashedValue = (uint)(0xEDB88320 ^ typeof(l_ErrorMessageKo).Name.GetHashCode());
		secureHashedValue = calcSecureHashed(secureHashedValue);
	}

	public static List<l_ErrorMessageKo> List { get; set; }

	public static void LoadFromCSV(string csv)
	{
		List<l_ErrorMessageKo> list = new List<l_ErrorMessageKo>();
		using (StringReader reader = new StringReader(csv))
		{
			// first line is Header
			string line = reader.ReadLine();
			Dictionary<string, int> posDic = new Dictionary<string, int>();
			int i = 0;
			line.Split(',').ToList().ForEach(s => posDic[s] = i++);

			secureHashedValue = (uint)(0xEDB88320 ^ typeof(l_ErrorMessageKo).Name.GetHashCode());

			do
			{
				line = reader.ReadLine();
				if (string.IsNullOrEmpty(line))
					break;
				l_ErrorMessageKo row = new l_ErrorMessageKo();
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

	private static void SetFieldValues(l_ErrorMessageKo row, Dictionary<string, int> posDic, string[] values)
	{
		row.Id = System.Convert.ToInt32(values[posDic["Id"]]);
		row.EnumCode = values[posDic["EnumCode"]].Replace("{comma}", ",");
		row.WindowType = System.Convert.ToInt32(values[posDic["WindowType"]]);
		// This XOR must stay in step with calcSecureHashedRow, or verifySecure fails right after
		// loading.
		secureHashedValue ^= (uint)row.WindowType;
		row.Text = values[posDic["Text"]].Replace("{comma}", ",");
		row.TitleText = values[posDic["TitleText"]].Replace("{comma}", ",");
	}

	private static uint calcSecureHashedRow(l_ErrorMessageKo row, uint a_hashValue) {

		// Example: rows with WindowType 1, 2 and 4 give the seed XOR 7. Changing a listed row's
		// WindowType from 4 to 5 directly makes the recomputed value the seed XOR 6, so
		// verifySecure returns false.
		a_hashValue ^= (uint)row.WindowType;
		return a_hashValue;
	}
}
