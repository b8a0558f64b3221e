/*
 * Keeps quest rows (Id, QuestName, QuestDesc, QuestGoal) in the static List, which LoadFromCSV
 * fills from comma-separated text whose first line names the columns. A static checksum is seeded
 * from the type name while loading and reseeded by RemoveAt, and verifySecure rebuilds it over
 * List to compare. Here calcSecureHashedRow returns its input unchanged, so no row ever alters the
 * checksum. LoadFromCSV has to run first, because the other static methods read List.
 */
using System.Linq;

using System;
using System.Collections.Generic;
using System.IO;

using UnityEngine;

/// <summary> L_ QuestVi
///  ListQuestVi </summary> 
[Serializable]
[Table("l_QuestVi")]
public partial class l_QuestVi
{
	// Constructor
	public l_QuestVi()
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

	/// <summary> QuestName   = 0 </summary>
	[ZENVIRIX.PacketSerializeField][SerializeField] private string questName ;
	public string QuestName
	{
		get { return questName ; }
		set { questName = value; }
	}

	/// <summary> QuestDesc   = 0 </summary>
	[ZENVIRIX.PacketSerializeField][SerializeField] private string questDesc ;
	public string QuestDesc
	{
		get { return questDesc ; }
		set { questDesc = value; }
	}

	/// <summary> QuestGoal   = 0 </summary>
	[ZENVIRIX.PacketSerializeField][SerializeField] private string questGoal ;
	public string QuestGoal
	{
		get { return questGoal ; }
		set { questGoal = value; }
	}

	/// <summary>
	/// Running checksum for List; it stays 0 until LoadFromCSV or RemoveAt stores the seed.
	/// </summary>
	private static uint  secureHashedValue = 0;

	//장시간 동작 시 List 변수 변경 여부 검사를 위한 hash값
	public static bool verifySecure()
	{
		//List에는 항상 추가/삭제 시 Setter만 사용한다는 것을 전제로 함!
		uint hashedValue = (uint)( (typeof(l_QuestVi)).Name.GetHashCode() ^ -306674912 );
		// Row hashing adds nothing here, so this is true whenever the stored value is the seed; it
		// throws while List is still null.
		return ( secureHashedValue == calcSecureHashed(hashedValue) ) ;
	}

	public static void AddToForSecure( l_QuestVi a_item )
	{
		secureHashedValue = calcSecureHashedRow( a_item, secureHashedValue ) ;
		List.Add( a_item );
	}

	public static void RemoveAt( int idx )
	{
		// An index at or past the end is ignored; a negative one passes this check and
		// List.RemoveAt throws.
		if( List.Count <= idx )
			return ;

		List.RemoveAt( idx );

		{
			System.Type type = typeof( l_QuestVi ) ;
			secureHashedValue = (uint)( type.Name.GetHashCode() ^ -306674912 );

			secureHashedValue = calcSecureHashed( secureHashedValue ) ;
		}
	}

	/// 전체 목록.
	public static List<l_QuestVi> List
	{ get ; set ; }


	/// CSV 파일로부터 객체 초기화.
	public static void LoadFromCSV(string csv)
	{
		List<l_QuestVi> a_list = new List<l_QuestVi>() ;

		using (StringReader reader = new StringReader(csv))
		{
			string line = reader.ReadLine();

			Dictionary<string, int> posDic = new Dictionary<string, int>();
			{
				int pos = 0;
				// Maps header names to column indexes, so columns may come in any order; a
				// repeated name keeps its last index.
				line.Split(',').ToList().ForEach(s => posDic[s] = pos++);
			}

			//32비트 정수 xor 연산을 이용함
			secureHashedValue = (uint)( (typeof(l_QuestVi)).Name.GetHashCode() ^ -306674912 );

			while (true)
			{
				string buf = reader.ReadLine();
				// The first empty line ends loading, so any rows after it are not read.
				if (string.IsNullOrEmpty(buf))
					break;

				l_QuestVi cont = new l_QuestVi();
				SetFieldValues(cont, posDic, buf.Split(',')) ;
				a_list.Add(cont);
			}
		}

		List = a_list;
	}

	private static uint calcSecureHashed(uint a_hashValue)
	{
		List.ForEach( row => {
			a_hashValue = calcSecureHashedRow( row, a_hashValue ) ;
		} ) ;
		return a_hashValue;
	}

	private static void SetFieldValues( l_QuestVi row, Dictionary<string, int> posDic, string[] values )
	{
		row.Id = Convert.ToInt32(values[posDic["Id"]]);
		// Rows are split on bare commas, so text cells store commas as {comma}: "a{comma} b"
		// becomes "a, b".
		row.QuestName = values[posDic["QuestName"]].Replace("{comma}", "," );
		row.QuestDesc = values[posDic["QuestDesc"]].Replace("{comma}", "," );
		row.QuestGoal = values[posDic["QuestGoal"]].Replace("{comma}", "," );
	}

	private static uint calcSecureHashedRow(l_QuestVi row, uint a_hashValue)
	{
		return a_hashValue ;
	}
}
