/*
 * Holds rows of a text table keyed by Id and keeps all loaded rows in the static List. LoadFromCSV
 * maps header names to column positions, builds one row per following line, then replaces List.
 * AddToForSecure and RemoveAt change List and update the static secureHashedValue, which
 * verifySecure compares against a value recomputed from a seed and the current rows. The
 * attributes mark the fields for Unity serialization and packet serialization, and mark Id as the
 * database key.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using ZENVIRIX;
using UnityEngine;

[Serializable]
[Table("l_SkillMessageTh")]
public class l_SkillMessageTh
{
	[SerializeField]
	[PacketSerializeField]
	private int id;

	[PacketSerializeField]
	[SerializeField]
	private string text;

	[PacketSerializeField]
	[SerializeField]
	private string textStatus;

	/// <summary>
	/// One running value shared by every instance and every static method.
	/// </summary>
	private static uint secureHashedValue;

	/// <summary>
	/// Key column at order 0, whose value is supplied by the caller, not generated by the database.
	/// </summary>
	[DatabaseGenerated(DatabaseGeneratedOption.None)]
	[Column(Order = 0)]
	[Key]
	public int Id
	{
		get
		{
			return this.id;
		}
		set
		{
			this.id = value;
		}
	}

	public string Text
	{
		get
		{
			return this.text;
		}
		set
		{
			this.text = value;
		}
	}

	public string TextStatus
	{
		get
		{
			return this.textStatus;
		}
		set
		{
			this.textStatus = value;
		}
	}

	public static bool verifySecure()
	{
		// Uses the same seed as LoadFromCSV and RemoveAt, which comes from string.GetHashCode of
		// the type name, so stored and recomputed values are comparable only within the same
		// runtime.
		uint seed = (uint)(-306674912 ^ typeof(l_SkillMessageTh).Name.GetHashCode());
		return l_SkillMessageTh.secureHashedValue == l_SkillMessageTh.calcSecureHashed(seed);
	}

	/// <summary>
	/// List must already be assigned, or Add throws NullReferenceException; the row is folded into
	/// the running value before it is appended.
	/// </summary>
	public static void AddToForSecure(l_SkillMessageTh a_item)
	{
		l_SkillMessageTh.secureHashedValue = l_SkillMessageTh.calcSecureHashedRow(a_item, l_SkillMessageTh.secureHashedValue);
		l_SkillMessageTh.List.Add(a_item);
	}

	public static void RemoveAt(int idx)
	{
		// An index at or past Count returns silently, while a negative index reaches List.RemoveAt
		// and throws ArgumentOutOfRangeException.
		if (l_SkillMessageTh.List.Count <= idx)
		{
			return;
		}
		l_SkillMessageTh.List.RemoveAt(idx);
		// The value is reseeded and refolded over every remaining row, since a removal cannot be
		// undone incrementally.
		l_SkillMessageTh.secureHashedValue = (uint)(-306674912 ^ typeof(l_SkillMessageTh).Name.GetHashCode());
		l_SkillMessageTh.secureHashedValue = l_SkillMessageTh.calcSecureHashed(l_SkillMessageTh.secureHashedValue);
	}

	public static List<l_SkillMessageTh> List
	{
		get;
		set;
	}

	public static void LoadFromCSV(string csv)
	{
		List<l_SkillMessageTh> list = new List<l_SkillMessageTh>();
		using (StringReader stringReader = new StringReader(csv))
		{
			// An empty csv makes header null, so the Split below throws NullReferenceException.
			string header = stringReader.ReadLine();
			Dictionary<string, int> posDic = new Dictionary<string, int>();
			int index = 0;
			header.Split(new char[]
			{
				','
			}).ToList<string>().ForEach(delegate(string s)
			{
				// Each column name maps to its position, and a repeated name keeps its last
				// position.
				posDic[s] = index++;
			});
			l_SkillMessageTh.secureHashedValue = (uint)(-306674912 ^ typeof(l_SkillMessageTh).Name.GetHashCode());
			for (;;)
			{
				string line = stringReader.ReadLine();
				// Reading stops at the first empty line or at the end of input, so rows after a
				// blank line are ignored.
				if (string.IsNullOrEmpty(line))
				{
					break;
				}
				l_SkillMessageTh row = new l_SkillMessageTh();
				l_SkillMessageTh.SetFieldValues(row, posDic, line.Split(new char[]
				{
					','
				}));
				list.Add(row);
			}
		}
		// List is replaced only after every line parses, so a parse error leaves the previous List
		// in place.
		l_SkillMessageTh.List = list;
	}

	private static uint calcSecureHashed(uint a_hashValue)
	{
		// Folds rows in List order and throws if List has never been assigned.
		l_SkillMessageTh.List.ForEach(delegate(l_SkillMessageTh row)
		{
			a_hashValue = l_SkillMessageTh.calcSecureHashedRow(row, a_hashValue);
		});
		return a_hashValue;
	}

	private static void SetFieldValues(l_SkillMessageTh row, Dictionary<string, int> posDic, string[] values)
	{
		// A missing column name throws KeyNotFoundException, and a non-numeric Id throws
		// FormatException.
		row.Id = Convert.ToInt32(values[posDic["Id"]]);
		// Commas inside text are stored as "{comma}", so "Hi{comma} there" becomes "Hi, there"
		// after the split on real commas.
		row.Text = values[posDic["Text"]].Replace("{comma}", ",");
		row.TextStatus = values[posDic["TextStatus"]].Replace("{comma}", ",");
	}

	private static uint calcSecureHashedRow(l_SkillMessageTh row, uint a_hashValue)
	{
		return a_hashValue;
	}
}
