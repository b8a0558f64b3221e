/*
 * Holds one monster row of a table loaded from CSV text, along with a static list of all rows and
 * a running XOR checksum over them. LoadFromCSV maps header names to column positions and builds
 * each row through SetFieldValues. SetFieldValues also XORs every integer field except Id into the
 * checksum, and the new list is swapped in afterwards. AddToForSecure and RemoveAt keep the
 * checksum in step as rows come and go, and verifySecure rebuilds it from the seed over the
 * current list to compare. Part and skill columns live in two small lists and are exposed as
 * numbered flat properties.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using System.IO;
using System.Linq;
using UnityEngine;


/// <summary>
/// One row per monster. The Key and DatabaseGenerated attributes make Id the key, with its value
/// taken from the data rather than generated.
/// </summary>
[Serializable]
[Table("l_Monster")]
public class l_Monster
{
	/// <summary>
	/// Each backing field carries both Unity's SerializeField and the packet serializer attribute.
	/// The public properties further down are plain pass-throughs to these fields.
	/// </summary>
	[SerializeField][ZENVIRIX.PacketSerializeField]
	int id;
	[SerializeField][ZENVIRIX.PacketSerializeField]
	string name;
	[SerializeField][ZENVIRIX.PacketSerializeField]
	int grade;
	[SerializeField][ZENVIRIX.PacketSerializeField]
	int type;
	[SerializeField][ZENVIRIX.PacketSerializeField]
	int sizeType;
	[SerializeField][ZENVIRIX.PacketSerializeField]
	int level;
	[SerializeField][ZENVIRIX.PacketSerializeField]
	int limitDistance;
	[SerializeField][ZENVIRIX.PacketSerializeField]
	int maxHP;
	[SerializeField][ZENVIRIX.PacketSerializeField]
	int gageCount;
	[SerializeField][ZENVIRIX.PacketSerializeField]
	int minDamage;
	[SerializeField][ZENVIRIX.PacketSerializeField]
	int maxDamage;
	[SerializeField][ZENVIRIX.PacketSerializeField]
	int accuracy;
	[SerializeField][ZENVIRIX.PacketSerializeField]
	int headHit;
	[SerializeField][ZENVIRIX.PacketSerializeField]
	int weak;
	[SerializeField][ZENVIRIX.PacketSerializeField]
	int weakAddDamage;
	[SerializeField][ZENVIRIX.PacketSerializeField]
	int partWeakInUse1;
	[SerializeField][ZENVIRIX.PacketSerializeField]
	int partWeakInUse2;
	[SerializeField][ZENVIRIX.PacketSerializeField]
	int partWeakInUse3;
	[SerializeField][ZENVIRIX.PacketSerializeField]
	int partWeakInUse4;
	[SerializeField][ZENVIRIX.PacketSerializeField]
	int partWeakInUse5;

	[SerializeField]
	public List<MonsterPartsData> NormalParts = Enumerable.Range(0, 5).Select(e => new MonsterPartsData()).ToList();

	[SerializeField]
	public List<MonsterSkillData> CancelParts = Enumerable.Range(0, 4).Select(e => new MonsterSkillData()).ToList();
	[SerializeField][ZENVIRIX.PacketSerializeField]
	string aIScriptName;
	[SerializeField][ZENVIRIX.PacketSerializeField]
	int assetGroup;
	[SerializeField][ZENVIRIX.PacketSerializeField]
	string assetName;
	[Column(Order = 0), Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
	public int Id { get { return id; } set {id = value;} }
	public string Name { get { return name; } set {name = value;} }
	public int Grade { get { return grade; } set {grade = value;} }
	public int Type { get { return type; } set {type = value;} }
	public int SizeType { get { return sizeType; } set {sizeType = value;} }
	public int Level { get { return level; } set {level = value;} }
	public int LimitDistance { get { return limitDistance; } set {limitDistance = value;} }
	public int MaxHP { get { return maxHP; } set {maxHP = value;} }
	public int GageCount { get { return gageCount; } set {gageCount = value;} }
	public int MinDamage { get { return minDamage; } set {minDamage = value;} }
	public int MaxDamage { get { return maxDamage; } set {maxDamage = value;} }
	public int Accuracy { get { return accuracy; } set {accuracy = value;} }
	public int HeadHit { get { return headHit; } set {headHit = value;} }
	public int Weak { get { return weak; } set {weak = value;} }
	public int WeakAddDamage { get { return weakAddDamage; } set {weakAddDamage = value;} }
	public int PartWeakInUse1 { get { return partWeakInUse1; } set {partWeakInUse1 = value;} }
	public int PartWeakInUse2 { get { return partWeakInUse2; } set {partWeakInUse2 = value;} }
	public int PartWeakInUse3 { get { return partWeakInUse3; } set {partWeakInUse3 = value;} }
	public int PartWeakInUse4 { get { return partWeakInUse4; } set {partWeakInUse4 = value;} }
	public int PartWeakInUse5 { get { return partWeakInUse5; } set {partWeakInUse5 = value;} }
	/// <summary>
	/// The numbered part properties read and write straight into NormalParts elements, so PartsHP2
	/// and NormalParts[1].partsHP are the same storage. SetFieldValues fills them by column name
	/// through these setters.
	/// </summary>
	public int PartsHP1 { get { return NormalParts[0].partsHP; } set { NormalParts[0].partsHP = value; } }
	public int AddDamage1 { get { return NormalParts[0].addDamage; } set { NormalParts[0].addDamage = value; } }
	public int PartsRewardGroup1 { get { return NormalParts[0].partsRewardGroup; } set { NormalParts[0].partsRewardGroup = value; } }
	public int PartsHP2 { get { return NormalParts[1].partsHP; } set { NormalParts[1].partsHP = value; } }
	public int AddDamage2 { get { return NormalParts[1].addDamage; } set { NormalParts[1].addDamage = value; } }
	public int PartsRewardGroup2 { get { return NormalParts[1].partsRewardGroup; } set { NormalParts[1].partsRewardGroup = value; } }
	public int PartsHP3 { get { return NormalParts[2].partsHP; } set { NormalParts[2].partsHP = value; } }
	public int AddDamage3 { get { return NormalParts[2].addDamage; } set { NormalParts[2].addDamage = value; } }
	public int PartsRewardGroup3 { get { return NormalParts[2].partsRewardGroup; } set { NormalParts[2].partsRewardGroup = value; } }
	public int PartsHP4 { get { return NormalParts[3].partsHP; } set { NormalParts[3].partsHP = value; } }
	public int AddDamage4 { get { return NormalParts[3].addDamage; } set { NormalParts[3].addDamage = value; } }
	public int PartsRewardGroup4 { get { return NormalParts[3].partsRewardGroup; } set { NormalParts[3].partsRewardGroup = value; } }
	public int PartsHP5 { get { return NormalParts[4].partsHP; } set { NormalParts[4].partsHP = value; } }
	public int AddDamage5 { get { return NormalParts[4].addDamage; } set { NormalParts[4].addDamage = value; } }
	public int PartsRewardGroup5 { get { return NormalParts[4].partsRewardGroup; } set { NormalParts[4].partsRewardGroup = value; } }
	/// <summary>
	/// Skill and cancel-count pairs map onto CancelParts the same way, so SkillN uses element N-1.
	/// </summary>
	public int Skill1 { get { return CancelParts[0].skill; } set { CancelParts[0].skill = value; } }
	public int CancelCount1 { get { return CancelParts[0].cancelCount; } set { CancelParts[0].cancelCount = value; } }
	public int Skill2 { get { return CancelParts[1].skill; } set { CancelParts[1].skill = value; } }
	public int CancelCount2 { get { return CancelParts[1].cancelCount; } set { CancelParts[1].cancelCount = value; } }
	public int Skill3 { get { return CancelParts[2].skill; } set { CancelParts[2].skill = value; } }
	public int CancelCount3 { get { return CancelParts[2].cancelCount; } set { CancelParts[2].cancelCount = value; } }
	public int Skill4 { get { return CancelParts[3].skill; } set { CancelParts[3].skill = value; } }
	public int CancelCount4 { get { return CancelParts[3].cancelCount; } set { CancelParts[3].cancelCount = value; } }
	public string AIScriptName { get { return aIScriptName; } set {aIScriptName = value;} }
	public int AssetGroup { get { return assetGroup; } set {assetGroup = value;} }
	public string AssetName { get { return assetName; } set {assetName = value;} }

	/// <summary>
	/// Running checksum shared by all rows: the type-name seed XOR-ed with every hashed field of
	/// every row. It stays 0 until LoadFromCSV seeds it.
	/// </summary>
	static uint secureHashedValue = 0;
	/// <summary>
	/// Rebuilds the checksum from the seed over the current List and compares it with the stored
	/// value. Because XOR ignores order, reordering rows still passes. Changing a hashed field
	/// through a setter after loading alters only the recomputed side. List must be set, or
	/// calcSecureHashed throws NullReferenceException.
	/// </summary>
	public static bool verifySecure()
	{
		var ret = (uint)(0xEDB88320 ^ typeof(l_Monster).Name.GetHashCode());
		return secureHashedValue == calcSecureHashed(ret);
	}

	/// <summary>
	/// Folds the new row into the stored checksum before appending, so both sides agree on the next
	/// verifySecure. List must already exist, which LoadFromCSV ensures.
	/// </summary>
	public static void AddToForSecure(l_Monster a_item)
	{
		secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
		List.Add(a_item);
	}

	public static void RemoveAt(int idx)
	{
		// Indices at or past Count are ignored. A negative idx still reaches List.RemoveAt and
		// throws.
		if( List.Count <= idx )
			return;
		List.RemoveAt(idx);
		// The checksum is rebuilt from the seed over the remaining rows instead of XOR-ing out the
		// removed row's fields.
		secureHashedValue = (uint)(0xEDB88320 ^ typeof(l_Monster).Name.GetHashCode());
		secureHashedValue = calcSecureHashed(secureHashedValue);
	}

	/// <summary>
	/// Active table, null until LoadFromCSV or an outside assignment sets it.
	/// </summary>
	public static List<l_Monster> List { get; set; }

	public static void LoadFromCSV(string csv)
	{
		List<l_Monster> temp_List = new List<l_Monster>();
		using (StringReader reader = new StringReader(csv))
		{
			// The first line is the header. An empty csv yields null here, and Split then throws
			// NullReferenceException.
			string headerLine = reader.ReadLine();
			var posDic = new Dictionary<string, int>();
			int idx = 0;
			// Maps column name to position, so columns may come in any order and extra columns are
			// ignored. A repeated name keeps its last position. Example: header "Id,Name,Grade"
			// gives Id 0, Name 1, Grade 2.
			headerLine.Split(',').ToList().ForEach(s => posDic[s] = idx++);
			// Seeds the checksum before any row is parsed, because SetFieldValues XORs into it
			// directly.
			secureHashedValue = (uint)(0xEDB88320 ^ typeof(l_Monster).Name.GetHashCode());
			while (true)
			{
				string line = reader.ReadLine();
				// Reading stops at the first empty line or at the end, so rows after a blank line
				// are never read.
				if( string.IsNullOrEmpty(line) )
					break;
				
				l_Monster l_Monster_row = new l_Monster();
				// Plain split on commas. Commas inside text arrive as the token {comma} and are
				// restored in SetFieldValues.
				SetFieldValues(l_Monster_row, posDic, line.Split(','));
				
				temp_List.Add(l_Monster_row);
			}
		}

		// The list is published only after every row has parsed, so an exception in any row leaves
		// the previous List in place.
		List = temp_List;	
	}

	/// <summary>
	/// Starts from the given seed and XORs in each row through calcSecureHashedRow. With an empty
	/// List it returns the seed unchanged.
	/// </summary>
	static uint calcSecureHashed(uint a_hashValue)
	{
		List.ForEach(row =>
		{
			a_hashValue = calcSecureHashedRow(row, a_hashValue);
		});

		return a_hashValue;
	}

	/// <summary>
	/// Every looked-up column must exist in the header, or KeyNotFoundException is thrown. Every
	/// integer cell must parse; empty or non-numeric text gives FormatException. The XOR after each
	/// integer setter must cover the same fields as calcSecureHashedRow, otherwise verifySecure
	/// fails right after loading.
	/// </summary>
	static void SetFieldValues(l_Monster row, Dictionary<string, int> posDic, string[] values)
	{
		row.Id = Convert.ToInt32(values[posDic["Id"]]);
		// String columns turn {comma} tokens back into commas. Neither the strings nor Id take
		// part in the checksum.
		row.Name = values[posDic["Name"]].Replace("{comma}", ",");
		row.Grade = Convert.ToInt32(values[posDic["Grade"]]);
		// Casting to uint keeps the bit pattern, so a negative value such as -1 contributes
		// 0xFFFFFFFF.
		secureHashedValue ^= (uint)row.Grade;
		row.Type = Convert.ToInt32(values[posDic["Type"]]);
		secureHashedValue ^= (uint)row.Type;
		row.SizeType = Convert.ToInt32(values[posDic["SizeType"]]);
		secureHashedValue ^= (uint)row.SizeType;
		row.Level = Convert.ToInt32(values[posDic["Level"]]);
		secureHashedValue ^= (uint)row.Level;
		row.LimitDistance = Convert.ToInt32(values[posDic["LimitDistance"]]);
		secureHashedValue ^= (uint)row.LimitDistance;
		row.MaxHP = Convert.ToInt32(values[posDic["MaxHP"]]);
		secureHashedValue ^= (uint)row.MaxHP;
		row.GageCount = Convert.ToInt32(values[posDic["GageCount"]]);
		secureHashedValue ^= (uint)row.GageCount;
		row.MinDamage = Convert.ToInt32(values[posDic["MinDamage"]]);
		secureHashedValue ^= (uint)row.MinDamage;
		row.MaxDamage = Convert.ToInt32(values[posDic["MaxDamage"]]);
		secureHashedValue ^= (uint)row.MaxDamage;
		row.Accuracy = Convert.ToInt32(values[posDic["Accuracy"]]);
		secureHashedValue ^= (uint)row.Accuracy;
		row.HeadHit = Convert.ToInt32(values[posDic["HeadHit"]]);
		secureHashedValue ^= (uint)row.HeadHit;
		row.Weak = Convert.ToInt32(values[posDic["Weak"]]);
		secureHashedValue ^= (uint)row.Weak;
		row.WeakAddDamage = Convert.ToInt32(values[posDic["WeakAddDamage"]]);
		secureHashedValue ^= (uint)row.WeakAddDamage;
		row.PartWeakInUse1 = Convert.ToInt32(values[posDic["PartWeakInUse1"]]);
		secureHashedValue ^= (uint)row.PartWeakInUse1;
		row.PartWeakInUse2 = Convert.ToInt32(values[posDic["PartWeakInUse2"]]);
		secureHashedValue ^= (uint)row.PartWeakInUse2;
		row.PartWeakInUse3 = Convert.ToInt32(values[posDic["PartWeakInUse3"]]);
		secureHashedValue ^= (uint)row.PartWeakInUse3;
		row.PartWeakInUse4 = Convert.ToInt32(values[posDic["PartWeakInUse4"]]);
		secureHashedValue ^= (uint)row.PartWeakInUse4;
		row.PartWeakInUse5 = Convert.ToInt32(values[posDic["PartWeakInUse5"]]);
		secureHashedValue ^= (uint)row.PartWeakInUse5;
		row.PartsHP1 = Convert.ToInt32(values[posDic["PartsHP1"]]);
		secureHashedValue ^= (uint)row.PartsHP1;
		row.AddDamage1 = Convert.ToInt32(values[posDic["AddDamage1"]]);
		secureHashedValue ^= (uint)row.AddDamage1;
		row.PartsRewardGroup1 = Convert.ToInt32(values[posDic["PartsRewardGroup1"]]);
		secureHashedValue ^= (uint)row.PartsRewardGroup1;
		row.PartsHP2 = Convert.ToInt32(values[posDic["PartsHP2"]]);
		secureHashedValue ^= (uint)row.PartsHP2;
		row.AddDamage2 = Convert.ToInt32(values[posDic["AddDamage2"]]);
		secureHashedValue ^= (uint)row.AddDamage2;
		row.PartsRewardGroup2 = Convert.ToInt32(values[posDic["PartsRewardGroup2"]]);
		secureHashedValue ^= (uint)row.PartsRewardGroup2;
		row.PartsHP3 = Convert.ToInt32(values[posDic["PartsHP3"]]);
		secureHashedValue ^= (uint)row.PartsHP3;
		row.AddDamage3 = Convert.ToInt32(values[posDic["AddDamage3"]]);
		secureHashedValue ^= (uint)row.AddDamage3;
		row.PartsRewardGroup3 = Convert.ToInt32(values[posDic["PartsRewardGroup3"]]);
		secureHashedValue ^= (uint)row.PartsRewardGroup3;
		row.PartsHP4 = Convert.ToInt32(values[posDic["PartsHP4"]]);
		secureHashedValue ^= (uint)row.PartsHP4;
		row.AddDamage4 = Convert.ToInt32(values[posDic["AddDamage4"]]);
		secureHashedValue ^= (uint)row.AddDamage4;
		row.PartsRewardGroup4 = Convert.ToInt32(values[posDic["PartsRewardGroup4"]]);
		secureHashedValue ^= (uint)row.PartsRewardGroup4;
		row.PartsHP5 = Convert.ToInt32(values[posDic["PartsHP5"]]);
		secureHashedValue ^= (uint)row.PartsHP5;
		row.AddDamage5 = Convert.ToInt32(values[posDic["AddDamage5"]]);
		secureHashedValue ^= (uint)row.AddDamage5;
		row.PartsRewardGroup5 = Convert.ToInt32(values[posDic["PartsRewardGroup5"]]);
		secureHashedValue ^= (uint)row.PartsRewardGroup5;
		row.Skill1 = Convert.ToInt32(values[posDic["Skill1"]]);
		secureHashedValue ^= (uint)row.Skill1;
		row.CancelCount1 = Convert.ToInt32(values[posDic["CancelCount1"]]);
		secureHashedValue ^= (uint)row.CancelCount1;
		row.Skill2 = Convert.ToInt32(values[posDic["Skill2"]]);
		secureHashedValue ^= (uint)row.Skill2;
		row.CancelCount2 = Convert.ToInt32(values[posDic["CancelCount2"]]);
		secureHashedValue ^= (uint)row.CancelCount2;
		row.Skill3 = Convert.ToInt32(values[posDic["Skill3"]]);
		secureHashedValue ^= (uint)row.Skill3;
		row.CancelCount3 = Convert.ToInt32(values[posDic["CancelCount3"]]);
		secureHashedValue ^= (uint)row.CancelCount3;
		row.Skill4 = Convert.ToInt32(values[posDic["Skill4"]]);
		secureHashedValue ^= (uint)row.Skill4;
		row.CancelCount4 = Convert.ToInt32(values[posDic["CancelCount4"]]);
		secureHashedValue ^= (uint)row.CancelCount4;
		row.AIScriptName = values[posDic["AIScriptName"]].Replace("{comma}", ",");
		row.AssetGroup = Convert.ToInt32(values[posDic["AssetGroup"]]);
		secureHashedValue ^= (uint)row.AssetGroup;
		row.AssetName = values[posDic["AssetName"]].Replace("{comma}", ",");
	}

	/// <summary>
	/// XORs the same integer fields that SetFieldValues hashes. Example: seed S with a row whose
	/// Grade is 3, Type is 5 and every other hashed field is 0 gives S ^ 3 ^ 5 = S ^ 6. Two rows
	/// with identical hashed fields cancel each other out completely.
	/// </summary>
	static uint calcSecureHashedRow(l_Monster row, uint a_hashValue)
	{
		a_hashValue ^= (uint)row.Grade;
		a_hashValue ^= (uint)row.Type;
		a_hashValue ^= (uint)row.SizeType;
		a_hashValue ^= (uint)row.Level;
		a_hashValue ^= (uint)row.LimitDistance;
		a_hashValue ^= (uint)row.MaxHP;
		a_hashValue ^= (uint)row.GageCount;
		a_hashValue ^= (uint)row.MinDamage;
		a_hashValue ^= (uint)row.MaxDamage;
		a_hashValue ^= (uint)row.Accuracy;
		a_hashValue ^= (uint)row.HeadHit;
		a_hashValue ^= (uint)row.Weak;
		a_hashValue ^= (uint)row.WeakAddDamage;
		a_hashValue ^= (uint)row.PartWeakInUse1;
		a_hashValue ^= (uint)row.PartWeakInUse2;
		a_hashValue ^= (uint)row.PartWeakInUse3;
		a_hashValue ^= (uint)row.PartWeakInUse4;
		a_hashValue ^= (uint)row.PartWeakInUse5;
		a_hashValue ^= (uint)row.PartsHP1;
		a_hashValue ^= (uint)row.AddDamage1;
		a_hashValue ^= (uint)row.PartsRewardGroup1;
		a_hashValue ^= (uint)row.PartsHP2;
		a_hashValue ^= (uint)row.AddDamage2;
		a_hashValue ^= (uint)row.PartsRewardGroup2;
		a_hashValue ^= (uint)row.PartsHP3;
		a_hashValue ^= (uint)row.AddDamage3;
		a_hashValue ^= (uint)row.PartsRewardGroup3;
		a_hashValue ^= (uint)row.PartsHP4;
		a_hashValue ^= (uint)row.AddDamage4;
		a_hashValue ^= (uint)row.PartsRewardGroup4;
		a_hashValue ^= (uint)row.PartsHP5;
		a_hashValue ^= (uint)row.AddDamage5;
		a_hashValue ^= (uint)row.PartsRewardGroup5;
		a_hashValue ^= (uint)row.Skill1;
		a_hashValue ^= (uint)row.CancelCount1;
		a_hashValue ^= (uint)row.Skill2;
		a_hashValue ^= (uint)row.CancelCount2;
		a_hashValue ^= (uint)row.Skill3;
		a_hashValue ^= (uint)row.CancelCount3;
		a_hashValue ^= (uint)row.Skill4;
		a_hashValue ^= (uint)row.CancelCount4;
		a_hashValue ^= (uint)row.AssetGroup;
		
		return a_hashValue;
	}

	/// <summary>
	/// Lazily yields one HitPoint per part flag equal to exactly 1, in slot order; any other value,
	/// such as 2, is skipped. Example: flags 0,1,0,1,0 yield DestroyParts2 then DestroyParts4. Each
	/// new enumeration re-reads the current flags.
	/// </summary>
	public IEnumerable<HitPoint> PartsWeakInUse
	{
		get
		{
			if( PartWeakInUse1 == 1 )
				yield return HitPoint.DestroyParts1;

			if( PartWeakInUse2 == 1 )
				yield return HitPoint.DestroyParts2;

			if( PartWeakInUse3 == 1 )
				yield return HitPoint.DestroyParts3;

			if( PartWeakInUse4 == 1 )
				yield return HitPoint.DestroyParts4;

			if( PartWeakInUse5 == 1 )
				yield return HitPoint.DestroyParts5;
		}
	}
}
