/*
 * Loads raid schedule rows from CSV text into a static List; each row holds five integers: Id,
 * RaidId, OpenTime, ElapsedTime and PlayCount. Alongside it, secureHashedValue holds a seed
 * derived from the type name's hash, XORed with the four non-Id fields of every row.
 * SetFieldValues folds these in during LoadFromCSV, AddToForSecure folds in a new row and RemoveAt
 * rebuilds from the seed. verifySecure recomputes the same XOR over List, so a single field
 * changed through its setter alone makes it return false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using ZENVIRIX;

using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using UnityEngine.SceneManagement;
using System.Security.Cryptography;

[System.Serializable]
[Table("l_RaidSchedule")]
public class l_RaidSchedule
{

	
//--------------------------------------------------
//
//  READONLY DATA FIELDS
//
//--------------------------------------------------

[ZENVIRIX.PacketSerializeField][UnityEngine.SerializeField] private int id;
/// <summary>
///  INT   NN
/// </summary>
[Column(Order=0)][Key][DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
public int Id {
	get { return id; }
	set { id = value; }
}
	
[ZENVIRIX.PacketSerializeField][UnityEngine.SerializeField] private int raidId;
public int RaidId {
	get { return raidId; }
	set { raidId = value; }
}
	
[ZENVIRIX.PacketSerializeField][UnityEngine.SerializeField] private int openTime;
public int OpenTime {
	get { return openTime; }
	set { openTime = value; }
}
	
[ZENVIRIX.PacketSerializeField][UnityEngine.SerializeField] private int elapsedTime;
public int ElapsedTime {
	get { return elapsedTime; }
	set { elapsedTime = value; }
}
	
[ZENVIRIX.PacketSerializeField][UnityEngine.SerializeField] private int playCount;
public int PlayCount {
	get { return playCount; }
	set { playCount = value; }
}
	
//------------------------------------






//--------------------------------------------------
//
//  EXTENSION
//
//--------------------------------------------------


public static bool verifySecure()
{
	uint _h = (uint)(-306674912 ^ typeof(l_RaidSchedule).Name.GetHashCode());
	// Compares the value built up while loading and editing against a fresh pass over List; List
	// must be set.
	return secureHashedValue == calcSecureHashed(_h);
}



public static void AddToForSecure(l_RaidSchedule a_item)
{
	// XOR order does not matter, so folding before the append gives the same value as
	// verifySecure's pass.
	secureHashedValue = l_RaidSchedule.calcSecureHashedRow(a_item, secureHashedValue);
	l_RaidSchedule.List.Add(a_item);
}

public static void RemoveAt(int idx)
{
	if(l_RaidSchedule.List.Count <= idx) {
		return;
	}

	l_RaidSchedule.List.RemoveAt(idx);

	// Recomputing over the remaining rows drops the removed row's contribution.
	secureHashedValue = (uint)(-306674912 ^ typeof(l_RaidSchedule).Name.GetHashCode());
	secureHashedValue = l_RaidSchedule.calcSecureHashed(secureHashedValue);
}


private static uint secureHashedValue = 0;
public static System.Collections.Generic.List<l_RaidSchedule> List { get; set; }


//--------------------------------------------------
//
//	LOAD
//
//--------------------------------------------------
public static void LoadFromCSV(string csv)
{
	var list = new List<l_RaidSchedule>();
	using (var reader = new StringReader(csv))
	{
		string headLine = reader.ReadLine();

		var headers = headLine.Split(',').ToList();
		var posDic = new Dictionary<string, int>();
		int pos = 0;
		headers.ForEach(s => posDic[s] = pos++);

		// Has to run before the loop, because SetFieldValues XORs every row straight into this
		// field.
		secureHashedValue = (uint)(-306674912 ^ typeof(l_RaidSchedule).Name.GetHashCode());

		while (true){
			string line = reader.ReadLine();
			if (string.IsNullOrEmpty(line)){ break; }

			var item = new l_RaidSchedule();

			SetFieldValues(item, posDic, line.Split(','));

			list.Add(item);
		} // while
	} // using

	// If a row fails to parse, List keeps the old rows while secureHashedValue has already been
	// reset and partly folded from the new text.
	List = list;
}


private static uint calcSecureHashed(uint a_hashValue)
{
	List.ForEach(row => {
		a_hashValue = l_RaidSchedule.calcSecureHashedRow(row, a_hashValue);
	});
	
	return a_hashValue;
}



private static void SetFieldValues(l_RaidSchedule row, Dictionary<string, int> posDic, string[] values)
{
	row.Id = System.Convert.ToInt32(values[posDic["Id"]]);
	// Example: RaidId 3, OpenTime 5, ElapsedTime 6 and PlayCount 1 give 3^5=6, 6^6=0 and 0^1=1, so
	// this row turns seed S into S^1.
	row.RaidId = System.Convert.ToInt32(values[posDic["RaidId"]]); secureHashedValue ^= (uint)row.RaidId;
	row.OpenTime = System.Convert.ToInt32(values[posDic["OpenTime"]]); secureHashedValue ^= (uint)row.OpenTime;
	row.ElapsedTime = System.Convert.ToInt32(values[posDic["ElapsedTime"]]); secureHashedValue ^= (uint)row.ElapsedTime;
	row.PlayCount = System.Convert.ToInt32(values[posDic["PlayCount"]]); secureHashedValue ^= (uint)row.PlayCount;
}


//--------------------------------------------------
//
//  FOR ENCRYPT
//
//--------------------------------------------------
private static uint calcSecureHashedRow(l_RaidSchedule row, uint a_hashValue)
{
		// Must XOR the same four fields as SetFieldValues, leaving out Id; two identical rows
		// cancel each other and leave the value unchanged.
		a_hashValue ^= (uint)row.RaidId;
		a_hashValue ^= (uint)row.OpenTime;
		a_hashValue ^= (uint)row.ElapsedTime;
		a_hashValue ^= (uint)row.PlayCount;
return a_hashValue;
}

}
