/*
 * Keeps rows of an Id and three battle time thresholds in a static List that LoadFromCSV fills
 * from CSV text, with columns located through the header line. secureHashedValue is a checksum
 * seeded from the class name, into which the three BattleTimeRank values of every row are XORed.
 * SetFieldValues does this XOR during loading, and calcSecureHashedRow does it again when
 * verifySecure refolds List from the seed, so the two must cover the same fields. LoadFromCSV must
 * run before the other statics, which read List.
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

[Table("l_ClearRank")]
[System.Serializable]
public class l_ClearRank
{
	[SerializeField]
	[PacketSerializeField()]
	int id;
	
	[SerializeField]
	[PacketSerializeField()]
	int battleTimeRank1;
	
	[SerializeField]
	[PacketSerializeField()]
	int battleTimeRank2;
	
	[SerializeField]
	[PacketSerializeField()]
	int battleTimeRank3;
	
	[DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
	[KeyAttribute()]
	[Column(Order=0)]
	public int Id
	{
		get { return this.id; }
		set { this.id = value; }
	}
	
	public int BattleTimeRank1
	{
		get { return this.battleTimeRank1; }
		set { this.battleTimeRank1 = value; }
	}
	
	public int BattleTimeRank2
	{
		get { return this.battleTimeRank2; }
		set { this.battleTimeRank2 = value; }
	}
	
	public int BattleTimeRank3
	{
		get { return this.battleTimeRank3; }
		set { this.battleTimeRank3 = value; }
	}
	

	static uint secureHashedValue = 0;
	public static bool verifySecure()
	{
		uint hashImage = (uint)(0xedb88320 ^ typeof(l_ClearRank).Name.GetHashCode());
		return secureHashedValue == calcSecureHashed(hashImage);
	}
	public static void AddToForSecure(l_ClearRank a_item)
	{
		// 行が追加された時にハッシュ値を計算に含める
		secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
		List.Add(a_item);
	}
	public static void RemoveAt(int idx)
	{
		// A negative idx passes this check and makes List.RemoveAt throw
		// ArgumentOutOfRangeException.
		if (List.Count <= idx) return;

		// ハッシュ値の計算実行
		// 行を変更した時にハッシュ値を再計算する
		List.RemoveAt(idx);
		// The checksum is rebuilt from the seed over every remaining row.
		secureHashedValue = (uint)(0xedb88320 ^ typeof(l_ClearRank).Name.GetHashCode());
		secureHashedValue = calcSecureHashed(secureHashedValue);
	}
	public static List<l_ClearRank> List { get; set; }
	public static void LoadFromCSV(string csv)
	{
		List<l_ClearRank> list_tmp = new List<l_ClearRank>();

		using(var sr = new StringReader(csv))
		{
        	// If csv is empty, ReadLine returns null and splitting the header throws.
        	var header = sr.ReadLine();
			var posDic = new Dictionary<string,int>();
			int i = 0;
			header.Split(',').ToList().ForEach(s => posDic[s] = i++);
			// Seeded before the loop because SetFieldValues XORs rank values onto it row by row.
			secureHashedValue = (uint)(0xedb88320 ^ typeof(l_ClearRank).Name.GetHashCode());
   		    while (true)
      	    {
        	    var line = sr.ReadLine();
        	    // A blank line ends loading, so rows after it are ignored.
        	    if (string.IsNullOrEmpty(line)) break;
				l_ClearRank tempModel = new l_ClearRank(); //csvファイルの1行
				var values = line.Split(',');
				SetFieldValues(tempModel, posDic, values);
				list_tmp.Add(tempModel);
    	      }
    	}

		// Assigned only after all rows parse, so an exception leaves the old List.
		List = list_tmp;
    }
	private static uint calcSecureHashed(uint a_hashValue)
	{
		List.ForEach( row => a_hashValue = calcSecureHashedRow(row, a_hashValue) );

		// ハッシュ値の計算結果を返す
		return a_hashValue;
	}
		private static void SetFieldValues(l_ClearRank row, Dictionary<string,int> posDic, string[] values)
	{
	    row.Id = Convert.ToInt32(values[posDic["Id"]]);
		// Convert.ToInt32 throws FormatException on a non-numeric cell.
		row.BattleTimeRank1 = Convert.ToInt32(values[posDic["BattleTimeRank1"]]);
		// The same three fields are XORed in calcSecureHashedRow. Changing one side without the
		// other breaks verifySecure.
		secureHashedValue ^= (uint)row.BattleTimeRank1;
		row.BattleTimeRank2 = Convert.ToInt32(values[posDic["BattleTimeRank2"]]);
		secureHashedValue ^= (uint)row.BattleTimeRank2;
		row.BattleTimeRank3 = Convert.ToInt32(values[posDic["BattleTimeRank3"]]);
		secureHashedValue ^= (uint)row.BattleTimeRank3;

	}
	private static uint calcSecureHashedRow(l_ClearRank row, uint a_hashValue)
	{
	    // ハッシュ値の計算を実行
		a_hashValue ^= (uint)row.BattleTimeRank1;
		a_hashValue ^= (uint)row.BattleTimeRank2;
		a_hashValue ^= (uint)row.BattleTimeRank3;
		return a_hashValue;
	}
}
