/*
 * Keeps raid rows in the static List, which LoadFromCSV fills from comma-separated text whose
 * header line names the columns; text cells are unescaped and numeric cells go through
 * Convert.ToInt32. Next to List sits a static checksum: each row's numeric fields other than Id
 * are XORed onto a seed built from the type name. SetFieldValues folds values in while parsing,
 * AddToForSecure folds in one new row, RemoveAt rebuilds from the seed, and verifySecure
 * recomputes over List and compares. Because XOR ignores order, row order does not change the
 * value. LoadFromCSV must run first, since the other static methods read List.
 */
using System.Linq;

using System;
using System.Collections.Generic;
using System.IO;

using UnityEngine;

/// <summary> L_ Raid
///  ListRaid </summary> 
[Serializable]
[Table("l_Raid")]
public partial class l_Raid
{
	// Constructor
	public l_Raid()
	{
	}


	/// <summary> Id   = 0 </summary>
	[ZENVIRIX.PacketSerializeField][SerializeField] private int id ;
	/// <summary>
	/// Table key whose value comes from the Id column rather than being generated; it is left out
	/// of the checksum.
	/// </summary>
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

	/// <summary> RaidType   = 0 </summary>
	[ZENVIRIX.PacketSerializeField][SerializeField] private int raidType ;
	public int RaidType
	{
		get { return raidType ; }
		set { raidType = value; }
	}

	/// <summary> Mon   = 0 </summary>
	[ZENVIRIX.PacketSerializeField][SerializeField] private int mon ;
	public int Mon
	{
		get { return mon ; }
		set { mon = value; }
	}

	/// <summary> Tue   = 0 </summary>
	[ZENVIRIX.PacketSerializeField][SerializeField] private int tue ;
	public int Tue
	{
		get { return tue ; }
		set { tue = value; }
	}

	/// <summary> Wed   = 0 </summary>
	[ZENVIRIX.PacketSerializeField][SerializeField] private int wed ;
	public int Wed
	{
		get { return wed ; }
		set { wed = value; }
	}

	/// <summary> Thu   = 0 </summary>
	[ZENVIRIX.PacketSerializeField][SerializeField] private int thu ;
	public int Thu
	{
		get { return thu ; }
		set { thu = value; }
	}

	/// <summary> Fri   = 0 </summary>
	[ZENVIRIX.PacketSerializeField][SerializeField] private int fri ;
	public int Fri
	{
		get { return fri ; }
		set { fri = value; }
	}

	/// <summary> Sat   = 0 </summary>
	[ZENVIRIX.PacketSerializeField][SerializeField] private int sat ;
	public int Sat
	{
		get { return sat ; }
		set { sat = value; }
	}

	/// <summary> Sun   = 0 </summary>
	[ZENVIRIX.PacketSerializeField][SerializeField] private int sun ;
	public int Sun
	{
		get { return sun ; }
		set { sun = value; }
	}

	/// <summary> TotalTime   = 0 </summary>
	[ZENVIRIX.PacketSerializeField][SerializeField] private int totalTime ;
	public int TotalTime
	{
		get { return totalTime ; }
		set { totalTime = value; }
	}

	/// <summary> NeedGoldenArrow   = 0 </summary>
	[ZENVIRIX.PacketSerializeField][SerializeField] private int needGoldenArrow ;
	public int NeedGoldenArrow
	{
		get { return needGoldenArrow ; }
		set { needGoldenArrow = value; }
	}

	/// <summary> RaidMonsterType   = 0 </summary>
	[ZENVIRIX.PacketSerializeField][SerializeField] private int raidMonsterType ;
	public int RaidMonsterType
	{
		get { return raidMonsterType ; }
		set { raidMonsterType = value; }
	}

	/// <summary> RaidViewType   = 0 </summary>
	[ZENVIRIX.PacketSerializeField][SerializeField] private int raidViewType ;
	public int RaidViewType
	{
		get { return raidViewType ; }
		set { raidViewType = value; }
	}

	/// <summary> RaidMapId   = 0 </summary>
	[ZENVIRIX.PacketSerializeField][SerializeField] private int raidMapId ;
	public int RaidMapId
	{
		get { return raidMapId ; }
		set { raidMapId = value; }
	}

