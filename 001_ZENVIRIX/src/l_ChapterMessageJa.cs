/*
 * Keeps rows of an Id and a Name in a static List that LoadFromCSV fills from CSV text, finding
 * columns by the header line. secureHashedValue is a checksum seeded from the class name.
 * AddToForSecure and RemoveAt keep it current, and verifySecure refolds List from the same seed
 * and compares. calcSecureHashedRow folds in no field here, so the checksum stays at the seed.
 * LoadFromCSV must run first, because the other statics read List.
 */
using System;
using System.IO;
using System.Linq;
using System. Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using UnityEngine;

using ZENVIRIX;

[Table("l_ChapterMessageJa")]
[System.Serializable]
public class l_ChapterMessageJa
{
	[SerializeField]
	[PacketSerializeField()]
	int id;
	
	[SerializeField]
	[PacketSerializeField()]
	string name;
	
	[DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
	[KeyAttribute()]
	[Column(Order=0)]
	public int Id
	{
		get { return this.id; }
		set { this.id = value; }
	}
	
	public string Name
	{
		get { return this.name; }
		set { this.name = value; }
	}
	

	static uint secureHashedValue = 0;
	public static bool verifySecure()
	{
		uint hashImage = (uint)(0xedb88320 ^ typeof(l_ChapterMessageJa).Name.GetHashCode());
		return secureHashedValue == calcSecureHashed(hashImage);
	}
	public static void AddToForSecure(l_ChapterMessageJa a_item)
	{
		// 行が追加された時にハッシュ値を計算に含める
		secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
		List.Add(a_item);
	}
	public static void RemoveAt(int idx)
	{
		// Only the upper bound is checked. A negative idx reaches List.RemoveAt, which throws
		// ArgumentOutOfRangeException.
		if (List.Count <= idx) return;

		// ハッシュ値の計算実行
		// 行を変更した時にハッシュ値を再計算する
		List.RemoveAt(idx);
		// The checksum is rebuilt from the seed over every remaining row, rather than by undoing
		// the removed row's share.
		secureHashedValue = (uint)(0xedb88320 ^ typeof(l_ChapterMessageJa).Name.GetHashCode());
		secureHashedValue = calcSecureHashed(secureHashedValue);
	}
	public static List<l_ChapterMessageJa> List { get; set; }
	public static void LoadFromCSV(string csv)
	{
		List<l_ChapterMessageJa> list_tmp = new List<l_ChapterMessageJa>();

		using(var sr = new StringReader(csv))
		{
        	// An empty csv makes ReadLine return null, so the header Split below throws.
        	var header = sr.ReadLine();
			var posDic = new Dictionary<string,int>();
			int i = 0;
			// Maps each header name to its column index. A repeated name keeps its last index.
			header.Split(',').ToList().ForEach(s => posDic[s] = i++);
			secureHashedValue = (uint)(0xedb88320 ^ typeof(l_ChapterMessageJa).Name.GetHashCode());
   		    while (true)
      	    {
        	    var line = sr.ReadLine();
        	    // A blank line ends reading, so any rows after it are dropped.
        	    if (string.IsNullOrEmpty(line)) break;
				l_ChapterMessageJa tempModel = new l_ChapterMessageJa(); //csvファイルの1行
				var values = line.Split(',');
				SetFieldValues(tempModel, posDic, values);
				list_tmp.Add(tempModel);
    	      }
    	}

		// List is replaced only after every line parses, so a throw leaves the earlier List in
		// place.
		List = list_tmp;
    }
	private static uint calcSecureHashed(uint a_hashValue)
	{
		List.ForEach( row => a_hashValue = calcSecureHashedRow(row, a_hashValue) );

		// ハッシュ値の計算結果を返す
		return a_hashValue;
	}
		private static void SetFieldValues(l_ChapterMessageJa row, Dictionary<string,int> posDic, string[] values)
	{
	    row.Id = Convert.ToInt32(values[posDic["Id"]]);
		// Lines split on plain commas, so commas inside text are stored as {comma}. For example,
		// "Hi{comma} there" becomes "Hi, there".
		row.Name = values[posDic["Name"]].Replace("{comma}", ",");

	}
	private static uint calcSecureHashedRow(l_ChapterMessageJa row, uint a_hashValue)
	{
	    // ハッシュ値の計算を実行
		return a_hashValue;
	}
}
