/*
 * Holds one row of a special-option table and keeps all loaded rows in the static List, which
 * LoadFromCSV fills from comma-separated text whose first line names the columns. As each row is
 * parsed, SetFieldValues XORs its integer fields, all except Id, into the static
 * secureHashedValue, starting from a seed built from the type name. calcSecureHashedRow applies
 * the same fold to an existing row. verifySecure rebuilds the fold over List and compares it with
 * the stored value, so List should change only through AddToForSecure and RemoveAt, which keep the
 * two in step. List is null until LoadFromCSV runs or it is assigned.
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
/// Auto Generated Code 2016-06-08 오후 1:02:14
///     SpecialOption 특성정의
/// </summary>
[Serializable()]
[Table( "l_SpecialOption" )]
public class l_SpecialOption
{
	/// <summary>
	/// Each backing field carries both the Unity and the packet serialization attribute and is
	/// exposed by the matching property below, which reads and writes it without checks.
	/// </summary>
	[SerializeField][PacketSerializeField]	int id;
	[SerializeField][PacketSerializeField]	int category;
	[SerializeField][PacketSerializeField]	int level;
	[SerializeField][PacketSerializeField]	int rate;
	[SerializeField][PacketSerializeField]	int classPoint;
	[SerializeField][PacketSerializeField]	string specialOptionCode;
	[SerializeField][PacketSerializeField]	string name;
	[SerializeField][PacketSerializeField]	int conditionID;
	[SerializeField][PacketSerializeField]	int effectID1;
	[SerializeField][PacketSerializeField]	int effectID2;
	[SerializeField][PacketSerializeField]	int effectID3;
	/// <summary>
	/// These Boolean flags are parsed from integer CSV cells: "0" becomes false and any other
	/// number becomes true.
	/// </summary>
	[SerializeField][PacketSerializeField]	bool shortBow;
	[SerializeField][PacketSerializeField]	bool compositeBow;
	[SerializeField][PacketSerializeField]	bool longBow;
	[SerializeField][PacketSerializeField]	bool crossbow;
	[SerializeField][PacketSerializeField]	bool repeatCrossbow;
	[SerializeField][PacketSerializeField]	bool handCrossbow;
	[SerializeField][PacketSerializeField]	bool helmet;
	[SerializeField][PacketSerializeField]	bool chest;
	[SerializeField][PacketSerializeField]	bool vambrace;
	[SerializeField][PacketSerializeField]	bool boots;
	[SerializeField][PacketSerializeField]	bool accessory;
	[SerializeField][PacketSerializeField]	bool hair;
	[SerializeField][PacketSerializeField]	bool top;
	[SerializeField][PacketSerializeField]	bool arm;
	[SerializeField][PacketSerializeField]	bool bottom;
	[SerializeField][PacketSerializeField]	bool horse;
	[SerializeField][PacketSerializeField]	bool wolf;
	[SerializeField][PacketSerializeField]	bool tiger;
	[SerializeField][PacketSerializeField]	bool bear;
	[SerializeField][PacketSerializeField]	bool buffalo;
	[SerializeField][PacketSerializeField]	bool setItem;
	[SerializeField][PacketSerializeField]	string assetName;
	[SerializeField][PacketSerializeField]	int effectTriggerId;

	/// <summary>
	/// Id is the table key and is left out of the integrity hash, so changing it never affects
	/// verifySecure.
	/// </summary>
	[Key]
	[DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
	[Column(Order = 0)]
	public int Id { get { return id; } set { id = value; } }
	/// <summary>
	/// Setters do not touch secureHashedValue. Changing Category, Level, Rate, ClassPoint,
	/// ConditionID, an EffectID or EffectTriggerId on a listed row makes verifySecure return false
	/// until the value is rebuilt, as RemoveAt does.
	/// </summary>
	public int Category { get { return category; } set { category = value; } }
	public int Level { get { return level; } set { level = value; } }
	public int Rate { get { return rate; } set { rate = value; } }
	public int ClassPoint { get { return classPoint; } set { classPoint = value; } }
	public string SpecialOptionCode { get { return specialOptionCode; } set { specialOptionCode = value; } }
	public string Name { get { return name; } set { name = value; } }
	public int ConditionID { get { return conditionID; } set { conditionID = value; } }
	public int EffectID1 { get { return effectID1; } set { effectID1 = value; } }
	public int EffectID2 { get { return effectID2; } set { effectID2 = value; } }
	public int EffectID3 { get { return effectID3; } set { effectID3 = value; } }
	public bool ShortBow { get { return shortBow; } set { shortBow = value; } }
	public bool CompositeBow { get { return compositeBow; } set { compositeBow = value; } }
	public bool LongBow { get { return longBow; } set { longBow = value; } }
	public bool Crossbow { get { return crossbow; } set { crossbow = value; } }
	public bool RepeatCrossbow { get { return repeatCrossbow; } set { repeatCrossbow = value; } }
	public bool HandCrossbow { get { return handCrossbow; } set { handCrossbow = value; } }
	public bool Helmet { get { return helmet; } set { helmet = value; } }
	public bool Chest { get { return chest; } set { chest = value; } }
	public bool Vambrace { get { return vambrace; } set { vambrace = value; } }
	public bool Boots { get { return boots; } set { boots = value; } }
	public bool Accessory { get { return accessory; } set { accessory = value; } }
	public bool Hair { get { return hair; } set { hair = value; } }
	public bool Top { get { return top; } set { top = value; } }
	public bool Arm { get { return arm; } set { arm = value; } }
	public bool Bottom { get { return bottom; } set { bottom = value; } }
	public bool Horse { get { return horse; } set { horse = value; } }
	public bool Wolf { get { return wolf; } set { wolf = value; } }
	public bool Tiger { get { return tiger; } set { tiger = value; } }
	public bool Bear { get { return bear; } set { bear = value; } }
	public bool Buffalo { get { return buffalo; } set { buffalo = value; } }
	public bool SetItem { get { return setItem; } set { setItem = value; } }
	public string AssetName { get { return assetName; } set { assetName = value; } }
	public int EffectTriggerId { get { return effectTriggerId; } set { effectTriggerId = value; } }

	/// <summary>
	/// This is the XOR fold of the seed with every hashed field of every row in List. XOR does not
	/// depend on order, so row order does not matter, but equal values cancel: Levels 3 and 3
	/// together contribute 0.
	/// </summary>
	private static uint secureHashedValue;
	/// <summary>
	/// Returns true when the stored value equals a fresh fold over List from the same seed. The
	/// seed is the constant XORed with the type name's string hash, computed the same way as in
	/// LoadFromCSV and RemoveAt. Throws if List is null.
	/// </summary>
	public static bool verifySecure()
	{
		uint hashValue = (uint)( -306674912 ^ typeof(l_SpecialOption).Name.GetHashCode() );
		return secureHashedValue == calcSecureHashed(hashValue);
	}

	/// <summary>
	/// Folds the new row into the running value before appending it, so verifySecure stays true.
	/// List must be non-null, so LoadFromCSV or an assignment has to come first.
	/// </summary>
	public static void AddToForSecure(l_SpecialOption a_item)
	{
		secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
		List.Add(a_item);
	}

	/// <summary>
	/// An index at or past Count is ignored, but a negative index reaches List.RemoveAt, which
	/// throws. The value is rebuilt from the seed over the remaining rows rather than adjusted,
	/// which also takes in any setter changes made to listed rows.
	/// </summary>
	public static void RemoveAt(int idx)
	{
		if (List.Count <= idx)
			return;

		List.RemoveAt(idx);
		secureHashedValue = (uint)(-306674912 ^ typeof(l_SpecialOption).Name.GetHashCode());
		secureHashedValue = calcSecureHashed(secureHashedValue);
	}

	public static List< l_SpecialOption > List { get; set; }

	/// <summary>
	/// The first line is the header, and each later line becomes one row until the end of the text
	/// or the first empty line, so rows after a blank line are never read. Cells are split on plain
	/// commas with no quoting, which is why string columns store a comma as {comma}.
	/// </summary>
	public static void LoadFromCSV( string csv )
	{
		List< l_SpecialOption > TempList = new List< l_SpecialOption >();
		using( StringReader reader = new StringReader( csv ) )
		{
			string head = reader.ReadLine();

			Dictionary< string, int > posDic = new Dictionary< string, int >();
			{
				int n = 0;
				// Maps each header name to its column index: "Id,Category,Level" gives Id 0,
				// Category 1 and Level 2. A repeated name keeps its last index.
				head.Split( new char[]{','} ).ToList().ForEach( s => posDic[ s ] = n++ );
			}

			// The seed is reset before parsing because SetFieldValues XORs each row straight into
			// the static value.
			secureHashedValue = (uint)( -306674912 ^ typeof(l_SpecialOption).Name.GetHashCode() );
			while( true )
			{
				string line = reader.ReadLine();

				if( string.IsNullOrEmpty( line ) )
					break;

				l_SpecialOption row = new l_SpecialOption();
				SetFieldValues( row, posDic, line.Split( new char[]{','} ) );
				TempList.Add( row );
			}

			// The list is published only after every row has parsed, replacing the previous list
			// object as a whole.
			List = TempList;
		}
	}

	/// <summary>
	/// Folds every row of List into the given starting value. The lambda updates the captured
	/// parameter, so the returned value includes all rows.
	/// </summary>
	private static uint calcSecureHashed( uint a_hashValue )
	{
		List.ForEach(row => { a_hashValue = calcSecureHashedRow(row, a_hashValue); } );
		return a_hashValue;
	}

	/// <summary>
	/// Looks each column up by header name, so column order in the CSV may vary. A missing column
	/// throws KeyNotFoundException and a line with too few cells throws IndexOutOfRangeException.
	/// Integer cells go through Convert.ToInt32, so an empty or non-numeric cell throws
	/// FormatException. The XOR steps here must cover the same fields as calcSecureHashedRow, or
	/// verifySecure fails right after loading.
	/// </summary>
	private static void SetFieldValues( l_SpecialOption row, Dictionary< string, int > posDic, string[] values )
	{
		// Id : System.Int32
		row.Id = System.Convert.ToInt32( values[ posDic[ "Id" ] ] );

		// Category : System.Int32
		row.Category = System.Convert.ToInt32( values[ posDic[ "Category" ] ] );
		// The uint cast reinterprets negative values, so -1 becomes 0xFFFFFFFF and negative values
		// are still hashed.
		secureHashedValue ^= (uint)(row.Category); // 해쉬 계산과 값 검증을 위한 코드

		// Level : System.Int32
		row.Level = System.Convert.ToInt32( values[ posDic[ "Level" ] ] );
		secureHashedValue ^= (uint)(row.Level); // 해쉬 계산과 값 검증을 위한 코드

		// Rate : System.Int32
		row.Rate = System.Convert.ToInt32( values[ posDic[ "Rate" ] ] );
		secureHashedValue ^= (uint)(row.Rate); // 해쉬 계산과 값 검증을 위한 코드

		// ClassPoint : System.Int32
		row.ClassPoint = System.Convert.ToInt32( values[ posDic[ "ClassPoint" ] ] );
		secureHashedValue ^= (uint)(row.ClassPoint); // 해쉬 계산과 값 검증을 위한 코드

		// SpecialOptionCode : System.String
		row.SpecialOptionCode = values[ posDic[ "SpecialOptionCode" ] ].Replace("{comma}", ",");

		// Name : System.String
		row.Name = values[ posDic[ "Name" ] ].Replace("{comma}", ",");

		// ConditionID : System.Int32
		row.ConditionID = System.Convert.ToInt32( values[ posDic[ "ConditionID" ] ] );
		secureHashedValue ^= (uint)(row.ConditionID); // 해쉬 계산과 값 검증을 위한 코드

		// EffectID1 : System.Int32
		row.EffectID1 = System.Convert.ToInt32( values[ posDic[ "EffectID1" ] ] );
		secureHashedValue ^= (uint)(row.EffectID1); // 해쉬 계산과 값 검증을 위한 코드

		// EffectID2 : System.Int32
		row.EffectID2 = System.Convert.ToInt32( values[ posDic[ "EffectID2" ] ] );
		secureHashedValue ^= (uint)(row.EffectID2); // 해쉬 계산과 값 검증을 위한 코드

		// EffectID3 : System.Int32
		row.EffectID3 = System.Convert.ToInt32( values[ posDic[ "EffectID3" ] ] );
		secureHashedValue ^= (uint)(row.EffectID3); // 해쉬 계산과 값 검증을 위한 코드

		// ShortBow : System.Boolean
		row.ShortBow = System.Convert.ToBoolean( System.Convert.ToInt32( values[ posDic[ "ShortBow" ] ] ) );

		// CompositeBow : System.Boolean
		row.CompositeBow = System.Convert.ToBoolean( System.Convert.ToInt32( values[ posDic[ "CompositeBow" ] ] ) );

		// LongBow : System.Boolean
		row.LongBow = System.Convert.ToBoolean( System.Convert.ToInt32( values[ posDic[ "LongBow" ] ] ) );

		// Crossbow : System.Boolean
		row.Crossbow = System.Convert.ToBoolean( System.Convert.ToInt32( values[ posDic[ "Crossbow" ] ] ) );

		// RepeatCrossbow : System.Boolean
		row.RepeatCrossbow = System.Convert.ToBoolean( System.Convert.ToInt32( values[ posDic[ "RepeatCrossbow" ] ] ) );

		// HandCrossbow : System.Boolean
		row.HandCrossbow = System.Convert.ToBoolean( System.Convert.ToInt32( values[ posDic[ "HandCrossbow" ] ] ) );

		// Helmet : System.Boolean
		row.Helmet = System.Convert.ToBoolean( System.Convert.ToInt32( values[ posDic[ "Helmet" ] ] ) );

		// Chest : System.Boolean
		row.Chest = System.Convert.ToBoolean( System.Convert.ToInt32( values[ posDic[ "Chest" ] ] ) );

		// Vambrace : System.Boolean
		row.Vambrace = System.Convert.ToBoolean( System.Convert.ToInt32( values[ posDic[ "Vambrace" ] ] ) );

		// Boots : System.Boolean
		row.Boots = System.Convert.ToBoolean( System.Convert.ToInt32( values[ posDic[ "Boots" ] ] ) );

		// Accessory : System.Boolean
		row.Accessory = System.Convert.ToBoolean( System.Convert.ToInt32( values[ posDic[ "Accessory" ] ] ) );

		// Hair : System.Boolean
		row.Hair = System.Convert.ToBoolean( System.Convert.ToInt32( values[ posDic[ "Hair" ] ] ) );

		// Top : System.Boolean
		row.Top = System.Convert.ToBoolean( System.Convert.ToInt32( values[ posDic[ "Top" ] ] ) );

		// Arm : System.Boolean
		row.Arm = System.Convert.ToBoolean( System.Convert.ToInt32( values[ posDic[ "Arm" ] ] ) );

		// Bottom : System.Boolean
		row.Bottom = System.Convert.ToBoolean( System.Convert.ToInt32( values[ posDic[ "Bottom" ] ] ) );

		// Horse : System.Boolean
		row.Horse = System.Convert.ToBoolean( System.Convert.ToInt32( values[ posDic[ "Horse" ] ] ) );

		// Wolf : System.Boolean
		row.Wolf = System.Convert.ToBoolean( System.Convert.ToInt32( values[ posDic[ "Wolf" ] ] ) );

		// Tiger : System.Boolean
		row.Tiger = System.Convert.ToBoolean( System.Convert.ToInt32( values[ posDic[ "Tiger" ] ] ) );

		// Bear : System.Boolean
		row.Bear = System.Convert.ToBoolean( System.Convert.ToInt32( values[ posDic[ "Bear" ] ] ) );

		// Buffalo : System.Boolean
		row.Buffalo = System.Convert.ToBoolean( System.Convert.ToInt32( values[ posDic[ "Buffalo" ] ] ) );

		// SetItem : System.Boolean
		row.SetItem = System.Convert.ToBoolean( System.Convert.ToInt32( values[ posDic[ "SetItem" ] ] ) );

		// AssetName : System.String
		row.AssetName = values[ posDic[ "AssetName" ] ].Replace("{comma}", ",");

		// EffectTriggerId : System.Int32
		row.EffectTriggerId = System.Convert.ToInt32( values[ posDic[ "EffectTriggerId" ] ] );
		// EffectTriggerId is the last hashed field. With Category 1, Level 2, Rate 4 and every
		// other hashed field 0, a row changes the value by 1^2^4 = 7.
		secureHashedValue ^= (uint)(row.EffectTriggerId); // 해쉬 계산과 값 검증을 위한 코드
	}

	/// <summary>
	/// Applies the same nine XORs as SetFieldValues to an existing row and returns the updated
	/// value. Strings, flags and Id are left out, so they can change without affecting
	/// verifySecure.
	/// </summary>
	private static uint calcSecureHashedRow(l_SpecialOption row, uint a_hashValue)
	{
		 a_hashValue ^= (uint)(row.Category);
		 a_hashValue ^= (uint)(row.Level);
		 a_hashValue ^= (uint)(row.Rate);
		 a_hashValue ^= (uint)(row.ClassPoint);
		 a_hashValue ^= (uint)(row.ConditionID);
		 a_hashValue ^= (uint)(row.EffectID1);
		 a_hashValue ^= (uint)(row.EffectID2);
		 a_hashValue ^= (uint)(row.EffectID3);
		 a_hashValue ^= (uint)(row.EffectTriggerId);
		return a_hashValue;
	}
}
