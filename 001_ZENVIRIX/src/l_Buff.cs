	/*
	 * Loads buff rows from CSV into the static List and keeps an XOR checksum over their integer
	 * fields. LoadFromCSV resets secureHashedValue to a seed derived from the class name, and
	 * SetFieldValues XORs each parsed integer into it. calcSecureHashedRow folds the same fields
	 * for one row, and calcSecureHashed applies it across List. verifySecure rebuilds the value
	 * from the seed that way and compares. AddToForSecure and RemoveAt change List and the
	 * checksum together, while edits made straight on List leave the stored value behind and can
	 * make verifySecure return false.
	 */
	using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using ZENVIRIX;
using UnityEngine;

[Serializable]
[Table("l_Buff")]
public class l_Buff {
	[PacketSerializeField, SerializeField] private int id;
	[PacketSerializeField, SerializeField] private int nameMsgId;
	[PacketSerializeField, SerializeField] private int decsMsgId;
	[PacketSerializeField, SerializeField] private int buffType;
	[PacketSerializeField, SerializeField] private int iconVisible;
	[PacketSerializeField, SerializeField] private int buffGroup;
	[PacketSerializeField, SerializeField] private int keepPriority;
	[PacketSerializeField, SerializeField] private int buffForManage;
	[PacketSerializeField, SerializeField] private int actionTime;
	[PacketSerializeField, SerializeField] private int actionTick;
	[PacketSerializeField, SerializeField] private int skillFuncion1;
	[PacketSerializeField, SerializeField] private int buffTarget1;
	[PacketSerializeField, SerializeField] private int value1;
	[PacketSerializeField, SerializeField] private int skillFuncion2;
	[PacketSerializeField, SerializeField] private int buffTarget2;
	[PacketSerializeField, SerializeField] private int value2;
	[PacketSerializeField, SerializeField] private int skillFuncion3;
	[PacketSerializeField, SerializeField] private int buffTarget3;
	[PacketSerializeField, SerializeField] private int value3;
	[PacketSerializeField, SerializeField] private int statOptionType;
	[PacketSerializeField, SerializeField] private int statOptionValue;
	[PacketSerializeField, SerializeField] private string icon;
	[PacketSerializeField, SerializeField] private int effectId;
	[PacketSerializeField, SerializeField] private int audioItemId;

	public l_Buff ()
	{
	}

	/// <summary>
	/// Table key supplied from the data; DatabaseGeneratedOption.None means the database does not
	/// generate it.
	/// </summary>
	[DatabaseGenerated(DatabaseGeneratedOption.None), Key, Column(Order = 0)]
	public int Id {
		get {
			return id;
		}
		set {
			id = value;
		}
	}

	public int NameMsgId {
		get {
			return nameMsgId;
		}
		set {
			nameMsgId = value;
		}
	}

	public int DecsMsgId {
		get {
			return decsMsgId;
		}
		set {
			decsMsgId = value;
		}
	}

	public int BuffType {
		get {
			return buffType;
		}
		set {
			buffType = value;
		}
	}

	public int IconVisible {
		get {
			return iconVisible;
		}
		set {
			iconVisible = value;
		}
	}

	public int BuffGroup {
		get {
			return buffGroup;
		}
		set {
			buffGroup = value;
		}
	}

	public int KeepPriority {
		get {
			return keepPriority;
		}
		set {
			keepPriority = value;
		}
	}

	public int BuffForManage {
		get {
			return buffForManage;
		}
		set {
			buffForManage = value;
		}
	}

	public int ActionTime {
		get {
			return actionTime;
		}
		set {
			actionTime = value;
		}
	}

	public int ActionTick {
		get {
			return actionTick;
		}
		set {
			actionTick = value;
		}
	}

	public int SkillFuncion1 {
		get {
			return skillFuncion1;
		}
		set {
			skillFuncion1 = value;
		}
	}

	public int BuffTarget1 {
		get {
			return buffTarget1;
		}
		set {
			buffTarget1 = value;
		}
	}

	public int Value1 {
		get {
			return value1;
		}
		set {
			value1 = value;
		}
	}

	public int SkillFuncion2 {
		get {
			return skillFuncion2;
		}
		set {
			skillFuncion2 = value;
		}
	}

	public int BuffTarget2 {
		get {
			return buffTarget2;
		}
		set {
			buffTarget2 = value;
		}
	}

	public int Value2 {
		get {
			return value2;
		}
		set {
			value2 = value;
		}
	}

	public int SkillFuncion3 {
		get {
			return skillFuncion3;
		}
		set {
			skillFuncion3 = value;
		}
	}

	public int BuffTarget3 {
		get {
			return buffTarget3;
		}
		set {
			buffTarget3 = value;
		}
	}

	public int Value3 {
		get {
			return value3;
		}
		set {
			value3 = value;
		}
	}

