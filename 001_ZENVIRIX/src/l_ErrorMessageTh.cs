/*
 * Holds one error-message table as a process-wide static list whose rows carry an integer Id, a
 * Text and a TitleText. Rows arrive through LoadFromCSV, which parses the whole text before
 * replacing List, or one at a time through AddToForSecure. RemoveAt deletes by index and rebuilds
 * secureHashedValue from every remaining row, and verifySecure later recomputes that value and
 * compares.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml.Serialization;
using UnityEngine;
using ZENVIRIX;

using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

[Serializable]
[Table("l_ErrorMessageTh")]
public class l_ErrorMessageTh
{
	// Database primary key
	[SerializeField]
	[PacketSerializeField]
	private int id;
	/// <summary>
	/// Id values are taken from the data as given, since database generation is turned off.
	/// </summary>
	[DatabaseGenerated(DatabaseGeneratedOption.None)]
	[Key]
	[Column(Order = 0)]
	public int Id
	{
		get
		{
			return id;
		}
		set
		{
			id = value;
		}
	}

	[SerializeField]
	[PacketSerializeField]
	private string text;
	public string Text
	{
		get
		{
			return text;
		}
		set
		{
			text = value;
		}
	}

	[SerializeField]
	[PacketSerializeField]
	private string titleText;
	public string TitleText
	{
		get
		{
			return titleText;
		}
		set
		{
			titleText = value;
		}
	}

	static UInt32 secureHashedValue = 0;

	public static bool verifySecure()
	{
		UInt32 hashValue = (UInt32)(0xEDB88320 ^ typeof(l_ErrorMessageTh).Name.GetHashCode());

		return secureHashedValue == calcSecureHashed(hashValue);
	}

	public static void AddToForSecure(l_ErrorMessageTh a_item)
	{
		secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
		List.Add(a_item);
	}

	public static void RemoveAt(int idx)
	{
		if (List.Count <= idx) return;

		List.RemoveAt(idx);

		secureHashedValue = (UInt32)(0xEDB88320 ^ typeof(l_ErrorMessageTh).Name.GetHashCode());
		secureHashedValue = calcSecureHashed(secureHashedValue);
	}

	public static List<l_ErrorMessageTh> List
	{
		get; set;
	}

	public static void LoadFromCSV(string csv)
	{
		var _tableValues = new List<l_ErrorMessageTh>();

		using (var r = new StringReader(csv))
		{
			var header = r.ReadLine();
			var posDic = new Dictionary<string, int>();
			int i = 0;

			header.Split(',').ToList().ForEach(s => posDic[s] = i++);

			secureHashedValue = (UInt32)(0xEDB88320 ^ typeof(l_ErrorMessageTh).Name.GetHashCode());
            while( true ) {
                var line = r.ReadLine();

                // The first empty line ends the table, and later lines are skipped.
                if( string.IsNullOrEmpty( line ) )
                    break;

                var tableRow = new l_ErrorMessageTh();
                SetFieldValues( tableRow, posDic, line.Split( ',' ) );
                _tableValues.Add( tableRow );
            }
		}

		// An exception thrown while parsing leaves the old List untouched, though
		// secureHashedValue has already been reset to the seed.
		List = _tableValues;
	}

	static UInt32 calcSecureHashed(UInt32 a_hashValue)
	{
		List.ForEach(
			row =>
			{
				a_hashValue = calcSecureHashedRow(row, a_hashValue);
			}
		);

		return a_hashValue;
	}

	static void SetFieldValues(l_ErrorMessageTh row, Dictionary<string, int> posDic, string[] values)
	{

		// Example: with header 'Id,Text,TitleText', the line '7,A{comma} B,T' gives Id 7, Text 'A,
		// B' and TitleText 'T'; a non-numeric Id throws.
		row.Id = Convert.ToInt32(values[posDic[ "Id"]]
			);

		row.Text = values[posDic[ "Text"]
		].Replace( "{comma}", "," );

		row.TitleText = values[posDic[ "TitleText"]
		].Replace( "{comma}", "," );
  	}

	/// <summary>
	/// Folds one row into the running value; it returns that value unchanged.
	/// </summary>
	static UInt32 calcSecureHashedRow(l_ErrorMessageTh row, UInt32 a_hashValue)
	{
		return a_hashValue;
	}
}
