/*
 * Keeps tab rows (an integer TabId and a TabName string) in the static List that LoadFromCSV fills
 * from comma text led by a header line. secureHashedValue holds a seed, built from a constant and
 * the type name's hash code, XORed with every row's TabId. LoadFromCSV, AddToForSecure and
 * RemoveAt keep it in step with List, and verifySecure rebuilds it from List and compares.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;

using UnityEngine;

using System.Xml.Serialization;
using ZENVIRIX;

[Serializable]
[Table("l_TabMessageJa")]
public class l_TabMessageJa
{
	[PacketSerializeField]
	[SerializeField]
	private int tabId;
	
	[SerializeField]
	[PacketSerializeField]
	private string tabName;
	
	public l_TabMessageJa()
	{
	}
	
	public int TabId
	{
		set { this.tabId = value; }
		get { return this.tabId; }
	}
	
	public string TabName
	{
		set { this.tabName = value; }
		get { return this.tabName; }
	}

	private static uint secureHashedValue;

	public static bool verifySecure()
	{
		uint startValue = (uint)( -306674912 ^ typeof( l_TabMessageJa ).Name.GetHashCode() );
		// XOR ignores order: TabIds 3 and 5 give seed ^ 6 either way. Two rows with the same TabId
		// cancel each other out.
		return secureHashedValue == calcSecureHashed( startValue );
	}
	
	public static void AddToForSecure( l_TabMessageJa a_item )
	{
		secureHashedValue = calcSecureHashedRow( a_item, secureHashedValue );
		List.Add( a_item );
	}
	
	public static void RemoveAt( int idx )
	{
		// An index at or past the end is ignored and leaves the checksum as it was. A negative
		// index reaches List.RemoveAt, which throws ArgumentOutOfRangeException.
		if( List.Count <= idx )
		{
			return;
		}
		
		List.RemoveAt( idx );
		secureHashedValue = (uint)( -306674912 ^ typeof( l_TabMessageJa ).Name.GetHashCode() );
		secureHashedValue = calcSecureHashed( secureHashedValue );
	}
	
	public static List<l_TabMessageJa> List { get; set; }
	
	public static void LoadFromCSV(string csv)
	{
		var resultList = new List<l_TabMessageJa>();
		using (var reader = new System.IO.StringReader(csv))
		{
			var column = reader.ReadLine();
			var posDic = new Dictionary<string, int>();
			int pos = 0;
			// Each header name maps to its column index, so the columns may come in any order.
			column.Split(',').ToList().ForEach((s) => posDic[s] = pos++);
			secureHashedValue = (uint)( -306674912 ^ typeof( l_TabMessageJa ).Name.GetHashCode() );

			while (true)
			{
				var line = reader.ReadLine();
				// Reading stops at the first blank line or at the end of the text.
				if (string.IsNullOrEmpty(line))
					break;
				
				var row = new l_TabMessageJa();
				SetFieldValues(row, posDic, line.Split(','));
				resultList.Add(row);
			}
		}
		
		List = resultList;
    }
	
	private static uint calcSecureHashed( uint a_hashValue )
	{
		List.ForEach( ( l_TabMessageJa row ) =>
						{
							a_hashValue = calcSecureHashedRow( row, a_hashValue );
						} );
		return a_hashValue;
	}

	private static void SetFieldValues( l_TabMessageJa row, Dictionary<string, int> posDic, string[] values )
	{
		// A missing header throws KeyNotFoundException and a non-numeric id throws
		// FormatException. The parsed id is also XORed straight into the checksum here.
		row.TabId = Convert.ToInt32( values[posDic[ "TabId" ]] );		secureHashedValue ^= (uint)row.TabId;
		row.TabName = values[posDic[ "TabName" ]].Replace("{comma}", ",");
    }

	private static uint calcSecureHashedRow( l_TabMessageJa row, uint a_hashValue )
	{
		a_hashValue ^= (uint)row.TabId;
		return a_hashValue;
	}
}