	/// <summary> RaidOpenConditionValue   = 0 </summary>
	[ZENVIRIX.PacketSerializeField][SerializeField] private int raidOpenConditionValue ;
	public int RaidOpenConditionValue
	{
		get { return raidOpenConditionValue ; }
		set { raidOpenConditionValue = value; }
	}

	/// <summary> RaidOpenLevel   = 0 </summary>
	[ZENVIRIX.PacketSerializeField][SerializeField] private int raidOpenLevel ;
	public int RaidOpenLevel
	{
		get { return raidOpenLevel ; }
		set { raidOpenLevel = value; }
	}

	/// <summary> RevivalCount   = 0 </summary>
	[ZENVIRIX.PacketSerializeField][SerializeField] private int revivalCount ;
	public int RevivalCount
	{
		get { return revivalCount ; }
		set { revivalCount = value; }
	}

	/// <summary> MonsterId   = 0 </summary>
	[ZENVIRIX.PacketSerializeField][SerializeField] private int monsterId ;
	public int MonsterId
	{
		get { return monsterId ; }
		set { monsterId = value; }
	}

	/// <summary> Gold   = 0 </summary>
	[ZENVIRIX.PacketSerializeField][SerializeField] private int gold ;
	public int Gold
	{
		get { return gold ; }
		set { gold = value; }
	}

	/// <summary> Exp   = 0 </summary>
	[ZENVIRIX.PacketSerializeField][SerializeField] private int exp ;
	public int Exp
	{
		get { return exp ; }
		set { exp = value; }
	}

	/// <summary> RewardRank   = 1 </summary>
	[SerializeField]
	public List<int> RewardRank = Enumerable.Select( Enumerable.Range(0, 4), e => 0).ToList() ;
	/// <summary>
	/// The four RewardRank properties index into the RewardRank list, which starts as [0,0,0,0]; if
	/// it is replaced by a shorter list, the higher ones throw ArgumentOutOfRangeException.
	/// </summary>
	public int RewardRank1
	{ 
		get { return RewardRank[ 0 ] ; }
		set { RewardRank[ 0 ] = value ; }
	}
	public int RewardRank2
	{ 
		get { return RewardRank[ 1 ] ; }
		set { RewardRank[ 1 ] = value ; }
	}
	public int RewardRank3
	{ 
		get { return RewardRank[ 2 ] ; }
		set { RewardRank[ 2 ] = value ; }
	}
	public int RewardRank4
	{ 
		get { return RewardRank[ 3 ] ; }
		set { RewardRank[ 3 ] = value ; }
	}

	/// <summary> AssetName   = 0 </summary>
	[ZENVIRIX.PacketSerializeField][SerializeField] private string assetName ;
	public string AssetName
	{
		get { return assetName ; }
		set { assetName = value; }
	}

	/// <summary> BattleFieldId   = 0 </summary>
	[ZENVIRIX.PacketSerializeField][SerializeField] private int battleFieldId ;
	public int BattleFieldId
	{
		get { return battleFieldId ; }
		set { battleFieldId = value; }
	}

	/// <summary> ClearRankId   = 0 </summary>
	[ZENVIRIX.PacketSerializeField][SerializeField] private int clearRankId ;
	public int ClearRankId
	{
		get { return clearRankId ; }
		set { clearRankId = value; }
	}

	/// <summary> BotAIScriptName   = 0 </summary>
	[ZENVIRIX.PacketSerializeField][SerializeField] private string botAIScriptName ;
	public string BotAIScriptName
	{
		get { return botAIScriptName ; }
		set { botAIScriptName = value; }
	}

	/// <summary> RecommandAtt   = 0 </summary>
	[ZENVIRIX.PacketSerializeField][SerializeField] private int recommandAtt ;
	public int RecommandAtt
	{
		get { return recommandAtt ; }
		set { recommandAtt = value; }
	}

	/// <summary> RecommandHp   = 0 </summary>
	[ZENVIRIX.PacketSerializeField][SerializeField] private int recommandHp ;
	public int RecommandHp
	{
		get { return recommandHp ; }
		set { recommandHp = value; }
	}

