/*
 * Keeps a table of message rows, each an integer id and a text, in the static List, which
 * LoadFromCSV fills from comma-separated text that starts with a header line. secureHashedValue
 * holds a checksum: it is reset to a seed on load, updated by AddToForSecure and RemoveAt, and
 * compared by verifySecure against a fresh pass over List. calcSecureHashedRow returns its input
 * unchanged, so rows never alter the checksum.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq.Expressions;
using UnityEngine;

[Serializable]
[Table("l_SystemMessageVi")]
public class l_SystemMessageVi
{
	/// <summary>
	/// 시스템 메시지 번호
	/// </summary>
	[SerializeField][ZENVIRIX.PacketSerializeField]
	private int id;
	/// <summary>
	/// 메시지
	/// </summary>
	[SerializeField][ZENVIRIX.PacketSerializeField]
	private string text;

	private static uint secureHashedValue;

	[Column(Order = 0)]
	[Key]
	[DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
	public int Id
	{
	    get { return id; }
	    set { id = value; }
	}
	
	public string Text
	{
	    get { return text; }
	    set { text = value; }
	}
	

	/// <summary>
	/// Rebuilds the seed from the type name's hash and the fixed constant, folds every row of List
	/// over it, and compares the result with the stored checksum.
	/// </summary>
	public static bool verifySecure()
	{
		uint fieldHashValue = (((uint)typeof(l_SystemMessageVi).Name.GetHashCode() ) ^ 0xedb88320);
		return ((l_SystemMessageVi.secureHashedValue == l_SystemMessageVi.calcSecureHashed(fieldHashValue)));	
	}

	public static void AddToForSecure(l_SystemMessageVi a_item)
	{
		l_SystemMessageVi.secureHashedValue = l_SystemMessageVi.calcSecureHashedRow(a_item, l_SystemMessageVi.secureHashedValue);
		
		l_SystemMessageVi.List.Add(a_item);
	}

	public static void RemoveAt(int idx)
	{
		// Only an index at or past Count is ignored; a negative index reaches List.RemoveAt, which
		// throws.
		if(l_SystemMessageVi.List.Count <= idx)
		{
			return;
		}
			
		l_SystemMessageVi.List.RemoveAt(idx);
		
		// Uses the same seed expression as verifySecure so that a later check over the remaining
		// rows agrees.
		uint fieldHashValue = (((uint)typeof(l_SystemMessageVi).Name.GetHashCode() ) ^ 0xedb88320);
		l_SystemMessageVi.secureHashedValue = l_SystemMessageVi.calcSecureHashed(fieldHashValue);
	}

	public static List<l_SystemMessageVi> List { get; set; }

	public static void LoadFromCSV(string csv)
	{
		List<l_SystemMessageVi> newObjectList = new List<l_SystemMessageVi>();

		using (StringReader reader = new StringReader(csv)) {
			string headerReadLine = reader.ReadLine();
			Dictionary<string, int> posDic = new Dictionary<string, int>();
			int columnIndex = 0;
			// Maps each header name to its column position; a repeated name keeps the later
			// position.
			headerReadLine.Split(',').ToList().ForEach(s=>posDic[s]=columnIndex++);

            secureHashedValue = (((uint)typeof(l_SystemMessageVi).Name.GetHashCode() ) ^ 0xedb88320);
           
			while(true)   
			{
				string line = reader.ReadLine();
				// Reading ends at the end of the text or at the first empty line, so rows after a
				// blank line are not loaded.
				if(string.IsNullOrEmpty(line))	break;

				string[] values = line.Split(',');
				l_SystemMessageVi newObject = new l_SystemMessageVi();
				SetFieldValues(newObject, posDic, values);

				newObjectList.Add(newObject);
			}
		}
		l_SystemMessageVi.List = newObjectList;
	}

	private static uint calcSecureHashed(uint a_hashValue)
	{	
		l_SystemMessageVi.List.ForEach(row => a_hashValue = l_SystemMessageVi.calcSecureHashedRow(row, a_hashValue));
		
		return a_hashValue;
	}
	

	private static void SetFieldValues(l_SystemMessageVi row, Dictionary<string, int> posDic, string[] values)
	{
					row.Id = Convert.ToInt32(values[posDic["Id"]]);
				    
					// Each line was split on every comma, so commas inside the text are stored as
					// {comma} and put back here.
					row.Text = values[posDic["Text"]].Replace("{comma}", ",");
					    }

	private static uint calcSecureHashedRow(l_SystemMessageVi row, uint a_hashValue)
	{
	
		return a_hashValue;
	}
}
