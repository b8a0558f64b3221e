/*
 * Keeps rows of Id, BodyType, icon asset name and description in a static List that LoadFromCSV
 * fills from CSV text, with columns found through the header line. secureHashedValue is a checksum
 * seeded from the class name into which each row's BodyType is XORed. While loading,
 * SetFieldValues XORs each BodyType straight into secureHashedValue, matching what
 * calcSecureHashedRow does, so the stored value equals what verifySecure recomputes over List.
 * LoadFromCSV must run before AddToForSecure, RemoveAt or verifySecure, which read List.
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

[Table("l_CharacterProfile")]
[System.Serializable]
public class l_CharacterProfile
{
	[SerializeField]
	[PacketSerializeField()]
	int id;
	
	[SerializeField]
	[PacketSerializeField()]
	BodyType bodyType;
	
	[SerializeField]
	[PacketSerializeField()]
	string iconAssetName;
	
	[SerializeField]
	[PacketSerializeField()]
	string desc;
	
	[DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
	[KeyAttribute()]
	[Column(Order=0)]
	public int Id
	{
		get { return this.id; }
		set { this.id = value; }
	}
	
	public BodyType BodyType
	{
		get { return this.bodyType; }
		set { this.bodyType = value; }
	}
	
	public string IconAssetName
	{
		get { return this.iconAssetName; }
		set { this.iconAssetName = value; }
	}
	
	public string Desc
	{
		get { return this.desc; }
		set { this.desc = value; }
	}
	

	static uint secureHashedValue = 0;
	public static bool verifySecure()
	{
		uint hashImage = (uint)(0xedb88320 ^ typeof(l_CharacterProfile).Name.GetHashCode());
		return secureHashedValue == calcSecureHashed(hashImage);
	}
	public static void AddToForSecure(l_CharacterProfile a_item)
	{
		// 行が追加された時にハッシュ値を計算に含める
		secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
		List.Add(a_item);
	}
	public static void RemoveAt(int idx)
	{
		// A negative idx is not caught here, so List.RemoveAt throws ArgumentOutOfRangeException.
		if (List.Count <= idx) return;

		// ハッシュ値の計算実行
		// 行を変更した時にハッシュ値を再計算する
		List.RemoveAt(idx);
		// XOR is self-inverse, but the checksum is simply rebuilt from the seed over all rows that
		// remain.
		secureHashedValue = (uint)(0xedb88320 ^ typeof(l_CharacterProfile).Name.GetHashCode());
		secureHashedValue = calcSecureHashed(secureHashedValue);
	}
	public static List<l_CharacterProfile> List { get; set; }
	public static void LoadFromCSV(string csv)
	{
		List<l_CharacterProfile> list_tmp = new List<l_CharacterProfile>();

		using(var sr = new StringReader(csv))
		{
        	// An empty csv makes ReadLine return null, so the header Split throws.
        	var header = sr.ReadLine();
			var posDic = new Dictionary<string,int>();
			int i = 0;
			header.Split(',').ToList().ForEach(s => posDic[s] = i++);
			// Set before the loop because SetFieldValues XORs each row's BodyType onto it.
			secureHashedValue = (uint)(0xedb88320 ^ typeof(l_CharacterProfile).Name.GetHashCode());
   		    while (true)
      	    {
        	    var line = sr.ReadLine();
        	    // Reading stops at the first blank line.
        	    if (string.IsNullOrEmpty(line)) break;
				l_CharacterProfile tempModel = new l_CharacterProfile(); //csvファイルの1行
				var values = line.Split(',');
				SetFieldValues(tempModel, posDic, values);
				list_tmp.Add(tempModel);
    	      }
    	}

		// Replaced only after every line parses, so a throw keeps the earlier List.
		List = list_tmp;
    }
	private static uint calcSecureHashed(uint a_hashValue)
	{
		List.ForEach( row => a_hashValue = calcSecureHashedRow(row, a_hashValue) );

		// ハッシュ値の計算結果を返す
		return a_hashValue;
	}
		private static void SetFieldValues(l_CharacterProfile row, Dictionary<string,int> posDic, string[] values)
	{
	    row.Id = Convert.ToInt32(values[posDic["Id"]]);
		// Enum.Parse accepts a member name or a numeric string. An unknown name throws
		// ArgumentException.
		row.BodyType = (BodyType)(int)System.Enum.Parse(typeof(BodyType), values[posDic["BodyType"]]);
		// This must match calcSecureHashedRow, or verifySecure fails after a load.
		secureHashedValue ^= (uint)(int)row.BodyType;
		row.IconAssetName = values[posDic["IconAssetName"]].Replace("{comma}", ",");
		// Commas in text are stored as {comma}, because lines split on commas.
		row.Desc = values[posDic["Desc"]].Replace("{comma}", ",");

	}
	private static uint calcSecureHashedRow(l_CharacterProfile row, uint a_hashValue)
	{
	    // ハッシュ値の計算を実行
		a_hashValue ^= (uint)(int)row.BodyType;
		return a_hashValue;
	}
}