	/// <summary> RecommandVigor   = 0 </summary>
	[ZENVIRIX.PacketSerializeField][SerializeField] private int recommandVigor ;
	public int RecommandVigor
	{
		get { return recommandVigor ; }
		set { recommandVigor = value; }
	}

	/// <summary> IconAssetName   = 0 </summary>
	[ZENVIRIX.PacketSerializeField][SerializeField] private string iconAssetName ;
	public string IconAssetName
	{
		get { return iconAssetName ; }
		set { iconAssetName = value; }
	}

	/// <summary> ProfileAssetName   = 0 </summary>
	[ZENVIRIX.PacketSerializeField][SerializeField] private string profileAssetName ;
	public string ProfileAssetName
	{
		get { return profileAssetName ; }
		set { profileAssetName = value; }
	}

	/// <summary>
	/// Running checksum for List; 0 until LoadFromCSV or RemoveAt stores the seed, then changed by
	/// SetFieldValues and AddToForSecure.
	/// </summary>
	private static uint  secureHashedValue = 0;

	private static Func<int, int> fpf = e => 0;
	//장시간 동작 시 List 변수 변경 여부 검사를 위한 hash값
	public static bool verifySecure()
	{
		//List에는 항상 추가/삭제 시 Setter만 사용한다는 것을 전제로 함!
		uint hashedValue = (uint)( (typeof(l_Raid)).Name.GetHashCode() ^ -306674912 );
		// Recomputes from the same seed over every row in List and compares with the tracked
		// value. Worked: changing one row's Gold from 100 to 120 flips the bits of 100^120 in the
		// recomputed value, so the compare returns false.
		return ( secureHashedValue == calcSecureHashed(hashedValue) ) ;
	}

	public static void AddToForSecure( l_Raid a_item )
	{
		// Folds the row in before appending; since XOR is order-free this equals recomputing over
		// the grown list, provided the stored value was seeded by LoadFromCSV or RemoveAt.
		secureHashedValue = calcSecureHashedRow( a_item, secureHashedValue ) ;
		List.Add( a_item );
	}

	public static void RemoveAt( int idx )
	{
		// An index at or past the end is ignored; a negative index reaches List.RemoveAt, which
		// throws.
		if( List.Count <= idx )
			return ;

		List.RemoveAt( idx );

		{
			System.Type type = typeof( l_Raid ) ;
			// Rebuilds the checksum from the seed over the remaining rows instead of adjusting it,
			// so the cost grows with the length of List.
			secureHashedValue = (uint)( type.Name.GetHashCode() ^ -306674912 );

			secureHashedValue = calcSecureHashed( secureHashedValue ) ;
		}
	}

	/// 전체 목록.
	public static List<l_Raid> List
	{ get ; set ; }


	/// CSV 파일로부터 객체 초기화.
	public static void LoadFromCSV(string csv)
	{
		List<l_Raid> a_list = new List<l_Raid>() ;

		using (StringReader reader = new StringReader(csv))
		{
			// The first line is the header; for empty text ReadLine returns null and the Split
			// below throws.
			string line = reader.ReadLine();

			Dictionary<string, int> posDic = new Dictionary<string, int>();
			{
				int pos = 0;
				// Header names map to column indexes, so column order is free; SetFieldValues
				// needs every name it looks up, or it throws KeyNotFoundException.
				line.Split(',').ToList().ForEach(s => posDic[s] = pos++);
			}

			//32비트 정수 xor 연산을 이용함
			secureHashedValue = (uint)( (typeof(l_Raid)).Name.GetHashCode() ^ -306674912 );

			while (true)
			{
				string buf = reader.ReadLine();
				// An empty line or the end of the text stops the loop; rows after a blank line are
				// not read.
				if (string.IsNullOrEmpty(buf))
					break;

				l_Raid cont = new l_Raid();
				// SetFieldValues also XORs each numeric value into secureHashedValue, so this loop
				// builds the checksum together with the rows.
				SetFieldValues(cont, posDic, buf.Split(',')) ;
				a_list.Add(cont);
			}
		}

		// List is replaced only after every row has parsed, so a row that throws leaves the
		// previous List in place.
		List = a_list;
	}