	public int StatOptionType {
		get {
			return statOptionType;
		}
		set {
			statOptionType = value;
		}
	}

	public int StatOptionValue {
		get {
			return statOptionValue;
		}
		set {
			statOptionValue = value;
		}
	}

	public string Icon {
		get {
			return icon;
		}
		set {
			icon = value;
		}
	}

	public int EffectId {
		get {
			return effectId;
		}
		set {
			effectId = value;
		}
	}

	public int AudioItemId {
		get {
			return audioItemId;
		}
		set {
			audioItemId = value;
		}
	}

	/// <summary>
	/// The class-name seed XORed with every hashed field of every row, rewritten by LoadFromCSV,
	/// AddToForSecure and RemoveAt.
	/// </summary>
	private static uint secureHashedValue;
	/// <summary>
	/// True only when a fresh fold over List from the seed equals the stored checksum. XOR ignores
	/// order, so the order of rows in List does not matter.
	/// </summary>
	public static bool verifySecure()
	{
		if (secureHashedValue != calcSecureHashed((uint)(-306674912 ^ typeof(l_Buff).Name.GetHashCode())))
		{
			return false;
		}
		
		return true;
	}

	
	/// <summary>
	/// Folds the row in before appending, so the stored value matches what calcSecureHashed gives
	/// over the grown List.
	/// </summary>
	public static void AddToForSecure(l_Buff a_item) 
	{ 
		secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
		List.Add(a_item); 
	}
	
	/// <summary>
	/// An index at or past Count is ignored, and a negative one throws ArgumentOutOfRangeException
	/// from List.RemoveAt. After removal the checksum is rebuilt from the seed over the remaining
	/// rows rather than XORing the removed row out.
	/// </summary>
	public static void RemoveAt(int idx)
	{
		if(List.Count <= idx) return;
		List.RemoveAt(idx);
		
		secureHashedValue = (uint)(-306674912 ^ typeof(l_Buff).Name.GetHashCode());
		secureHashedValue = calcSecureHashed(secureHashedValue);
	}

	public static List<l_Buff> List { get; set; }

	/// <summary>
	/// The first line holds column names and each later line holds one row. Reading stops at the
	/// end or at the first empty line, so rows after a blank line are skipped. List is replaced
	/// only once every row has parsed, so a row that throws leaves the previous List in place.
	/// </summary>
	public static void LoadFromCSV(string csv)
	{
		var list = new List<l_Buff>();

		using (var reader = new System.IO.StringReader(csv))
		{
			var header = reader.ReadLine();
			var posDic = new Dictionary<string, int>(); int pos = 0;
			// Columns may come in any order and extra ones are ignored. A missing column makes
			// SetFieldValues throw KeyNotFoundException.
			header.Split(',').ToList().ForEach(s => posDic[s] = pos++);
			
			// The seed must be set before rows are parsed, because SetFieldValues XORs into this
			// field as it goes. The cast to uint is unchecked here, so a negative value wraps
			// instead of throwing.
			secureHashedValue = (uint)(-306674912 ^ typeof(l_Buff).Name.GetHashCode());
			while (true)
			{
				var line = reader.ReadLine();
				if (string.IsNullOrEmpty(line)) break;
			
				var values = line.Split(',');
				var row = new l_Buff();

				SetFieldValues(row, posDic, values);

				list.Add(row);
			}
		}

		List = list;
	}

	/// <summary>
	/// Folds every row of List into a_hashValue; with an empty List the input comes back unchanged.
	/// </summary>
	static uint calcSecureHashed(uint a_hashValue)
	{
		List.ForEach(row =>
		             {
			a_hashValue = calcSecureHashedRow(row, a_hashValue);
			return;
		});

		return a_hashValue;
	}
	
