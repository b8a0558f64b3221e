/*
 * Holds one achievement table row, and in static members the whole table parsed from CSV text.
 * LoadFromCSV reads the header to map column names to positions, builds each row through
 * SetFieldValues, and replaces List once every line is read. While parsing, the numeric fields are
 * XORed into a static checksum seeded from the type name, which verifySecure later recomputes over
 * List and compares. AddToForSecure and RemoveAt change List while keeping that checksum in step.
 * LoadDictionary and GetRandomDailyAchievement read List, so they need a prior load.
 */
using ZENVIRIX;
using Thrift.Protocol;
using Thrift.Transport;
using Hwal2;
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.Versioning;
using System.Security;
using UnityEngine;

[Serializable()]
[Table("l_Achievement")]
public class l_Achievement
{
	[SerializeField]
	[PacketSerializeField]
	private int id;
	[SerializeField]
	[PacketSerializeField]
	private int beforetId;
	[SerializeField]
	[PacketSerializeField]
	private AchievementType type;
	[SerializeField]
	[PacketSerializeField]
	private int category;
	[SerializeField]
	[PacketSerializeField]
	private AchievementCode code;
	[SerializeField]
	[PacketSerializeField]
	private int data;
	[SerializeField]
	[PacketSerializeField]
	private int rewardItemId;
	[SerializeField]
	[PacketSerializeField]
	private int rewardItemStack;
	[SerializeField]
	[PacketSerializeField]
	private string desc;
	[SerializeField]
	[PacketSerializeField]
	private int gameCenterDefine;
	[SerializeField]
	[PacketSerializeField]
	private string googleGameCenterCode;
	[SerializeField]
	[PacketSerializeField]
	private string appleGameCenterCode;

	/// <summary>
	/// Running XOR of the seed and every loaded row's numeric fields except Id. It equals
	/// calcSecureHashed over List only while rows are added or removed through AddToForSecure and
	/// RemoveAt.
	/// </summary>
	private static uint secureHashedValue;

    /// <summary>
    /// Stays null until LoadDictionary runs against a non-empty List.
    /// </summary>
    public static Dictionary<AchievementCode, List<l_Achievement>> DicSocialTable { get; set; }

	public static void LoadDictionary()
	{
        // An empty table returns early and leaves any earlier DicSocialTable in place.
        if (l_Achievement.List.Count == 0) { return; }

        l_Achievement data = null;

        List<l_Achievement> socialList = l_Achievement.List.FindAll(x => x.GameCenterDefine == 1);

        Dictionary<AchievementCode, List<l_Achievement>> temp = new Dictionary<AchievementCode, List<l_Achievement>>(new AchievementKeyEqualityComparer());

        for (int i = 0; i < socialList.Count; ++i)
        {
            data = socialList[i];

            // Rows sharing a Code collect in one list, kept in List order.
            if (temp.ContainsKey(data.Code))
            {
                temp[data.Code].Add(data);
            }
            else
            {
                List<l_Achievement> dataList = new List<l_Achievement>();
                dataList.Add(data);
                temp.Add(data.Code, dataList);
            }
        }

        // The grouped dictionary is published only after every row has been placed.
        DicSocialTable = temp;
    }

	[Column(Order = 0)]
	[Key]
	[DatabaseGenerated(DatabaseGeneratedOption.None)]
	public int Id
	{
		get{ return id;}
		set{ id = value;}
	}
	public int BeforetId
	{
		get{ return beforetId;}
		set{ beforetId = value;}
	}
	public AchievementType Type
	{
		get{ return type;}
		set{ type = value;}
	}
	public int Category
	{
		get{ return category;}
		set{ category = value;}
	}
	public AchievementCode Code
	{
		get{ return code;}
		set{ code = value;}
	}
	public int Data
	{
		get{ return data;}
		set{ data = value;}
	}
	public int RewardItemId
	{
		get{ return rewardItemId;}
		set{ rewardItemId = value;}
	}
	public int RewardItemStack
	{
		get{ return rewardItemStack;}
		set{ rewardItemStack = value;}
	}
	public string Desc
	{
		get{ return desc;}
		set{ desc = value;}
	}
	public int GameCenterDefine
	{
		get{ return gameCenterDefine;}
		set{ gameCenterDefine = value;}
	}
	public string GoogleGameCenterCode
	{
		get{ return googleGameCenterCode;}
		set{ googleGameCenterCode = value;}
	}
	public string AppleGameCenterCode
	{
		get{ return appleGameCenterCode;}
		set{ appleGameCenterCode = value;}
	}

