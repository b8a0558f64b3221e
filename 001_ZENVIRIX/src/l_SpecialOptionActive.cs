/*
 * Holds one row of the special-option activation table, pairing an Id and a SpecialOptionID with
 * three ten-slot flag lists named Arena, Campaign and Raid, and keeps every loaded row in the
 * static List. LoadFromCSV reads comma-separated text with a header row and fills each row through
 * SetFieldValues. Only SpecialOptionID feeds the static secureHashedValue, which is seeded from
 * the type name. verifySecure refolds SpecialOptionID over List and compares, AddToForSecure and
 * RemoveAt keep the stored value in step, and List stays null until it is loaded or assigned.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using UnityEngine;
using ZENVIRIX;
using System.IO;
using System.Linq;
/// <summary>
/// Auto Generated Code 2016-06-08 오전 11:29:25
///     특수옵션 발동상태
///     SpecialOptionActive.cs
/// </summary>
[Serializable()]
[Table( "l_SpecialOptionActive" )]
public class l_SpecialOptionActive
{
    /// <summary>
    /// Id and SpecialOptionID back the properties below and carry the packet serialization
    /// attribute; the three flag lists do not.
    /// </summary>
    [SerializeField][PacketSerializeField]	int id;
	[SerializeField][PacketSerializeField]	int specialOptionID;
    /// <summary>
    /// Each list starts with exactly ten false entries. The numbered properties read and write
    /// indexes 0 to 9, so if a list is replaced with one holding fewer than ten entries, those
    /// properties throw.
    /// </summary>
    [SerializeField]
    public List<bool> Arena = Enumerable.Range(0, 10).Select(e => false).ToList();
    [SerializeField]
    public List<bool> Campaign = Enumerable.Range(0, 10).Select(e => false).ToList();
    [SerializeField]
    public List<bool> Raid = Enumerable.Range(0, 10).Select(e => false).ToList();
    
	/// <summary>
	/// Id is the key and is not hashed.
	/// </summary>
	[Key]
	[DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
	[Column(Order = 0)]
	public int Id { get { return id; } set { id = value; } }
	public int SpecialOptionID { get { return specialOptionID; } set { specialOptionID = value; } }
    /// <summary>
    /// Numbered properties map one-based names onto zero-based slots, so Arena3 is Arena[2]. They
    /// have no backing fields of their own, so setting Arena3 changes the shared list directly.
    /// </summary>
    public bool Arena1 { get { return Arena[0]; } set { Arena[0] = value; } }
    public bool Arena2 { get { return Arena[1]; } set { Arena[1] = value; } }
    public bool Arena3 { get { return Arena[2]; } set { Arena[2] = value; } }
    public bool Arena4 { get { return Arena[3]; } set { Arena[3] = value; } }
    public bool Arena5 { get { return Arena[4]; } set { Arena[4] = value; } }
    public bool Arena6 { get { return Arena[5]; } set { Arena[5] = value; } }
    public bool Arena7 { get { return Arena[6]; } set { Arena[6] = value; } }
    public bool Arena8 { get { return Arena[7]; } set { Arena[7] = value; } }
    public bool Arena9 { get { return Arena[8]; } set { Arena[8] = value; } }
    public bool Arena10 { get { return Arena[9]; } set { Arena[9] = value; } }

    public bool Campaign1 { get { return Campaign[0]; } set { Campaign[0] = value; } }
    public bool Campaign2 { get { return Campaign[1]; } set { Campaign[1] = value; } }
    public bool Campaign3 { get { return Campaign[2]; } set { Campaign[2] = value; } }
    public bool Campaign4 { get { return Campaign[3]; } set { Campaign[3] = value; } }
    public bool Campaign5 { get { return Campaign[4]; } set { Campaign[4] = value; } }
    public bool Campaign6 { get { return Campaign[5]; } set { Campaign[5] = value; } }
    public bool Campaign7 { get { return Campaign[6]; } set { Campaign[6] = value; } }
    public bool Campaign8 { get { return Campaign[7]; } set { Campaign[7] = value; } }
    public bool Campaign9 { get { return Campaign[8]; } set { Campaign[8] = value; } }
    public bool Campaign10 { get { return Campaign[9]; } set { Campaign[9] = value; } }

    public bool Raid1 { get { return Raid[0]; } set { Raid[0] = value; } }
    public bool Raid2 { get { return Raid[1]; } set { Raid[1] = value; } }
    public bool Raid3 { get { return Raid[2]; } set { Raid[2] = value; } }
    public bool Raid4 { get { return Raid[3]; } set { Raid[3] = value; } }
    public bool Raid5 { get { return Raid[4]; } set { Raid[4] = value; } }
    public bool Raid6 { get { return Raid[5]; } set { Raid[5] = value; } }
    public bool Raid7 { get { return Raid[6]; } set { Raid[6] = value; } }
    public bool Raid8 { get { return Raid[7]; } set { Raid[7] = value; } }
    public bool Raid9 { get { return Raid[8]; } set { Raid[8] = value; } }
    public bool Raid10 { get { return Raid[9]; } set { Raid[9] = value; } }

    /// <summary>
    /// This is the XOR of the seed with the SpecialOptionID of every listed row. Flags and Id are
    /// not part of it, and equal IDs cancel: 5 and 5 together contribute 0.
    /// </summary>
    private static uint secureHashedValue;
	/// <summary>
	/// Returns true when the stored value equals a fresh fold over List from the same seed. Throws
	/// if List is null.
	/// </summary>
	public static bool verifySecure()
	{
		uint hashValue = (uint)( -306674912 ^ typeof(l_SpecialOptionActive).Name.GetHashCode() );
		return secureHashedValue == calcSecureHashed(hashValue);
	}

	/// <summary>
	/// Folds the row's SpecialOptionID in before appending it, so verifySecure stays true. List
	/// must already exist.
	/// </summary>
	public static void AddToForSecure(l_SpecialOptionActive a_item)
	{
		secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
		List.Add(a_item);
	}

	/// <summary>
	/// Ignores indexes at or past Count, while a negative index throws inside List.RemoveAt. After
	/// removal the value is rebuilt from the seed over the remaining rows.
	/// </summary>
	public static void RemoveAt(int idx)
	{
		if (List.Count <= idx)
			return;

		List.RemoveAt(idx);
		secureHashedValue = (uint)(-306674912 ^ typeof(l_SpecialOptionActive).Name.GetHashCode());
		secureHashedValue = calcSecureHashed(secureHashedValue);
	}

	public static List< l_SpecialOptionActive > List { get; set; }

	/// <summary>
	/// Stops at the end of the text or at the first empty line. The seed is reset before rows are
	/// parsed, and List is swapped in only after every row succeeds.
	/// </summary>
	public static void LoadFromCSV( string csv )
	{
		List< l_SpecialOptionActive > TempList = new List< l_SpecialOptionActive >();
		using( StringReader reader = new StringReader( csv ) )
		{
			string head = reader.ReadLine();

			Dictionary< string, int > posDic = new Dictionary< string, int >();
			{
				int n = 0;
				// Header names map to column positions, so column order may vary. A repeated name
				// keeps its last index.
				head.Split( new char[]{','} ).ToList().ForEach( s => posDic[ s ] = n++ );
			}

			secureHashedValue = (uint)( -306674912 ^ typeof(l_SpecialOptionActive).Name.GetHashCode() );
			while( true )
			{
				string line = reader.ReadLine();

				if( string.IsNullOrEmpty( line ) )
					break;

				l_SpecialOptionActive row = new l_SpecialOptionActive();
				SetFieldValues( row, posDic, line.Split( new char[]{','} ) );
				TempList.Add( row );
			}

			List = TempList;
		}
	}

	/// <summary>
	/// Folds each row of List into the captured starting value and returns the result.
	/// </summary>
	private static uint calcSecureHashed( uint a_hashValue )
	{
		List.ForEach(row => { a_hashValue = calcSecureHashedRow(row, a_hashValue); } );
		return a_hashValue;
	}

	/// <summary>
	/// Each cell is found by header name. A missing column throws KeyNotFoundException and a
	/// non-numeric cell throws FormatException. Flag cells are parsed as integers, so "0" gives
	/// false and any other number, such as 2, gives true, while "true" throws.
	/// </summary>
	private static void SetFieldValues( l_SpecialOptionActive row, Dictionary< string, int > posDic, string[] values )
	{
		// Id : System.Int32
		row.Id = System.Convert.ToInt32( values[ posDic[ "Id" ] ] );

		// SpecialOptionId
		row.SpecialOptionID = System.Convert.ToInt32(values[posDic["SpecialOptionID"]]);
		// This is the only hashed field, matching calcSecureHashedRow: a SpecialOptionID of 7 on
		// one row turns the seed S into S^7.
		secureHashedValue ^= (uint)(row.SpecialOptionID); // 해쉬 계산과 값 검증을 위한 코드

        // Arena1 ~ Arena10
        row.Arena1 = System.Convert.ToBoolean(System.Convert.ToInt32(values[posDic["Arena1"]]));
        row.Arena2 = System.Convert.ToBoolean(System.Convert.ToInt32(values[posDic["Arena2"]]));
        row.Arena3 = System.Convert.ToBoolean(System.Convert.ToInt32(values[posDic["Arena3"]]));
        row.Arena4 = System.Convert.ToBoolean(System.Convert.ToInt32(values[posDic["Arena4"]]));
        row.Arena5 = System.Convert.ToBoolean(System.Convert.ToInt32(values[posDic["Arena5"]]));
        row.Arena6 = System.Convert.ToBoolean(System.Convert.ToInt32(values[posDic["Arena6"]]));
        row.Arena7 = System.Convert.ToBoolean(System.Convert.ToInt32(values[posDic["Arena7"]]));
        row.Arena8 = System.Convert.ToBoolean(System.Convert.ToInt32(values[posDic["Arena8"]]));
        row.Arena9 = System.Convert.ToBoolean(System.Convert.ToInt32(values[posDic["Arena9"]]));
        row.Arena10 = System.Convert.ToBoolean(System.Convert.ToInt32(values[posDic["Arena10"]]));

        // Campaign1 ~ Campaign10
        row.Campaign1 = System.Convert.ToBoolean(System.Convert.ToInt32(values[posDic["Campaign1"]]));
        row.Campaign2 = System.Convert.ToBoolean(System.Convert.ToInt32(values[posDic["Campaign2"]]));
        row.Campaign3 = System.Convert.ToBoolean(System.Convert.ToInt32(values[posDic["Campaign3"]]));
        row.Campaign4 = System.Convert.ToBoolean(System.Convert.ToInt32(values[posDic["Campaign4"]]));
        row.Campaign5 = System.Convert.ToBoolean(System.Convert.ToInt32(values[posDic["Campaign5"]]));
        row.Campaign6 = System.Convert.ToBoolean(System.Convert.ToInt32(values[posDic["Campaign6"]]));
        row.Campaign7 = System.Convert.ToBoolean(System.Convert.ToInt32(values[posDic["Campaign7"]]));
        row.Campaign8 = System.Convert.ToBoolean(System.Convert.ToInt32(values[posDic["Campaign8"]]));
        row.Campaign9 = System.Convert.ToBoolean(System.Convert.ToInt32(values[posDic["Campaign9"]]));
        row.Campaign10 = System.Convert.ToBoolean(System.Convert.ToInt32(values[posDic["Campaign10"]]));

        // Raid1 ~ Raid10
        row.Raid1 = System.Convert.ToBoolean(System.Convert.ToInt32(values[posDic["Raid1"]]));
        row.Raid2 = System.Convert.ToBoolean(System.Convert.ToInt32(values[posDic["Raid2"]]));
        row.Raid3 = System.Convert.ToBoolean(System.Convert.ToInt32(values[posDic["Raid3"]]));
        row.Raid4 = System.Convert.ToBoolean(System.Convert.ToInt32(values[posDic["Raid4"]]));
        row.Raid5 = System.Convert.ToBoolean(System.Convert.ToInt32(values[posDic["Raid5"]]));
        row.Raid6 = System.Convert.ToBoolean(System.Convert.ToInt32(values[posDic["Raid6"]]));
        row.Raid7 = System.Convert.ToBoolean(System.Convert.ToInt32(values[posDic["Raid7"]]));
        row.Raid8 = System.Convert.ToBoolean(System.Convert.ToInt32(values[posDic["Raid8"]]));
        row.Raid9 = System.Convert.ToBoolean(System.Convert.ToInt32(values[posDic["Raid9"]]));
        row.Raid10 = System.Convert.ToBoolean(System.Convert.ToInt32(values[posDic["Raid10"]]));
    }

	/// <summary>
	/// Must XOR the same fields that SetFieldValues does, or verifySecure fails right after
	/// loading; here that is SpecialOptionID alone.
	/// </summary>
	private static uint calcSecureHashedRow(l_SpecialOptionActive row, uint a_hashValue)
	{
		 a_hashValue ^= (uint)(row.SpecialOptionID);
		return a_hashValue;
	}
}
