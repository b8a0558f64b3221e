/*
 * Holds tip texts, each an integer Id and a Text string, in a static List that LoadFromCSV builds
 * from comma text whose first line names the columns. The checksum methods mirror the tab tables,
 * yet no column feeds the checksum: SetFieldValues adds nothing and calcSecureHashedRow returns
 * its input unchanged. After loading, verifySecure only compares the seed with itself.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;

using UnityEngine;

using System.Xml.Serialization;
using ZENVIRIX;

[Serializable]
[Table("l_TipMessageCN")]
public class l_TipMessageCN
{
	[SerializeField]
	[PacketSerializeField]
	private int id;
	
	[PacketSerializeField]
	[SerializeField]
	private string text;
	
	public l_TipMessageCN()
	{
	}
	
	/// <summary>
	/// These Entity Framework annotations make Id the single primary key column, with its values
	/// supplied by the data rather than generated by the database.
	/// </summary>
	[Key]
	[Column(Order = 0)]
	[DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
	public int Id
	{
		set { this.id = value; }
		get { return this.id; }
	}
	
	public string Text
	{
		set { this.text = value; }
		get { return this.text; }
	}

	private static uint secureHashedValue;

	public static bool verifySecure()
	{
		uint startValue = (uint)( -306674912 ^ typeof( l_TipMessageCN ).Name.GetHashCode() );
		return secureHashedValue == calcSecureHashed( startValue );
	}
	
	public static void AddToForSecure( l_TipMessageCN a_item )
	{
		secureHashedValue = calcSecureHashedRow( a_item, secureHashedValue );
		List.Add( a_item );
	}
	
	public static void RemoveAt( int idx )
	{
		if( List.Count <= idx )
		{
			return;
		}
		
		List.RemoveAt( idx );
		secureHashedValue = (uint)( -306674912 ^ typeof( l_TipMessageCN ).Name.GetHashCode() );
		secureHashedValue = calcSecureHashed( secureHashedValue );
	}
	
	public static List<l_TipMessageCN> List { get; set; }
	
	public static void LoadFromCSV(string csv)
	{
		var resultList = new List<l_TipMessageCN>();
		using (var reader = new System.IO.StringReader(csv))
		{
			var column = reader.ReadLine();
			var posDic = new Dictionary<string, int>();
			int pos = 0;
			// Columns may appear in any order because each header name is mapped to its index. A
			// repeated name keeps its last index.
			column.Split(',').ToList().ForEach((s) => posDic[s] = pos++);
			secureHashedValue = (uint)( -306674912 ^ typeof( l_TipMessageCN ).Name.GetHashCode() );

			while (true)
			{
				var line = reader.ReadLine();
				if (string.IsNullOrEmpty(line))
					break;
				
				var row = new l_TipMessageCN();
				// The line is split on bare commas. Commas inside a tip must be written as
				// {comma}, which SetFieldValues restores.
				SetFieldValues(row, posDic, line.Split(','));
				resultList.Add(row);
			}
		}
		
		List = resultList;
    }
	
	private static uint calcSecureHashed( uint a_hashValue )
	{
		List.ForEach( ( l_TipMessageCN row ) =>
						{
							a_hashValue = calcSecureHashedRow( row, a_hashValue );
						} );
		return a_hashValue;
	}

	private static void SetFieldValues( l_TipMessageCN row, Dictionary<string, int> posDic, string[] values )
	{
		// A non-numeric Id throws FormatException, and a missing Id or Text header throws
		// KeyNotFoundException.
		row.Id = Convert.ToInt32( values[posDic[ "Id" ]] );
		row.Text = values[posDic[ "Text" ]].Replace("{comma}", ",");
    }

	private static uint calcSecureHashedRow( l_TipMessageCN row, uint a_hashValue )
	{
		return a_hashValue;
	}
}
