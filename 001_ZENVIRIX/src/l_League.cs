/*
 * Loads league rows from CSV text into the static List. While parsing, it folds every integer
 * column into a static XOR checksum. verifySecure later refolds the same ten integers over List
 * from the seed and compares the result with that checksum. If any of those integers changes in
 * memory, or a row enters or leaves List without going through AddToForSecure or RemoveAt, the
 * check returns false. The string columns LeagueName, AssetName and AssetUrl are never hashed, so
 * editing them goes unnoticed. LoadFromCSV has to run first because every static method reads
 * List.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

using Thrift;
using Thrift.Protocol;
using ZENVIRIX;

#pragma warning disable 108, 114
[Table("l_League")]
[Serializable]
public class l_League {
	[PacketSerializeField]
	[SerializeField]
	private int leagueLevel;
	[PacketSerializeField]
	[SerializeField]
	private string leagueName;
	[PacketSerializeField]
	[SerializeField]
	private int winningRewardGroup;
	[PacketSerializeField]
	[SerializeField]
	private int loseRewardGroup;
	[PacketSerializeField]
	[SerializeField]
	private int rankingRewardGroup;
	[PacketSerializeField]
	[SerializeField]
	private int winExp;
	[PacketSerializeField]
	[SerializeField]
	private int loseExp;
	[PacketSerializeField]
	[SerializeField]
	private int winGold;
	[PacketSerializeField]
	[SerializeField]
	private int loseGold;
	[PacketSerializeField]
	[SerializeField]
	private int winPoint;
	[PacketSerializeField]
	[SerializeField]
	private int losePoint;
	[PacketSerializeField]
	[SerializeField]
	private string assetName;
	[PacketSerializeField]
	[SerializeField]
	private string assetUrl;
	
	/// <summary>
	/// Running XOR of the seed and every hashed integer of every loaded row. It stays 0 until
	/// LoadFromCSV or RemoveAt sets the seed.
	/// </summary>
	private static UInt32 secureHashedValue = 0;
	
	public l_League() {
	}
		
	/// <summary>
	/// LeagueLevel is the table key, and its values come from the data rather than being generated
	/// by a database.
	/// </summary>
	[DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
	[Column(Order = 0), Key]
	public int LeagueLevel {
		get { return leagueLevel; }
		set {
			leagueLevel = value;
		}
	}
	public string LeagueName {
		get { return leagueName; }
		set {
			leagueName = value;
		}
	}
	public int WinningRewardGroup {
		get { return winningRewardGroup; }
		set {
			winningRewardGroup = value;
		}
	}
	public int LoseRewardGroup {
		get { return loseRewardGroup; }
		set {
			loseRewardGroup = value;
		}
	}
	public int RankingRewardGroup {
		get { return rankingRewardGroup; }
		set {
			rankingRewardGroup = value;
		}
	}
	public int WinExp {
		get { return winExp; }
		set {
			winExp = value;
		}
	}
	public int LoseExp {
		get { return loseExp; }
		set {
			loseExp = value;
		}
	}
	public int WinGold {
		get { return winGold; }
		set {
			winGold = value;
		}
	}
	public int LoseGold {
		get { return loseGold; }
		set {
			loseGold = value;
		}
	}
	public int WinPoint {
		get { return winPoint; }
		set {
			winPoint = value;
		}
	}
	public int LosePoint {
		get { return losePoint; }
		set {
			losePoint = value;
		}
	}
	public string AssetName {
		get { return assetName; }
		set {
			assetName = value;
		}
	}
	public string AssetUrl {
		get { return assetUrl; }
		set {
			assetUrl = value;
		}
	}

	public static bool verifySecure(){
		UInt32 verify =  (UInt32)(-306674912 ^ nameof( l_League ).GetHashCode());
		// XOR ignores order, so reordering List keeps this true. Two identical rows cancel each
		// other out, so a duplicated pair of rows also goes undetected.
		return secureHashedValue == calcSecureHashed( verify );
	}

	public static void AddToForSecure( l_League a_item ){
		// Folds the new row's integers in before appending it. Rows added with List.Add directly
		// bypass this and make verifySecure fail.
		l_League.secureHashedValue = l_League.calcSecureHashedRow( a_item , l_League.secureHashedValue );
		l_League.List.Add( a_item );
    }
    
    public static void RemoveAt( int idx ){
        // Indices at or past Count return without change. A negative index throws from
        // List.RemoveAt.
        if( l_League.List.Count <= idx ) return;
        l_League.List.RemoveAt( idx );

        l_League.secureHashedValue = (UInt32)(-306674912 ^ nameof( l_League ).GetHashCode());
        // Rebuilds the checksum from the seed over the remaining rows, so it matches what
        // verifySecure computes.
        l_League.secureHashedValue = l_League.calcSecureHashed(l_League.secureHashedValue);
    }
    
	public static List<l_League> List { get; set; }
	
		public static void LoadFromCSV(string csv) {
		List<l_League> temp = new List<l_League>();
		using(var reader = new StringReader(csv)) {
		
			var headerLine = reader.ReadLine();
			
			var posDic = new Dictionary<string, int>();
			int i = 0;
			headerLine.Split (',').ToList ().ForEach(s => posDic[s] = i++);

			// The seed must be stored before the loop because SetFieldValues XORs each parsed
			// integer straight into this static field.
			l_League.secureHashedValue = (UInt32)(-306674912 ^ nameof( l_League ).GetHashCode());

			while (true) {
				string strLine = reader.ReadLine();
				if(string.IsNullOrEmpty(strLine)) {
					break;
				}
				
				l_League c = new l_League();
				var values = strLine.Split (',');
				l_League.SetFieldValues(c, posDic, values);
				temp.Add(c);
			}
		}
		// List changes only after the whole text parses. A parse exception leaves the old List
		// alongside a checksum that no longer matches it.
		List = temp;
	}
	
	private static UInt32 calcSecureHashed( UInt32 a_hashValue ){
        List.ForEach(row => { a_hashValue = l_League.calcSecureHashedRow( row , a_hashValue ); });
        return a_hashValue;
    }
    private static void SetFieldValues( l_League row , Dictionary<string, int> posDic , string[] values ){
		row.LeagueLevel = Convert.ToInt32(values [posDic["LeagueLevel"]]);
		// Every integer is XORed into the checksum right after it is set. The set of fields hashed
		// here must match calcSecureHashedRow, or verifySecure fails after a clean load. In the
		// default unchecked context, a negative value such as -1 is cast to 0xFFFFFFFF.
		l_League.secureHashedValue ^= (UInt32)row.LeagueLevel;
		row.LeagueName = values [posDic["LeagueName"]].Replace("{comma}", ",");
		row.WinningRewardGroup = Convert.ToInt32(values [posDic["WinningRewardGroup"]]);
		l_League.secureHashedValue ^= (UInt32)row.WinningRewardGroup;
		row.LoseRewardGroup = Convert.ToInt32(values [posDic["LoseRewardGroup"]]);
		l_League.secureHashedValue ^= (UInt32)row.LoseRewardGroup;
		row.RankingRewardGroup = Convert.ToInt32(values [posDic["RankingRewardGroup"]]);
		l_League.secureHashedValue ^= (UInt32)row.RankingRewardGroup;
		row.WinExp = Convert.ToInt32(values [posDic["WinExp"]]);
		l_League.secureHashedValue ^= (UInt32)row.WinExp;
		row.LoseExp = Convert.ToInt32(values [posDic["LoseExp"]]);
		l_League.secureHashedValue ^= (UInt32)row.LoseExp;
		row.WinGold = Convert.ToInt32(values [posDic["WinGold"]]);
		l_League.secureHashedValue ^= (UInt32)row.WinGold;
		row.LoseGold = Convert.ToInt32(values [posDic["LoseGold"]]);
		l_League.secureHashedValue ^= (UInt32)row.LoseGold;
		row.WinPoint = Convert.ToInt32(values [posDic["WinPoint"]]);
		l_League.secureHashedValue ^= (UInt32)row.WinPoint;
		row.LosePoint = Convert.ToInt32(values [posDic["LosePoint"]]);
		l_League.secureHashedValue ^= (UInt32)row.LosePoint;
		// Text cells use {comma} for literal commas because every line is split on raw commas.
		row.AssetName = values [posDic["AssetName"]].Replace("{comma}", ",");
		row.AssetUrl = values [posDic["AssetUrl"]].Replace("{comma}", ",");
    }
    private static UInt32 calcSecureHashedRow( l_League row , UInt32 a_hashValue ){
		// Example: a row with LeagueLevel 1, WinExp 2 and 0 in every other integer column
		// contributes 1 ^ 2 = 3, turning a checksum of seed into seed ^ 3.
		a_hashValue ^= (UInt32)row.LeagueLevel;
		a_hashValue ^= (UInt32)row.WinningRewardGroup;
		a_hashValue ^= (UInt32)row.LoseRewardGroup;
		a_hashValue ^= (UInt32)row.RankingRewardGroup;
		a_hashValue ^= (UInt32)row.WinExp;
		a_hashValue ^= (UInt32)row.LoseExp;
		a_hashValue ^= (UInt32)row.WinGold;
		a_hashValue ^= (UInt32)row.LoseGold;
		a_hashValue ^= (UInt32)row.WinPoint;
		a_hashValue ^= (UInt32)row.LosePoint;
        return a_hashValue;
    }
}
