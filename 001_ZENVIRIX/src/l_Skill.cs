/*
 * Defines one skill row: target, range type, animation group, casting and cool times, arrow flag,
 * skill function, action value, buff id, icon, monster-side head damage and cancel settings, and a
 * description. LoadFromCSV parses the rows into the static List. While parsing, it XORs twelve
 * numeric and enum fields of every row into secureHashedValue, on top of a seed taken from the
 * type name. AddToForSecure and RemoveAt keep that value matched to List, and verifySecure
 * recomputes it from List and reports whether the two agree. Id and the three text fields stay
 * outside the checksum, so changing them never affects verifySecure.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;
using UnityEngine.SceneManagement;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using ZENVIRIX;




[Serializable]
[Table("l_Skill")]
public class l_Skill {

	[SerializeField ,PacketSerializeField]
	private int id;
	[PacketSerializeField,SerializeField]
	private int target;
	[PacketSerializeField,SerializeField]
	private RangeType rangeType;
	[SerializeField,PacketSerializeField]
	private String animationGroupName;
	[SerializeField,PacketSerializeField]
	private int castingTime;
	[PacketSerializeField,SerializeField]
	private int coolTime;
	[SerializeField,PacketSerializeField]
	private int isArrow;
	[PacketSerializeField,SerializeField]
	private SkillFunction skillFunction;
	[PacketSerializeField,SerializeField]
	private int actionValue;
	[SerializeField,PacketSerializeField]
	private int buffId;
	[PacketSerializeField,SerializeField]
	private String icon;
	[PacketSerializeField,SerializeField]
	private int monToChaHeadDmgIncPercent;
	[PacketSerializeField,SerializeField]
	private int monSkillCancelDirection;
	[SerializeField,PacketSerializeField]
	private int monSkillCancelLength;
	[SerializeField,PacketSerializeField]
	private int monSkillCancelMoveTime;
	[SerializeField,PacketSerializeField]
	private String desc;
	/// <summary>
	/// Id is the table key, with values supplied by the data (DatabaseGeneratedOption.None); it is
	/// parsed but not XORed into the checksum.
	/// </summary>
	[Column(Order = 0)]
	[Key]
	[DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
	public int Id {
		get{return id;}
		set{id=value;}
	}

	public int Target {
		get{return target;}
		set{target=value;}
	}

	public RangeType RangeType {
		get{return rangeType;}
		set{rangeType=value;}
	}

	public String AnimationGroupName {
		get{return animationGroupName;}
		set{animationGroupName=value;}
	}

	public int CastingTime {
		get{return castingTime;}
		set{castingTime=value;}
	}

	public int CoolTime {
		get{return coolTime;}
		set{coolTime=value;}
	}

	public int IsArrow {
		get{return isArrow;}
		set{isArrow=value;}
	}

	public SkillFunction SkillFunction {
		get{return skillFunction;}
		set{skillFunction=value;}
	}

	public int ActionValue {
		get{return actionValue;}
		set{actionValue=value;}
	}

	public int BuffId {
		get{return buffId;}
		set{buffId=value;}
	}

	public String Icon {
		get{return icon;}
		set{icon=value;}
	}

	public int MonToChaHeadDmgIncPercent {
		get{return monToChaHeadDmgIncPercent;}
		set{monToChaHeadDmgIncPercent=value;}
	}

	public int MonSkillCancelDirection {
		get{return monSkillCancelDirection;}
		set{monSkillCancelDirection=value;}
	}

	public int MonSkillCancelLength {
		get{return monSkillCancelLength;}
		set{monSkillCancelLength=value;}
	}

	public int MonSkillCancelMoveTime {
		get{return monSkillCancelMoveTime;}
		set{monSkillCancelMoveTime=value;}
	}

	public String Desc {
		get{return desc;}
		set{desc=value;}
	}



	/************************************************************************/
	/* Static Things                                                        */
	/************************************************************************/
	private static uint secureHashedValue = 0;

	/// <summary>
	/// Rebuilds the checksum from the seed over all rows in List, then compares it with the running
	/// value. Editing any of the twelve hashed fields of a listed row, for example CoolTime, makes
	/// it return false until the value is rebuilt. Reordering the rows does not.
	/// </summary>
	public static bool verifySecure()
	{
		uint hashValue = (uint)(0xEDB88320 ^ typeof(l_Skill).Name.GetHashCode());
		return secureHashedValue == calcSecureHashed(hashValue);
	}

	/// <summary>
	/// XORs the row's twelve hashed fields into the running value and then appends the row, so
	/// verifySecure holds without a rebuild; List must be set first.
	/// </summary>
	public static void AddToForSecure(l_Skill a_item)
	{
		secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
		List.Add(a_item);
	}

	/// <summary>
	/// Indexes at or past Count are ignored, but a negative index throws from List.RemoveAt. A
	/// removal triggers a full rebuild from the seed over the remaining rows.
	/// </summary>
	public static void RemoveAt(int idx)
	{
		if (List.Count <= idx)
		{
			return;
		}

		List.RemoveAt(idx);

		secureHashedValue = (uint)(0xEDB88320 ^ typeof(l_Skill).Name.GetHashCode());
		secureHashedValue = calcSecureHashed(secureHashedValue);
	}

	public static List<l_Skill> List
	{
		get;
		set;
	}

	/// <summary>
	/// The header line gives each column name its index, so columns may appear in any order and
	/// extra columns are skipped. Each non-empty line after it becomes one row, and the first empty
	/// line ends parsing. List is replaced only once the loop finishes, so an exception in one row
	/// leaves the previous rows in List with a partly computed checksum.
	/// </summary>
	public static void LoadFromCSV(string csv)
	{
		var ret = new List<l_Skill>();
		using (var reader = new StringReader(csv))
		{
			string heder = reader.ReadLine();
			Dictionary<string, int> posDic = new Dictionary<string, int>();
			{
				int idx = 0;
				heder.Split(',').ToList().ForEach(s =>{posDic[s] = idx;++idx;});
			}

			// The seed is (uint)(0xEDB88320 ^ name hash); the XOR runs in long and the cast keeps
			// the low 32 bits, exactly as in verifySecure and RemoveAt.
			secureHashedValue = (uint)(0xEDB88320 ^ typeof(l_Skill).Name.GetHashCode());
			while(true)
			{
				string heder2 = reader.ReadLine();
				if(string.IsNullOrEmpty(heder2))
				{
					break;
				}
				var row = new l_Skill();
				SetFieldValues(row, posDic, heder2.Split(','));
				ret.Add(row);
			}
		}

		List = ret;
	}

	private static uint calcSecureHashed(uint a_hashValue)
	{
		List.ForEach(row =>{
			a_hashValue = calcSecureHashedRow(row, a_hashValue);
		});

		return a_hashValue;
	}
	
	/// <summary>
	/// Each cell is located through posDic by column name, so a missing column throws
	/// KeyNotFoundException. Numbers go through Convert.ToInt32, where an empty or non-numeric cell
	/// throws FormatException. Enums go through Enum.Parse, which takes a member name or a numeric
	/// string, is case-sensitive, and throws ArgumentException for an unknown name.
	/// </summary>
	private static void SetFieldValues(l_Skill row,Dictionary<string, int> posDic,string[] values)
	{
		row.Id = Convert.ToInt32(values[posDic["Id"]]);
		row.Target = Convert.ToInt32(values[posDic["Target"]]);
		// Every XOR in this method must match a line in calcSecureHashedRow; adding a hashed field
		// to one and not the other makes verifySecure fail right after loading.
		secureHashedValue ^= (uint)row.Target;
		// The enum is cast to uint for the checksum, so its underlying number is what counts.
		row.RangeType = (RangeType)Enum.Parse(typeof(RangeType), values[posDic["RangeType"]]);
		secureHashedValue ^= (uint)row.RangeType;
		// Text cells turn "{comma}" back into a comma, because a real comma would have split the
		// line; numeric cells get no such replacement.
		row.AnimationGroupName = values[posDic["AnimationGroupName"]].Replace("{comma}", ",");
		row.CastingTime = Convert.ToInt32(values[posDic["CastingTime"]]);
		secureHashedValue ^= (uint)row.CastingTime;
		row.CoolTime = Convert.ToInt32(values[posDic["CoolTime"]]);
		secureHashedValue ^= (uint)row.CoolTime;
		row.IsArrow = Convert.ToInt32(values[posDic["IsArrow"]]);
		secureHashedValue ^= (uint)row.IsArrow;
		row.SkillFunction = (SkillFunction)Enum.Parse(typeof(SkillFunction), values[posDic["SkillFunction"]]);
		secureHashedValue ^= (uint)row.SkillFunction;
		row.ActionValue = Convert.ToInt32(values[posDic["ActionValue"]]);
		secureHashedValue ^= (uint)row.ActionValue;
		row.BuffId = Convert.ToInt32(values[posDic["BuffId"]]);
		secureHashedValue ^= (uint)row.BuffId;
		row.Icon = values[posDic["Icon"]].Replace("{comma}", ",");
		row.MonToChaHeadDmgIncPercent = Convert.ToInt32(values[posDic["MonToChaHeadDmgIncPercent"]]);
		secureHashedValue ^= (uint)row.MonToChaHeadDmgIncPercent;
		row.MonSkillCancelDirection = Convert.ToInt32(values[posDic["MonSkillCancelDirection"]]);
		secureHashedValue ^= (uint)row.MonSkillCancelDirection;
		row.MonSkillCancelLength = Convert.ToInt32(values[posDic["MonSkillCancelLength"]]);
		secureHashedValue ^= (uint)row.MonSkillCancelLength;
		row.MonSkillCancelMoveTime = Convert.ToInt32(values[posDic["MonSkillCancelMoveTime"]]);
		secureHashedValue ^= (uint)row.MonSkillCancelMoveTime;
		row.Desc = values[posDic["Desc"]].Replace("{comma}", ",");
	}

	/// <summary>
	/// XORs twelve fields into the accumulator. A row with Target 1, CoolTime 3 and every other
	/// hashed field 0 shifts the value by 1 ^ 3 = 2. That is the same shift as a row with only
	/// Target 2, so such rows cannot be told apart here. In the default unchecked context, negative
	/// values wrap (-1 becomes 0xFFFFFFFF).
	/// </summary>
	private static uint calcSecureHashedRow(l_Skill row,uint a_hashValue)
	{
		a_hashValue ^= (uint)row.Target;
		a_hashValue ^= (uint)row.RangeType;
		a_hashValue ^= (uint)row.CastingTime;
		a_hashValue ^= (uint)row.CoolTime;
		a_hashValue ^= (uint)row.IsArrow;
		a_hashValue ^= (uint)row.SkillFunction;
		a_hashValue ^= (uint)row.ActionValue;
		a_hashValue ^= (uint)row.BuffId;
		a_hashValue ^= (uint)row.MonToChaHeadDmgIncPercent;
		a_hashValue ^= (uint)row.MonSkillCancelDirection;
		a_hashValue ^= (uint)row.MonSkillCancelLength;
		a_hashValue ^= (uint)row.MonSkillCancelMoveTime;
		return a_hashValue;
	}
}
