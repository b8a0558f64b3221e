/*
 * Loads re-attendance rows from CSV text into a static List; each row holds an Id, three integer
 * fields and an AssetName string. secureHashedValue starts from a seed derived from the type
 * name's hash, and each row's AttendanceMasterId, CountValue and RewardGroup are XORed into it.
 * This happens during LoadFromCSV through SetFieldValues, and afterwards through AddToForSecure or
 * a full rebuild in RemoveAt. verifySecure repeats that XOR over List and compares, so Id and
 * AssetName never affect the result, while changing one counted field through its setter makes it
 * false.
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
[Table("l_ReAttendance")]
public class l_ReAttendance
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
[Column(Order=0)][Key]
public int Id {
	get { return id; }
	set { id = value; }
}
	
[ZENVIRIX.PacketSerializeField][UnityEngine.SerializeField] private int attendanceMasterId;
public int AttendanceMasterId {
	get { return attendanceMasterId; }
	set { attendanceMasterId = value; }
}
	
[ZENVIRIX.PacketSerializeField][UnityEngine.SerializeField] private int countValue;
public int CountValue {
	get { return countValue; }
	set { countValue = value; }
}
	
[ZENVIRIX.PacketSerializeField][UnityEngine.SerializeField] private int rewardGroup;
public int RewardGroup {
	get { return rewardGroup; }
	set { rewardGroup = value; }
}
	
[ZENVIRIX.PacketSerializeField][UnityEngine.SerializeField] private string  assetName;
public string AssetName {
	get { return assetName; }
	set { assetName = value; }
}
	

//------------------------------------






//--------------------------------------------------
//
//  EXTENSION
//
//--------------------------------------------------


public static bool verifySecure()
{
	uint _h = (uint)(-306674912 ^ typeof(l_ReAttendance).Name.GetHashCode());
	// Throws if List is still null, since calcSecureHashed iterates it.
	return secureHashedValue == calcSecureHashed(_h);
}



public static void AddToForSecure(l_ReAttendance a_item)
{
	secureHashedValue = l_ReAttendance.calcSecureHashedRow(a_item, secureHashedValue);
	l_ReAttendance.List.Add(a_item);
}

public static void RemoveAt(int idx)
{
	// Indexes at or above Count return quietly; a negative index throws
	// ArgumentOutOfRangeException from List.RemoveAt.
	if(l_ReAttendance.List.Count <= idx) {
		return;
	}

	l_ReAttendance.List.RemoveAt(idx);

	secureHashedValue = (uint)(-306674912 ^ typeof(l_ReAttendance).Name.GetHashCode());
	secureHashedValue = l_ReAttendance.calcSecureHashed(secureHashedValue);
}


private static uint secureHashedValue = 0;
public static System.Collections.Generic.List<l_ReAttendance> List { get; set; }


//--------------------------------------------------
//
//	LOAD
//
//--------------------------------------------------
public static void LoadFromCSV(string csv)
{
	var list = new List<l_ReAttendance>();
	using (var reader = new StringReader(csv))
	{
		string headLine = reader.ReadLine();

		var headers = headLine.Split(',').ToList();
		var posDic = new Dictionary<string, int>();
		int pos = 0;
		headers.ForEach(s => posDic[s] = pos++);

		// Reset before rows are read, as SetFieldValues XORs each row's counted fields directly
		// into it.
		secureHashedValue = (uint)(-306674912 ^ typeof(l_ReAttendance).Name.GetHashCode());

		while (true){
			string line = reader.ReadLine();
			if (string.IsNullOrEmpty(line)){ break; }

			var item = new l_ReAttendance();

			SetFieldValues(item, posDic, line.Split(','));

			list.Add(item);
		} // while
	} // using

	// Swapped in only after every row parsed; rows added before with AddToForSecure are discarded.
	List = list;
}


private static uint calcSecureHashed(uint a_hashValue)
{
	List.ForEach(row => {
		a_hashValue = l_ReAttendance.calcSecureHashedRow(row, a_hashValue);
	});
	
	return a_hashValue;
}



private static void SetFieldValues(l_ReAttendance row, Dictionary<string, int> posDic, string[] values)
{
	row.Id = System.Convert.ToInt32(values[posDic["Id"]]);
	// Example: AttendanceMasterId 2, CountValue 7 and RewardGroup 4 give 2^7=5 and 5^4=1, so the
	// row turns seed S into S^1.
	row.AttendanceMasterId = System.Convert.ToInt32(values[posDic["AttendanceMasterId"]]); secureHashedValue ^= (uint)row.AttendanceMasterId;
	row.CountValue = System.Convert.ToInt32(values[posDic["CountValue"]]); secureHashedValue ^= (uint)row.CountValue;
	row.RewardGroup = System.Convert.ToInt32(values[posDic["RewardGroup"]]); secureHashedValue ^= (uint)row.RewardGroup;
	// AssetName is read with {comma} turned back into ",", but it is not folded into the value.
	row.AssetName = values[posDic["AssetName"]].Replace("{comma}", ",");
}


//--------------------------------------------------
//
//  FOR ENCRYPT
//
//--------------------------------------------------
private static uint calcSecureHashedRow(l_ReAttendance row, uint a_hashValue)
{
		// Uses the same three fields as SetFieldValues, in any order since XOR is commutative; a
		// field of 0 leaves the value unchanged.
		a_hashValue ^= (uint)row.AttendanceMasterId;
		a_hashValue ^= (uint)row.CountValue;
		a_hashValue ^= (uint)row.RewardGroup;
return a_hashValue;
}

}
