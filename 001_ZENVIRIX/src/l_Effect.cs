/*
 * Loads the effect table from CSV into the static List, one row per skill id, each with a name and
 * four more text columns. Only SkillId feeds the XOR checksum: SetFieldValues mixes it in while
 * loading and calcSecureHashedRow mixes it again when verifySecure recomputes. The check therefore
 * catches changed skill ids but not changed text. AddToForSecure and RemoveAt keep the stored
 * checksum matched to List, and List must be loaded before they or verifySecure are called.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;
using ZENVIRIX;

[Serializable]
[System.ComponentModel.DataAnnotations.Schema.Table("l_Effect")]
public class l_Effect
{
	[PacketSerializeField]
	[SerializeField]
	private 
	int skillId;

	[PacketSerializeField]
	[SerializeField]
	private 
	string name;

	[PacketSerializeField]
	[SerializeField]
	private 
	string hit;

	[PacketSerializeField]
	[SerializeField]
	private 
	string headhit;

	[PacketSerializeField]
	[SerializeField]
	private 
	string hudhit;
	[SerializeField]
	[PacketSerializeField]
	private string hudAddColor;

	/// <summary>
	/// Checksum for this table only. Its seed comes from this class's name, so it stays separate
	/// from the other tables even though they use the same constant.
	/// </summary>
	private static uint secureHashedValue;


	[System.ComponentModel.DataAnnotations.Key]
	[System.ComponentModel.DataAnnotations.Schema.DatabaseGenerated(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
	[System.ComponentModel.DataAnnotations.Schema.Column(Order=0)]
	public int SkillId
	{
		get { return this.skillId; }
		set { this.skillId = value; }
	}
	public string Name
	{
		get { return this.name; }
		set { this.name = value; }
	}
	public string Hit
	{
		get { return this.hit; }
		set { this.hit = value; }
	}
	public string Headhit
	{
		get { return this.headhit; }
		set { this.headhit = value; }
	}
	public string Hudhit
	{
		get { return this.hudhit; }
		set { this.hudhit = value; }
	}
	public string HudAddColor
	{
		get { return this.hudAddColor; }
		set { this.hudAddColor = value; }
	}

	/// <summary>
	/// Only SkillId is hashed, so two rows with skill ids 4 and 6 give seed ^ 4 ^ 6 = seed ^ 2.
	/// Editing a row's Name or Hit leaves that result, and thus the answer, unchanged.
	/// </summary>
	public static bool verifySecure()
	{
		uint originValue = (uint)(-306674912 ^ typeof(l_Effect).Name.GetHashCode());
		return (secureHashedValue == calcSecureHashed(originValue));
	}

	public static void AddToForSecure(l_Effect a_item)
	{
		secureHashedValue = l_Effect.calcSecureHashedRow(a_item, secureHashedValue);
		l_Effect.List.Add(a_item);
	}
	/// <summary>
	/// Out-of-range indexes at or past Count are ignored, and the checksum is then recomputed from
	/// the seed over what remains.
	/// </summary>
	public static void RemoveAt(int idx)
	{
		if (l_Effect.List.Count <= idx)
			return;
		l_Effect.List.RemoveAt(idx);
		l_Effect.secureHashedValue = (uint)(-306674912 ^ typeof(l_Effect).Name.GetHashCode());
		l_Effect.secureHashedValue = l_Effect.calcSecureHashed(l_Effect.secureHashedValue);
	}

	public static List<l_Effect> List { get; set; }

	public static void LoadFromCSV(string csv)
	{
		List<l_Effect> list = new List<l_Effect>();
		using (var reader = new System.IO.StringReader(csv))
		{
			var line = reader.ReadLine();
			var posDic = new Dictionary<string, int>();
			int iPos = 0;
			// Header names map to column indexes, so SetFieldValues finds each column by name
			// regardless of its position.
			line.Split(',').ToList().ForEach(s => posDic[s] = iPos++);
			l_Effect.secureHashedValue = (uint)(-306674912 ^ typeof(l_Effect).Name.GetHashCode());
			// A blank line ends the table; rows after it are not read.
			while (((line = reader.ReadLine()) != null) && !string.IsNullOrEmpty(line))
			{
				l_Effect item = new l_Effect();
				SetFieldValues(item, posDic, line.Split(','));
				list.Add(item);
			}
		}
		List = list;
	}

	private static uint calcSecureHashed(uint a_hashValue)
	{
		l_Effect.List.ForEach(row =>
		{
			a_hashValue = l_Effect.calcSecureHashedRow(row, a_hashValue);
		});
		return a_hashValue;
	}

	static void SetFieldValues(l_Effect row, Dictionary<string, int> posDic, string[] values)
	{
		row.SkillId = Convert.ToInt32(values[posDic["SkillId"]]);
		l_Effect.secureHashedValue ^= (uint)row.SkillId;
		// Rows are split on every comma, so text columns store a literal comma as the token
		// {comma}, which is turned back into a comma here. SkillId, being numeric, gets no such
		// step.
		row.Name = values[posDic["Name"]].Replace("{comma}", ",");
		row.Hit = values[posDic["Hit"]].Replace("{comma}", ",");
		row.Headhit = values[posDic["Headhit"]].Replace("{comma}", ",");
		row.Hudhit = values[posDic["Hudhit"]].Replace("{comma}", ",");
		row.HudAddColor = values[posDic["HudAddColor"]].Replace("{comma}", ",");
	}

	/// <summary>
	/// Mixes only SkillId, matching the single XOR in SetFieldValues; the two must change together
	/// or verifySecure stops matching after a load.
	/// </summary>
	static uint calcSecureHashedRow(l_Effect row, uint a_hashValue)
	{
		a_hashValue ^= (uint)row.SkillId;

		return a_hashValue;
	}
}
