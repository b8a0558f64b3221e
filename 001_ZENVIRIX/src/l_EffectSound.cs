/*
 * Loads the effect-sound table from CSV. Each row has an id, an effect name, an audio type, start,
 * loop and end audio names each paired with an integer parameter, and a description. The four
 * integer fields other than Id are XORed into secureHashedValue while loading, and
 * calcSecureHashedRow mixes the same four. verifySecure therefore matches until one of them
 * changes in List; the text columns and Id are outside the checksum.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;
using ZENVIRIX;

[Serializable]
[System.ComponentModel.DataAnnotations.Schema.Table("l_EffectSound")]
public class l_EffectSound
{
	[PacketSerializeField]
	[SerializeField]
	private 
	int id;

	[PacketSerializeField]
	[SerializeField]
	private 
	string effectName;

	[PacketSerializeField]
	[SerializeField]
	private 
	int audioType;

	[PacketSerializeField]
	[SerializeField]
	private 
	string startAudio;

	[PacketSerializeField]
	[SerializeField]
	private 
	int startParameter;

	[PacketSerializeField]
	[SerializeField]
	private 
	string loopAudio;

	[PacketSerializeField]
	[SerializeField]
	private 
	int loopParameter;

	[PacketSerializeField]
	[SerializeField]
	private 
	string endAudio;

	[PacketSerializeField]
	[SerializeField]
	private 
	int endParameter;

	[PacketSerializeField]
	[SerializeField]
	private 
	string description;

	/// <summary>
	/// Per-table checksum. After LoadFromCSV it holds the seed XOR AudioType, StartParameter,
	/// LoopParameter and EndParameter of every row.
	/// </summary>
	private static uint secureHashedValue;


	/// <summary>
	/// The table key, taken from the data rather than generated, and not part of the checksum.
	/// </summary>
	[System.ComponentModel.DataAnnotations.Key]
	[System.ComponentModel.DataAnnotations.Schema.DatabaseGenerated(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
	[System.ComponentModel.DataAnnotations.Schema.Column(Order=0)]
	public int Id
	{
		get { return this.id; }
		set { this.id = value; }
	}
	public string EffectName
	{
		get { return this.effectName; }
		set { this.effectName = value; }
	}
	public int AudioType
	{
		get { return this.audioType; }
		set { this.audioType = value; }
	}
	public string StartAudio
	{
		get { return this.startAudio; }
		set { this.startAudio = value; }
	}
	public int StartParameter
	{
		get { return this.startParameter; }
		set { this.startParameter = value; }
	}
	public string LoopAudio
	{
		get { return this.loopAudio; }
		set { this.loopAudio = value; }
	}
	public int LoopParameter
	{
		get { return this.loopParameter; }
		set { this.loopParameter = value; }
	}
	public string EndAudio
	{
		get { return this.endAudio; }
		set { this.endAudio = value; }
	}
	public int EndParameter
	{
		get { return this.endParameter; }
		set { this.endParameter = value; }
	}
	public string Description
	{
		get { return this.description; }
		set { this.description = value; }
	}

	/// <summary>
	/// Recomputes from the seed over List and compares. For example, a single row with AudioType 1,
	/// StartParameter 4, LoopParameter 0 and EndParameter 2 gives seed ^ 1 ^ 4 ^ 0 ^ 2 = seed ^ 7.
	/// Changing StartParameter to 5 would give seed ^ 6 and fail the comparison.
	/// </summary>
	public static bool verifySecure()
	{
		uint originValue = (uint)(-306674912 ^ typeof(l_EffectSound).Name.GetHashCode());
		return (secureHashedValue == calcSecureHashed(originValue));
	}

	/// <summary>
	/// Mixes the row's four hashed integers into the stored value before appending, keeping it
	/// equal to a full recompute; List must already exist.
	/// </summary>
	public static void AddToForSecure(l_EffectSound a_item)
	{
		secureHashedValue = l_EffectSound.calcSecureHashedRow(a_item, secureHashedValue);
		l_EffectSound.List.Add(a_item);
	}
	/// <summary>
	/// Indexes at or past Count are ignored. A negative index throws from List.RemoveAt before the
	/// checksum is touched.
	/// </summary>
	public static void RemoveAt(int idx)
	{
		if (l_EffectSound.List.Count <= idx)
			return;
		l_EffectSound.List.RemoveAt(idx);
		// Rebuilt from the seed rather than by XORing the removed row out.
		l_EffectSound.secureHashedValue = (uint)(-306674912 ^ typeof(l_EffectSound).Name.GetHashCode());
		l_EffectSound.secureHashedValue = l_EffectSound.calcSecureHashed(l_EffectSound.secureHashedValue);
	}

	public static List<l_EffectSound> List { get; set; }

	/// <summary>
	/// Columns are found by header name, and rows are read up to the end of the text or the first
	/// blank line. If any row throws, List keeps its previous contents.
	/// </summary>
	public static void LoadFromCSV(string csv)
	{
		List<l_EffectSound> list = new List<l_EffectSound>();
		using (var reader = new System.IO.StringReader(csv))
		{
			var line = reader.ReadLine();
			var posDic = new Dictionary<string, int>();
			int iPos = 0;
			line.Split(',').ToList().ForEach(s => posDic[s] = iPos++);
			// Reseeded before parsing, since SetFieldValues XORs each row into this value.
			l_EffectSound.secureHashedValue = (uint)(-306674912 ^ typeof(l_EffectSound).Name.GetHashCode());
			while (((line = reader.ReadLine()) != null) && !string.IsNullOrEmpty(line))
			{
				l_EffectSound item = new l_EffectSound();
				SetFieldValues(item, posDic, line.Split(','));
				list.Add(item);
			}
		}
		List = list;
	}

	private static uint calcSecureHashed(uint a_hashValue)
	{
		l_EffectSound.List.ForEach(row =>
		{
			a_hashValue = l_EffectSound.calcSecureHashedRow(row, a_hashValue);
		});
		return a_hashValue;
	}

	/// <summary>
	/// Integer columns go through Convert.ToInt32, which throws FormatException on non-numeric
	/// text. Text columns get {comma} restored to a comma. The four XORs here must mirror
	/// calcSecureHashedRow.
	/// </summary>
	static void SetFieldValues(l_EffectSound row, Dictionary<string, int> posDic, string[] values)
	{
		row.Id = Convert.ToInt32(values[posDic["Id"]]);
		row.EffectName = values[posDic["EffectName"]].Replace("{comma}", ",");
		row.AudioType = Convert.ToInt32(values[posDic["AudioType"]]);
		l_EffectSound.secureHashedValue ^= (uint)row.AudioType;
		row.StartAudio = values[posDic["StartAudio"]].Replace("{comma}", ",");
		row.StartParameter = Convert.ToInt32(values[posDic["StartParameter"]]);
		l_EffectSound.secureHashedValue ^= (uint)row.StartParameter;
		row.LoopAudio = values[posDic["LoopAudio"]].Replace("{comma}", ",");
		row.LoopParameter = Convert.ToInt32(values[posDic["LoopParameter"]]);
		l_EffectSound.secureHashedValue ^= (uint)row.LoopParameter;
		row.EndAudio = values[posDic["EndAudio"]].Replace("{comma}", ",");
		row.EndParameter = Convert.ToInt32(values[posDic["EndParameter"]]);
		l_EffectSound.secureHashedValue ^= (uint)row.EndParameter;
		row.Description = values[posDic["Description"]].Replace("{comma}", ",");
	}

	/// <summary>
	/// Uses the same four fields as SetFieldValues, so a loaded table verifies.
	/// </summary>
	static uint calcSecureHashedRow(l_EffectSound row, uint a_hashValue)
	{
		a_hashValue ^= (uint)row.AudioType;
		a_hashValue ^= (uint)row.StartParameter;
		a_hashValue ^= (uint)row.LoopParameter;
		a_hashValue ^= (uint)row.EndParameter;
		return a_hashValue;
	}
}