	private static uint calcSecureHashed(uint a_hashValue)
	{
		// ForEach walks List in index order, carrying the running value through each row.
		List.ForEach( row => {
			a_hashValue = calcSecureHashedRow( row, a_hashValue ) ;
		} ) ;
		return a_hashValue;
	}

	private static void SetFieldValues( l_Raid row, Dictionary<string, int> posDic, string[] values )
	{
		// Id and the text cells are assigned but never XORed, matching calcSecureHashedRow; text
		// cells turn {comma} back into a comma.
		row.Id = Convert.ToInt32(values[posDic["Id"]]);
		row.Name = values[posDic["Name"]].Replace("{comma}", "," );
		row.Scenario = values[posDic["Scenario"]].Replace("{comma}", "," );
		// Convert.ToInt32 throws FormatException on an empty or non-numeric cell, which aborts the
		// whole load.
		row.RaidType = Convert.ToInt32(values[posDic["RaidType"]]);
		// Each XOR right after a numeric assignment must stay paired with the same field in
		// calcSecureHashedRow, or verifySecure will not match after loading. Worked: seed s,
		// RaidType 2 and Mon 1 give s^2^1 = s^3 after the first two.
		secureHashedValue ^= (uint)( row.RaidType );
		row.Mon = Convert.ToInt32(values[posDic["Mon"]]);
		secureHashedValue ^= (uint)( row.Mon );
		row.Tue = Convert.ToInt32(values[posDic["Tue"]]);
		secureHashedValue ^= (uint)( row.Tue );
		row.Wed = Convert.ToInt32(values[posDic["Wed"]]);
		secureHashedValue ^= (uint)( row.Wed );
		row.Thu = Convert.ToInt32(values[posDic["Thu"]]);
		secureHashedValue ^= (uint)( row.Thu );
		row.Fri = Convert.ToInt32(values[posDic["Fri"]]);
		secureHashedValue ^= (uint)( row.Fri );
		row.Sat = Convert.ToInt32(values[posDic["Sat"]]);
		secureHashedValue ^= (uint)( row.Sat );
		row.Sun = Convert.ToInt32(values[posDic["Sun"]]);
		secureHashedValue ^= (uint)( row.Sun );
		row.TotalTime = Convert.ToInt32(values[posDic["TotalTime"]]);
		secureHashedValue ^= (uint)( row.TotalTime );
		row.NeedGoldenArrow = Convert.ToInt32(values[posDic["NeedGoldenArrow"]]);
		secureHashedValue ^= (uint)( row.NeedGoldenArrow );
		row.RaidMonsterType = Convert.ToInt32(values[posDic["RaidMonsterType"]]);
		secureHashedValue ^= (uint)( row.RaidMonsterType );
		row.RaidViewType = Convert.ToInt32(values[posDic["RaidViewType"]]);
		secureHashedValue ^= (uint)( row.RaidViewType );
		row.RaidMapId = Convert.ToInt32(values[posDic["RaidMapId"]]);
		secureHashedValue ^= (uint)( row.RaidMapId );
		row.RaidOpenConditionValue = Convert.ToInt32(values[posDic["RaidOpenConditionValue"]]);
		secureHashedValue ^= (uint)( row.RaidOpenConditionValue );
		row.RaidOpenLevel = Convert.ToInt32(values[posDic["RaidOpenLevel"]]);
		secureHashedValue ^= (uint)( row.RaidOpenLevel );
		row.RevivalCount = Convert.ToInt32(values[posDic["RevivalCount"]]);
		secureHashedValue ^= (uint)( row.RevivalCount );
		row.MonsterId = Convert.ToInt32(values[posDic["MonsterId"]]);
		secureHashedValue ^= (uint)( row.MonsterId );
		// The cast to uint keeps the bits: a Gold of -1 XORs in 0xFFFFFFFF.
		row.Gold = Convert.ToInt32(values[posDic["Gold"]]);
		secureHashedValue ^= (uint)( row.Gold );
		row.Exp = Convert.ToInt32(values[posDic["Exp"]]);
		secureHashedValue ^= (uint)( row.Exp );
		row.RewardRank1 = Convert.ToInt32(values[posDic["RewardRank1"]]);
		secureHashedValue ^= (uint)( row.RewardRank1 );
		row.RewardRank2 = Convert.ToInt32(values[posDic["RewardRank2"]]);
		secureHashedValue ^= (uint)( row.RewardRank2 );
		row.RewardRank3 = Convert.ToInt32(values[posDic["RewardRank3"]]);
		secureHashedValue ^= (uint)( row.RewardRank3 );
		row.RewardRank4 = Convert.ToInt32(values[posDic["RewardRank4"]]);
		secureHashedValue ^= (uint)( row.RewardRank4 );
		// AssetName is text, so it is neither converted nor hashed.
		row.AssetName = values[posDic["AssetName"]].Replace("{comma}", "," );
		row.BattleFieldId = Convert.ToInt32(values[posDic["BattleFieldId"]]);
		secureHashedValue ^= (uint)( row.BattleFieldId );
		row.ClearRankId = Convert.ToInt32(values[posDic["ClearRankId"]]);
		secureHashedValue ^= (uint)( row.ClearRankId );
		row.BotAIScriptName = values[posDic["BotAIScriptName"]].Replace("{comma}", "," );
		row.RecommandAtt = Convert.ToInt32(values[posDic["RecommandAtt"]]);
		secureHashedValue ^= (uint)( row.RecommandAtt );
		row.RecommandHp = Convert.ToInt32(values[posDic["RecommandHp"]]);
		secureHashedValue ^= (uint)( row.RecommandHp );
		row.RecommandVigor = Convert.ToInt32(values[posDic["RecommandVigor"]]);
		secureHashedValue ^= (uint)( row.RecommandVigor );
		row.IconAssetName = values[posDic["IconAssetName"]].Replace("{comma}", "," );
		row.ProfileAssetName = values[posDic["ProfileAssetName"]].Replace("{comma}", "," );
	}

