/*
 * Loads the l_EmulDetection table from CSV text into the static List and keeps a XOR checksum of
 * it in secureHashedValue. LoadFromCSV must run first, since List is null before it. The checksum
 * starts from a seed: the constant XORed with the class name's hash. verifySecure recomputes the
 * checksum over List and compares the two values. No column of this table feeds it, so it stays at
 * the seed.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using ZENVIRIX;
using System.IO;

public partial class l_EmulDetection
{
	private static uint secureHashedValue = 0;

	public static bool verifySecure()
	{
		uint hashValue = (uint)(0xEDB88320 ^ typeof(l_EmulDetection).Name.GetHashCode());

		return (secureHashedValue == calcSecureHashed(hashValue)) ? true : false;
	}

	public static void AddToForSecure( l_EmulDetection a_item) {

		secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);

		List.Add(a_item);
	}

	public static void RemoveAt( int idx) {

		// Indexes at or past the end are ignored; a negative index passes this check and
		// List.RemoveAt throws ArgumentOutOfRangeException.
		if(List.Count <= idx) return;

		List.RemoveAt(idx);

		secureHashedValue = (uint)(0xEDB88320 ^ typeof(l_EmulDetection).Name.GetHashCode());
		secureHashedValue = calcSecureHashed(secureHashedValue);
	}

	public static List<l_EmulDetection> List { get; set; }

	public static void LoadFromCSV(string csv)
	{
		List<l_EmulDetection> list = new List<l_EmulDetection>();
		using (StringReader reader = new StringReader(csv))
		{
			// first line is Header
			string line = reader.ReadLine();
			Dictionary<string, int> posDic = new Dictionary<string, int>();
			int i = 0;
			// Maps each header name to its column position; a repeated name keeps its last
			// position.
			line.Split(',').ToList().ForEach(s => posDic[s] = i++);

			secureHashedValue = (uint)(0xEDB88320 ^ typeof(l_EmulDetection).Name.GetHashCode());

			do
			{
				line = reader.ReadLine();
				// The first empty line, or the end of the text, ends the table.
				if (string.IsNullOrEmpty(line))
					break;
				l_EmulDetection row = new l_EmulDetection();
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

	private static void SetFieldValues(l_EmulDetection row, Dictionary<string, int> posDic, string[] values)
	{
		row.Id = System.Convert.ToInt32(values[posDic["Id"]]);
		row.Code = values[posDic["Code"]].Replace("{comma}", ",");
	}

	private static uint calcSecureHashedRow(l_EmulDetection row, uint a_hashValue) {

		return a_hashValue;
	}
}
