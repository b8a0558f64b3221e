/*
 * Holds one character level row: required experience, stat points, and attack, HP and shield for
 * three body types. The whole table lives in the static List, parsed from CSV text. LoadFromCSV
 * maps header names to positions, parses each line through SetFieldValues, then replaces List,
 * XORing all thirteen numeric columns into a static checksum seeded from the type name.
 * verifySecure recomputes that checksum over List, and AddToForSecure and RemoveAt keep it in
 * step. The body-type getters pick a column per BodyType, while GetNeedExp and IsLevelUp look rows
 * up by Level.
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
[Table("l_Character")]
public class l_Character
{
	[SerializeField]
	[PacketSerializeField]
	private int level;
	[SerializeField]
	[PacketSerializeField]
	private int needExp;
	[SerializeField]
	[PacketSerializeField]
	private int giveStatPoint;
	[SerializeField]
	[PacketSerializeField]
	private int slimAttack;
	[SerializeField]
	[PacketSerializeField]
	private int slimMaxHp;
	[SerializeField]
	[PacketSerializeField]
	private int slimMaxShield;
	[SerializeField]
	[PacketSerializeField]
	private int standardAttack;
	[SerializeField]
	[PacketSerializeField]
	private int standardMaxHp;
	[SerializeField]
	[PacketSerializeField]
	private int standardMaxShield;
	[SerializeField]
	[PacketSerializeField]
	private int heavyAttack;
	[SerializeField]
	[PacketSerializeField]
	private int heavyMaxHp;
	[SerializeField]
	[PacketSerializeField]
	private int heavyMaxShield;
	[SerializeField]
	[PacketSerializeField]
	private int reduceFreeBoxCoolTimeRate;

	/// <summary>
	/// XOR of the seed and all thirteen numeric fields of every loaded row. Changing any single
	/// field to a new value through a setter after loading makes verifySecure false.
	/// </summary>
	private static uint secureHashedValue;

        /// <summary>
        /// Big maps to the Heavy column, Normal to Standard and Small to Slim, the same mapping
        /// GetHealth and GetAttack use. Any other BodyType throws ArgumentException.
        /// </summary>
        public int GetShield(BodyType bodyType)
        {
            switch (bodyType)
            {
                case BodyType.Big     : return HeavyMaxShield;
                case BodyType.Normal  : return StandardMaxShield;
                case BodyType.Small   : return SlimMaxShield;
                default: throw new ArgumentException(YYY.With("Invaild BodyType:{0}", bodyType));
            }
        }
        public int GetHealth(BodyType bodyType)
        {
            switch (bodyType)
            {
                case BodyType.Big       : return HeavyMaxHp;
                case BodyType.Normal    : return StandardMaxHp;
                case BodyType.Small     : return SlimMaxHp;
                default                 : throw new ArgumentException(YYY.With("Invaild BodyType:{0}", bodyType));
            }
        }
        public int GetAttack(BodyType bodyType)
        {
            switch (bodyType)
            {
                case BodyType.Big       : return HeavyAttack;
                case BodyType.Normal    : return StandardAttack;
                case BodyType.Small     : return SlimAttack;
                default                 : throw new ArgumentException(YYY.With("Invaild BodyType:{0}", bodyType));
            }
        }


	[Column(Order = 0)]
	[Key]
	[DatabaseGenerated(DatabaseGeneratedOption.None)]
	public int Level
	{
		get{ return level;}
		set{ level = value;}
	}
	public int NeedExp
	{
		get{ return needExp;}
		set{ needExp = value;}
	}
	public int GiveStatPoint
	{
		get{ return giveStatPoint;}
		set{ giveStatPoint = value;}
	}
	public int SlimAttack
	{
		get{ return slimAttack;}
		set{ slimAttack = value;}
	}
	public int SlimMaxHp
	{
		get{ return slimMaxHp;}
		set{ slimMaxHp = value;}
	}
	public int SlimMaxShield
	{
		get{ return slimMaxShield;}
		set{ slimMaxShield = value;}
	}
	public int StandardAttack
	{
		get{ return standardAttack;}
		set{ standardAttack = value;}
	}
	public int StandardMaxHp
	{
		get{ return standardMaxHp;}
		set{ standardMaxHp = value;}
	}
	public int StandardMaxShield
	{
		get{ return standardMaxShield;}
		set{ standardMaxShield = value;}
	}
	public int HeavyAttack
	{
		get{ return heavyAttack;}
		set{ heavyAttack = value;}
	}
	public int HeavyMaxHp
	{
		get{ return heavyMaxHp;}
		set{ heavyMaxHp = value;}
	}
	public int HeavyMaxShield
	{
		get{ return heavyMaxShield;}
		set{ heavyMaxShield = value;}
	}
	public int ReduceFreeBoxCoolTimeRate
	{
		get{ return reduceFreeBoxCoolTimeRate;}
		set{ reduceFreeBoxCoolTimeRate = value;}
	}

	/// <summary>
	/// Recomputes from the seed over List in list order; XOR makes row order irrelevant.
	/// </summary>
	public static bool verifySecure()
	{
		uint hashValue = (uint)(typeof(l_Character).Name.GetHashCode() ^ unchecked((int)0xEDB88320));
		return (secureHashedValue == calcSecureHashed (hashValue));
	}

	/// <summary>
	/// Folds the row into the checksum and appends it, so List must be loaded first.
	/// </summary>
	public static void AddToForSecure(l_Character a_item)
	{
		l_Character.secureHashedValue = calcSecureHashedRow (a_item, secureHashedValue);
		l_Character.List.Add (a_item);
	}

	/// <summary>
	/// An index at or past Count is a silent no-op. Otherwise the checksum is rebuilt from the seed
	/// over the remaining rows.
	/// </summary>
	public static void RemoveAt(int idx)
	{
		if (l_Character.List.Count <= idx) {
			return;
		}
		l_Character.List.RemoveAt (idx);
		l_Character.secureHashedValue = (uint)(typeof(l_Character).Name.GetHashCode() ^ unchecked((int)0xEDB88320));
		l_Character.secureHashedValue = calcSecureHashed (l_Character.secureHashedValue);
	}


	public static List<l_Character> List {get;set;}
	
	/// <summary>
	/// Splits on every comma with no quoting and stops at the first blank line or the end of the
	/// text. List is replaced only after every row parses.
	/// </summary>
	public static void LoadFromCSV(string csv)
	{
		List<l_Character> tmpList = new List<l_Character>();
		using (StringReader sr = new StringReader(csv))
		{
			string headerLine = sr.ReadLine();
			Dictionary<string, int> posDic = new Dictionary<string, int>();
			int posCounter = 0;
			// 컬럼별 Position 분석. 헤더 분석.
			headerLine.Split(',').ToList().ForEach(s=>posDic[s] = posCounter++);
			// Resetting the seed here restarts the checksum for each load.
			secureHashedValue = (uint)(typeof(l_Character).Name.GetHashCode() ^ unchecked((int)0xEDB88320));
			while (true) {
				string oneLine = sr.ReadLine();
				if (string.IsNullOrEmpty(oneLine)) {
					break;
				}
				var row = new l_Character();
				// 오브젝트에 CSV 값으로 설정
				row.SetFieldValues(posDic, oneLine.Split(','));
				tmpList.Add(row);
			}
		}
		l_Character.List = tmpList;
	}

	static uint calcSecureHashed(uint a_hashValue)
	{
		l_Character.List.ForEach (row => {
			a_hashValue = calcSecureHashedRow(row, a_hashValue);
		});
		return(a_hashValue);
	}




	/// <summary>
	/// A missing header name throws KeyNotFoundException and a non-numeric cell throws
	/// FormatException. Every column, Level included, feeds the checksum.
	/// </summary>
	void SetFieldValues(Dictionary<string, int> posDic, string[] values)
	{
		// Table Definition csv 파일의 컬럼순대로 객체에 값을 입력하는 부분.

		this.Level = System.Convert.ToInt32(values[posDic["Level"]]);
		// A negative value wraps on the uint cast, for example -1 folds in as 0xFFFFFFFF.
		secureHashedValue ^= (uint)(this.Level);

		this.NeedExp = System.Convert.ToInt32(values[posDic["NeedExp"]]);
		secureHashedValue ^= (uint)(this.NeedExp);

		this.GiveStatPoint = System.Convert.ToInt32(values[posDic["GiveStatPoint"]]);
		secureHashedValue ^= (uint)(this.GiveStatPoint);

		this.SlimAttack = System.Convert.ToInt32(values[posDic["SlimAttack"]]);
		secureHashedValue ^= (uint)(this.SlimAttack);

		this.SlimMaxHp = System.Convert.ToInt32(values[posDic["SlimMaxHp"]]);
		secureHashedValue ^= (uint)(this.SlimMaxHp);

		this.SlimMaxShield = System.Convert.ToInt32(values[posDic["SlimMaxShield"]]);
		secureHashedValue ^= (uint)(this.SlimMaxShield);

		this.StandardAttack = System.Convert.ToInt32(values[posDic["StandardAttack"]]);
		secureHashedValue ^= (uint)(this.StandardAttack);

		this.StandardMaxHp = System.Convert.ToInt32(values[posDic["StandardMaxHp"]]);
		secureHashedValue ^= (uint)(this.StandardMaxHp);

		this.StandardMaxShield = System.Convert.ToInt32(values[posDic["StandardMaxShield"]]);
		secureHashedValue ^= (uint)(this.StandardMaxShield);

		this.HeavyAttack = System.Convert.ToInt32(values[posDic["HeavyAttack"]]);
		secureHashedValue ^= (uint)(this.HeavyAttack);

		this.HeavyMaxHp = System.Convert.ToInt32(values[posDic["HeavyMaxHp"]]);
		secureHashedValue ^= (uint)(this.HeavyMaxHp);

		this.HeavyMaxShield = System.Convert.ToInt32(values[posDic["HeavyMaxShield"]]);
		secureHashedValue ^= (uint)(this.HeavyMaxShield);

		this.ReduceFreeBoxCoolTimeRate = System.Convert.ToInt32(values[posDic["ReduceFreeBoxCoolTimeRate"]]);
		secureHashedValue ^= (uint)(this.ReduceFreeBoxCoolTimeRate);

	}
	
	/// <summary>
	/// Must fold the same thirteen fields SetFieldValues folds, or verifySecure fails straight
	/// after a load.
	/// </summary>
	static uint calcSecureHashedRow(l_Character row, uint a_hashValue)
	{
		// Table Definition csv 파일의 컬럼 순서
		{
			a_hashValue ^= (uint)(row.Level);	// Level
			a_hashValue ^= (uint)(row.NeedExp);	// NeedExp
			a_hashValue ^= (uint)(row.GiveStatPoint);	// GiveStatPoint
			a_hashValue ^= (uint)(row.SlimAttack);	// SlimAttack
			a_hashValue ^= (uint)(row.SlimMaxHp);	// SlimMaxHp
			a_hashValue ^= (uint)(row.SlimMaxShield);	// SlimMaxShield
			a_hashValue ^= (uint)(row.StandardAttack);	// StandardAttack
			a_hashValue ^= (uint)(row.StandardMaxHp);	// StandardMaxHp
			a_hashValue ^= (uint)(row.StandardMaxShield);	// StandardMaxShield
			a_hashValue ^= (uint)(row.HeavyAttack);	// HeavyAttack
			a_hashValue ^= (uint)(row.HeavyMaxHp);	// HeavyMaxHp
			a_hashValue ^= (uint)(row.HeavyMaxShield);	// HeavyMaxShield
			a_hashValue ^= (uint)(row.ReduceFreeBoxCoolTimeRate);	// ReduceFreeBoxCoolTimeRate
		}

		return(a_hashValue);
	}

    /// <summary>
    /// Returns the NeedExp of the first row with that Level, or 0 when no row matches.
    /// </summary>
    public static int GetNeedExp(int level)
    {            
        l_Character character = List.Find(x => x.Level == level);            
        if (character != null) { return character.NeedExp; }            
        return 0;
    }

    /// <summary>
    /// Checks whether currentExp plus acquiredExp reaches the current level's NeedExp. For example,
    /// NeedExp 100 with currentExp 70 and acquiredExp 30 sums to 100, which is not greater than
    /// 100, so the result is true. It answers only whether one level is reached, not how many.
    /// </summary>
    public static bool IsLevelUp(int level, int currentExp, int acquiredExp)
    {
        // The highest Level in the table never levels up. List.Max throws
        // InvalidOperationException on an empty table.
        if (level == List.Max(e => e.Level)) { return false; }

        var cur_character = List.Find(e => e.Level == level);

        // A level below the maximum with no row of its own raises Hwal2Exception carrying
        // UndefinedException.
        if (cur_character == null)
        {
            throw new Hwal2Exception
            {
                ErrorCode = ContentsErrorCode.UndefinedException
            };
        }

        if (cur_character.NeedExp > (currentExp + acquiredExp))
        {
            return false;
        }
        
        return true;
    }

}