	/// <summary>
	/// Recomputes the checksum from the same seed over List and compares the two. Because XOR
	/// ignores order, reordering rows keeps the result true. Changing one hashed field to a
	/// different value through a setter after loading makes it false.
	/// </summary>
	public static bool verifySecure()
	{
		uint hashValue = (uint)(typeof(l_Achievement).Name.GetHashCode() ^ unchecked((int)0xEDB88320));
		return (secureHashedValue == calcSecureHashed (hashValue));
	}

	/// <summary>
	/// Folds the new row into the checksum before appending it, so List must already be loaded.
	/// </summary>
	public static void AddToForSecure(l_Achievement a_item)
	{
		l_Achievement.secureHashedValue = calcSecureHashedRow (a_item, secureHashedValue);
		l_Achievement.List.Add (a_item);
	}

	/// <summary>
	/// An index at or past Count is ignored silently. After a removal, the checksum is rebuilt from
	/// the seed over the remaining rows rather than adjusted.
	/// </summary>
	public static void RemoveAt(int idx)
	{
		if (l_Achievement.List.Count <= idx) {
			return;
		}
		l_Achievement.List.RemoveAt (idx);
		l_Achievement.secureHashedValue = (uint)(typeof(l_Achievement).Name.GetHashCode() ^ unchecked((int)0xEDB88320));
		l_Achievement.secureHashedValue = calcSecureHashed (l_Achievement.secureHashedValue);
	}


	public static List<l_Achievement> List {get;set;}
	
	/// <summary>
	/// Lines are split on every comma with no quoting, so a value that holds a comma must spell it
	/// as {comma}. Reading stops at the first empty line or the end of the text, and List is
	/// replaced only after every row has parsed.
	/// </summary>
	public static void LoadFromCSV(string csv)
	{
		List<l_Achievement> tmpList = new List<l_Achievement>();
		using (StringReader sr = new StringReader(csv))
		{
			string headerLine = sr.ReadLine();
			Dictionary<string, int> posDic = new Dictionary<string, int>();
			int posCounter = 0;
			// 컬럼별 Position 분석. 헤더 분석.
			headerLine.Split(',').ToList().ForEach(s=>posDic[s] = posCounter++);
			// The seed is reset here so each load starts the checksum afresh; SetFieldValues then
			// XORs into it row by row.
			secureHashedValue = (uint)(typeof(l_Achievement).Name.GetHashCode() ^ unchecked((int)0xEDB88320));
			while (true) {
				string oneLine = sr.ReadLine();
				// A blank line ends the table, so rows after it are never read.
				if (string.IsNullOrEmpty(oneLine)) {
					break;
				}
				var row = new l_Achievement();
				// 오브젝트에 CSV 값으로 설정
				row.SetFieldValues(posDic, oneLine.Split(','));
				tmpList.Add(row);
			}
		}
		l_Achievement.List = tmpList;
	}

	static uint calcSecureHashed(uint a_hashValue)
	{
		// Folds rows in list order starting from the given seed; XOR makes that order irrelevant
		// to the result.
		l_Achievement.List.ForEach (row => {
			a_hashValue = calcSecureHashedRow(row, a_hashValue);
		});
		return(a_hashValue);
	}




	/// <summary>
	/// A header name absent from posDic throws KeyNotFoundException, a non-numeric cell throws
	/// FormatException, and an unknown enum name throws ArgumentException. Id and the string
	/// columns are not folded into the checksum.
	/// </summary>
	void SetFieldValues(Dictionary<string, int> posDic, string[] values)
	{
		// Table Definition csv 파일의 컬럼순대로 객체에 값을 입력하는 부분.

		this.Id = System.Convert.ToInt32(values[posDic["Id"]]);

		this.BeforetId = System.Convert.ToInt32(values[posDic["BeforetId"]]);
		// Negative values wrap when cast, for example -1 is XORed in as 0xFFFFFFFF.
		secureHashedValue ^= (uint)(this.BeforetId);

		this.Type = (AchievementType)Enum.Parse(typeof(AchievementType), values[posDic["Type"]]);
		secureHashedValue ^= (uint)(this.Type);

		this.Category = System.Convert.ToInt32(values[posDic["Category"]]);
		secureHashedValue ^= (uint)(this.Category);

		this.Code = (AchievementCode)Enum.Parse(typeof(AchievementCode), values[posDic["Code"]]);
		secureHashedValue ^= (uint)(this.Code);

		this.Data = System.Convert.ToInt32(values[posDic["Data"]]);
		secureHashedValue ^= (uint)(this.Data);

		this.RewardItemId = System.Convert.ToInt32(values[posDic["RewardItemId"]]);
		secureHashedValue ^= (uint)(this.RewardItemId);

		this.RewardItemStack = System.Convert.ToInt32(values[posDic["RewardItemStack"]]);
		secureHashedValue ^= (uint)(this.RewardItemStack);

		// {comma} is turned back into a literal comma, since raw commas split columns.
		this.Desc = values[posDic["Desc"]].Replace("{comma}", ",");

		this.GameCenterDefine = System.Convert.ToInt32(values[posDic["GameCenterDefine"]]);
		secureHashedValue ^= (uint)(this.GameCenterDefine);

		this.GoogleGameCenterCode = values[posDic["GoogleGameCenterCode"]].Replace("{comma}", ",");

		this.AppleGameCenterCode = values[posDic["AppleGameCenterCode"]].Replace("{comma}", ",");

	}
	