	private static uint calcSecureHashedRow(l_Raid row, uint a_hashValue)
	{
		// Covers the same 28 numeric fields that SetFieldValues XORs; Id and the text fields are
		// excluded, so changing them never affects verifySecure.
		a_hashValue ^= (uint)( row.RaidType ) ;
		a_hashValue ^= (uint)( row.Mon ) ;
		a_hashValue ^= (uint)( row.Tue ) ;
		a_hashValue ^= (uint)( row.Wed ) ;
		a_hashValue ^= (uint)( row.Thu ) ;
		a_hashValue ^= (uint)( row.Fri ) ;
		a_hashValue ^= (uint)( row.Sat ) ;
		a_hashValue ^= (uint)( row.Sun ) ;
		a_hashValue ^= (uint)( row.TotalTime ) ;
		a_hashValue ^= (uint)( row.NeedGoldenArrow ) ;
		a_hashValue ^= (uint)( row.RaidMonsterType ) ;
		a_hashValue ^= (uint)( row.RaidViewType ) ;
		a_hashValue ^= (uint)( row.RaidMapId ) ;
		a_hashValue ^= (uint)( row.RaidOpenConditionValue ) ;
		a_hashValue ^= (uint)( row.RaidOpenLevel ) ;
		a_hashValue ^= (uint)( row.RevivalCount ) ;
		a_hashValue ^= (uint)( row.MonsterId ) ;
		a_hashValue ^= (uint)( row.Gold ) ;
		a_hashValue ^= (uint)( row.Exp ) ;
		// These read through the RewardRank list, so editing RewardRank[i] directly also shows up
		// in the checksum.
		a_hashValue ^= (uint)( row.RewardRank1 ) ;
		a_hashValue ^= (uint)( row.RewardRank2 ) ;
		a_hashValue ^= (uint)( row.RewardRank3 ) ;
		a_hashValue ^= (uint)( row.RewardRank4 ) ;
		a_hashValue ^= (uint)( row.BattleFieldId ) ;
		a_hashValue ^= (uint)( row.ClearRankId ) ;
		a_hashValue ^= (uint)( row.RecommandAtt ) ;
		a_hashValue ^= (uint)( row.RecommandHp ) ;
		a_hashValue ^= (uint)( row.RecommandVigor ) ;
		// Equal values inside one row cancel in XOR: Mon 5 and Tue 5 together leave the value as
		// it was.
		return a_hashValue ;
	}
}
