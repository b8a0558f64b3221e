/*
 * Keeps rows of Id, Name and Scenario in the static List, loaded by LoadFromCSV from
 * comma-separated text that starts with a header line. The checksum members are present, but
 * calcSecureHashedRow returns its argument unchanged, so the stored value only ever holds 0 or the
 * seed built from the type name, and verifySecure compares it with that seed. The static methods
 * need LoadFromCSV to have set List.
 */
using System.Linq;

using System;
using System.Collections.Generic;
using System.IO;

using UnityEngine;

/// <summary> L_ RaidMessageCN
///  ListRaidMessageCN </summary> 
[Serializable]
[Table("l_RaidMessageCN")]
public partial class l_RaidMessageCN
{
	// Constructor
	public l_RaidMessageCN()
	{
	}


	/// <summary> Id   = 0 </summary>
	[ZENVIRIX.PacketSerializeField][SerializeField] private int id ;
	[Key][DatabaseGenerated(DatabaseGeneratedOption.None)][Column(Order=0)]
	public int Id
	{
		get { return id ; }
		set { id = value; }
	}

	/// <summary> Name   = 0 </summary>
	[ZENVIRIX.PacketSerializeField][SerializeField] private string name ;
	public string Name
	{
		get { return name ; }
		set { name = value; }
	}

	/// <summary> Scenario   = 0 </summary>
	[ZENVIRIX.PacketSerializeField][SerializeField] private string scenario ;
	public string Scenario
	{
		get { return scenario ; }
		set { scenario = value; }
	}

	private static uint  secureHashedValue = 0;

	//장시간 동작 시 List 변수 변경 여부 검사를 위한 hash값
	public static bool verifySecure()
	{
		//List에는 항상 추가/삭제 시 Setter만 사용한다는 것을 전제로 함!
		uint hashedValue = (uint)( (typeof(l_RaidMessageCN)).Name.GetHashCode() ^ -306674912 );
		// True once LoadFromCSV or RemoveAt has stored the seed; needs List to be non-null.
		return ( secureHashedValue == calcSecureHashed(hashedValue) ) ;
	}

	public static void AddToForSecure( l_RaidMessageCN a_item )
	{
		secureHashedValue = calcSecureHashedRow( a_item, secureHashedValue ) ;
		List.Add( a_item );
	}

	public static void RemoveAt( int idx )
	{
		// Indexes at or past the end are ignored; a negative one passes here and List.RemoveAt
		// throws.
		if( List.Count <= idx )
			return ;

		List.RemoveAt( idx );

		{
			System.Type type = typeof( l_RaidMessageCN ) ;
			secureHashedValue = (uint)( type.Name.GetHashCode() ^ -306674912 );

			secureHashedValue = calcSecureHashed( secureHashedValue ) ;
		}
	}

	/// 전체 목록.
	public static List<l_RaidMessageCN> List
	{ get ; set ; }


	/// CSV 파일로부터 객체 초기화.
	public static void LoadFromCSV(string csv)
	{
		List<l_RaidMessageCN> a_list = new List<l_RaidMessageCN>() ;

		using (StringReader reader = new StringReader(csv))
		{
			string line = reader.ReadLine();

			Dictionary<string, int> posDic = new Dictionary<string, int>();
			{
				int pos = 0;
				// Header names map to column indexes; if a name repeats, the last index wins.
				line.Split(',').ToList().ForEach(s => posDic[s] = pos++);
			}

			//32비트 정수 xor 연산을 이용함
			secureHashedValue = (uint)( (typeof(l_RaidMessageCN)).Name.GetHashCode() ^ -306674912 );

			while (true)
			{
				string buf = reader.ReadLine();
				// Loading stops at the first empty line or at the end of the text.
				if (string.IsNullOrEmpty(buf))
					break;

				l_RaidMessageCN cont = new l_RaidMessageCN();
				SetFieldValues(cont, posDic, buf.Split(',')) ;
				a_list.Add(cont);
			}
		}

		// List changes only after all rows parse, so a failing row keeps the old List.
		List = a_list;
	}

	private static uint calcSecureHashed(uint a_hashValue)
	{
		List.ForEach( row => {
			a_hashValue = calcSecureHashedRow( row, a_hashValue ) ;
		} ) ;
		return a_hashValue;
	}

	private static void SetFieldValues( l_RaidMessageCN row, Dictionary<string, int> posDic, string[] values )
	{
		// An empty or non-numeric Id cell makes Convert.ToInt32 throw.
		row.Id = Convert.ToInt32(values[posDic["Id"]]);
		// Cells are split on bare commas, so {comma} stands for a comma inside text: "x{comma}y"
		// becomes "x,y".
		row.Name = values[posDic["Name"]].Replace("{comma}", "," );
		row.Scenario = values[posDic["Scenario"]].Replace("{comma}", "," );
	}

	private static uint calcSecureHashedRow(l_RaidMessageCN row, uint a_hashValue)
	{
		return a_hashValue ;
	}
}