	/// <summary>
	/// Must fold exactly the fields SetFieldValues folds, otherwise verifySecure run right after a
	/// load would not match.
	/// </summary>
	static uint calcSecureHashedRow(l_Achievement row, uint a_hashValue)
	{
		// Table Definition csv 파일의 컬럼 순서
		{
			a_hashValue ^= (uint)(row.BeforetId);	// BeforetId
			a_hashValue ^= (uint)(row.Type);	// Type
			a_hashValue ^= (uint)(row.Category);	// Category
			a_hashValue ^= (uint)(row.Code);	// Code
			a_hashValue ^= (uint)(row.Data);	// Data
			a_hashValue ^= (uint)(row.RewardItemId);	// RewardItemId
			a_hashValue ^= (uint)(row.RewardItemStack);	// RewardItemStack
			a_hashValue ^= (uint)(row.GameCenterDefine);	// GameCenterDefine
		}

		return(a_hashValue);
	}

        /// <summary>
        /// Takes the target count from the system variable table, picks daily rows one per
        /// category, then tops up at random from unpicked daily rows when short. The clear-mission
        /// row is always added in the first step, so the result can exceed count by one: count 3
        /// with categories 1, 2 and 3 gives four rows.
        /// </summary>
        public static List<l_Achievement> GetRandomDailyAchievement()
        {
            int count = l_SystemVariable.GetData<int>(SystemVariable.DailyAchievementCount);

            List<l_Achievement> result = SelectRandomDailyAchievementFromEachCategory(count);

            if (result.Count < count)
            {
                List<l_Achievement> selectableList = List.FindAll(e => e.Type == AchievementType.Daily);

                // Drops every row already picked, matched by Id, including the clear-mission row.
                selectableList.RemoveAll(e => result.Exists(r => r.Id == e.Id));

                int tryCount = 0;
                int requiredCount = count - result.Count;

                System.Random random = new System.Random();
                // Draws without replacement. If fewer unpicked daily rows remain than needed,
                // GetRandom indexes an empty list and throws.
                while (tryCount++ < requiredCount)
                {
                    var achievement = GetRandom(selectableList, random);
                    result.Add(achievement);
                    selectableList.Remove(achievement);
                }
            }

            return result;
        }

        private static List<l_Achievement> SelectRandomDailyAchievementFromEachCategory(int targetCount)
        {
            int count = 0;

            List<l_Achievement> result = new List<l_Achievement>();

            // The clear-mission row is left out here and appended once at the end.
            List<l_Achievement> selectableList = List.FindAll(e => e.Type == AchievementType.Daily && e.Code != AchievementCode.ClearDailyMission);
            // Max throws InvalidOperationException when no such daily row exists.
            int categoryMaxCount = selectableList.Max(e => e.Category);

            var random = new System.Random();
            // Walks categories 1, 2 and so on up to targetCount, taking at most one pick per
            // category. For example, targetCount 3 with categories 1, 2 and 5 picks from 1 and 2,
            // finds nothing in 3, and never reaches 5.
            while (selectableList.Count > 0 && count < targetCount)
            {
                count++;

                var resultList = selectableList.FindAll(e => e.Category == count);

                if (resultList.Count == 0)
                {
                    continue;
                }

                var achievement = GetRandom(resultList, random);

                result.Add(achievement);

                // Clearing the whole category lets the loop end early once no candidates remain.
                selectableList.RemoveAll(e => e.Category == count);
            }

            // Single throws unless exactly one daily clear-mission row exists.
            result.Add(List.Single(e => e.Type == AchievementType.Daily && e.Code == AchievementCode.ClearDailyMission));

            return result;
        }
				/// <summary>
				/// Next(0, Count) yields an index in [0, Count); on an empty list the indexer
				/// throws.
				/// </summary>
				private static l_Achievement GetRandom(List<l_Achievement> list, System.Random random)
				{
					int index = random.Next(0, list.Count);
					return list[index];
				}

}