	/// <summary>
	/// Folds the same integer fields as calcSecureHashedRow, so a freshly loaded table verifies. Id
	/// and Icon stay out of the checksum. A non-numeric or empty cell makes Convert.ToInt32 throw
	/// FormatException.
	/// </summary>
	static void SetFieldValues(l_Buff row, Dictionary<string, int> posDic, string[] values)
	{
		row.Id = Convert.ToInt32(values[posDic["Id"]]);
		row.NameMsgId = Convert.ToInt32(values[posDic["NameMsgId"]]);
		secureHashedValue ^= (uint)(row.NameMsgId);
		row.DecsMsgId = Convert.ToInt32(values[posDic["DecsMsgId"]]);
		secureHashedValue ^= (uint)(row.DecsMsgId);
		row.BuffType = Convert.ToInt32(values[posDic["BuffType"]]);
		secureHashedValue ^= (uint)(row.BuffType);
		row.IconVisible = Convert.ToInt32(values[posDic["IconVisible"]]);
		secureHashedValue ^= (uint)(row.IconVisible);
		row.BuffGroup = Convert.ToInt32(values[posDic["BuffGroup"]]);
		secureHashedValue ^= (uint)(row.BuffGroup);
		// The lookup key is lowercase keepPriority, and the Dictionary compares keys
		// case-sensitively, so the CSV header must be spelled exactly so.
		row.keepPriority = Convert.ToInt32(values[posDic["keepPriority"]]);
		secureHashedValue ^= (uint)(row.keepPriority);
		row.BuffForManage = Convert.ToInt32(values[posDic["BuffForManage"]]);
		secureHashedValue ^= (uint)(row.BuffForManage);
		row.ActionTime = Convert.ToInt32(values[posDic["ActionTime"]]);
		secureHashedValue ^= (uint)(row.ActionTime);
		row.ActionTick = Convert.ToInt32(values[posDic["ActionTick"]]);
		secureHashedValue ^= (uint)(row.ActionTick);
		row.SkillFuncion1 = Convert.ToInt32(values[posDic["SkillFuncion1"]]);
		secureHashedValue ^= (uint)(row.SkillFuncion1);
		row.BuffTarget1 = Convert.ToInt32(values[posDic["BuffTarget1"]]);
		secureHashedValue ^= (uint)(row.BuffTarget1);
		row.Value1 = Convert.ToInt32(values[posDic["Value1"]]);
		secureHashedValue ^= (uint)(row.Value1);
		row.SkillFuncion2 = Convert.ToInt32(values[posDic["SkillFuncion2"]]);
		secureHashedValue ^= (uint)(row.SkillFuncion2);
		row.BuffTarget2 = Convert.ToInt32(values[posDic["BuffTarget2"]]);
		secureHashedValue ^= (uint)(row.BuffTarget2);
		row.Value2 = Convert.ToInt32(values[posDic["Value2"]]);
		secureHashedValue ^= (uint)(row.Value2);
		row.SkillFuncion3 = Convert.ToInt32(values[posDic["SkillFuncion3"]]);
		secureHashedValue ^= (uint)(row.SkillFuncion3);
		row.BuffTarget3 = Convert.ToInt32(values[posDic["BuffTarget3"]]);
		secureHashedValue ^= (uint)(row.BuffTarget3);
		row.Value3 = Convert.ToInt32(values[posDic["Value3"]]);
		secureHashedValue ^= (uint)(row.Value3);
		row.StatOptionType = Convert.ToInt32(values[posDic["StatOptionType"]]);
		secureHashedValue ^= (uint)(row.StatOptionType);
		row.StatOptionValue = Convert.ToInt32(values[posDic["StatOptionValue"]]);
		secureHashedValue ^= (uint)(row.StatOptionValue);
		// Icon is text: {comma} becomes a comma again, and the value is not hashed.
		row.Icon = values[posDic["Icon"]].Replace("{comma}", ",");
		row.EffectId = Convert.ToInt32(values[posDic["EffectId"]]);
		secureHashedValue ^= (uint)(row.EffectId);
		row.AudioItemId = Convert.ToInt32(values[posDic["AudioItemId"]]);
		secureHashedValue ^= (uint)(row.AudioItemId);
	}

	/// <summary>
	/// Negative fields are reinterpreted as uint, so -1 becomes 4294967295 and flips all 32 bits. A
	/// field changed from 3 to 5 shifts the result by 3^5 = 6, so a single changed field always
	/// alters the checksum.
	/// </summary>
	static uint calcSecureHashedRow(l_Buff row, uint a_hashValue)
	{
		a_hashValue ^= (uint)(row.NameMsgId);
		a_hashValue ^= (uint)(row.DecsMsgId);
		a_hashValue ^= (uint)(row.BuffType);
		a_hashValue ^= (uint)(row.IconVisible);
		a_hashValue ^= (uint)(row.BuffGroup);
		a_hashValue ^= (uint)(row.keepPriority);
		a_hashValue ^= (uint)(row.BuffForManage);
		a_hashValue ^= (uint)(row.ActionTime);
		a_hashValue ^= (uint)(row.ActionTick);
		a_hashValue ^= (uint)(row.SkillFuncion1);
		a_hashValue ^= (uint)(row.BuffTarget1);
		a_hashValue ^= (uint)(row.Value1);
		a_hashValue ^= (uint)(row.SkillFuncion2);
		a_hashValue ^= (uint)(row.BuffTarget2);
		a_hashValue ^= (uint)(row.Value2);
		a_hashValue ^= (uint)(row.SkillFuncion3);
		a_hashValue ^= (uint)(row.BuffTarget3);
		a_hashValue ^= (uint)(row.Value3);
		a_hashValue ^= (uint)(row.StatOptionType);
		a_hashValue ^= (uint)(row.StatOptionValue);
		a_hashValue ^= (uint)(row.EffectId);
		a_hashValue ^= (uint)(row.AudioItemId);

		return a_hashValue;
	}
}
