/*
 * Loads a static table from CSV text, where each row carries an integer Id and two text fields,
 * and keeps it in List with a check value beside it. The header line fixes which column feeds each
 * field. LoadFromCSV seeds secureHashedValue from the type name's hash before any row is read, and
 * the parsed list replaces List only at the end. verifySecure and RemoveAt rebuild from that seed
 * and AddToForSecure folds into the stored value, each through calcSecureHashedRow, which adds
 * nothing for these rows.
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
[Table("l_RaidMessageTW")]
public class l_RaidMessageTW
{

	
//--------------------------------------------------
//
//  READONLY DATA FIELDS
//
//--------------------------------------------------

[UnityEngine.SerializeField][PacketSerializeField] private int id;
/// <summary>
///  INT   NN
/// </summary>
[Column(Order=0)][Key][DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
public int Id {
	get { return id; }
	set { id = value; }
}
	
[UnityEngine.SerializeField][PacketSerializeField] private string  name;
public string Name {
	get { return name; }
	set { name = value; }
}
	
[UnityEngine.SerializeField][PacketSerializeField] private string  scenario;
public string Scenario {
	get { return scenario; }
	set { scenario = value; }
}
	
//------------------------------------






//--------------------------------------------------
//
//  EXTENSION
//
//--------------------------------------------------


public static bool verifySecure()
{
	uint _h = (uint)(-306674912 ^ typeof(l_RaidMessageTW).Name.GetHashCode());
	return secureHashedValue == calcSecureHashed(_h);
}



public static void AddToForSecure(l_RaidMessageTW a_item)
{
	secureHashedValue = l_RaidMessageTW.calcSecureHashedRow(a_item, secureHashedValue);
	l_RaidMessageTW.List.Add(a_item);
}

public static void RemoveAt(int idx)
{
	if(l_RaidMessageTW.List.Count <= idx) {
		return;
	}

	l_RaidMessageTW.List.RemoveAt(idx);

	secureHashedValue = (uint)(-306674912 ^ typeof(l_RaidMessageTW).Name.GetHashCode());
	secureHashedValue = l_RaidMessageTW.calcSecureHashed(secureHashedValue);
}


private static uint secureHashedValue = 0;
public static System.Collections.Generic.List<l_RaidMessageTW> List { get; set; }


//--------------------------------------------------
//
//	LOAD
//
//--------------------------------------------------
public static void LoadFromCSV(string csv)
{
	var list = new List<l_RaidMessageTW>();
	using (var reader = new StringReader(csv))
	{
		// The text must start with a header line; for empty input ReadLine returns null and the
		// Split below throws.
		string headLine = reader.ReadLine();

		var headers = headLine.Split(',').ToList();
		var posDic = new Dictionary<string, int>();
		int pos = 0;
		headers.ForEach(s => posDic[s] = pos++);

		secureHashedValue = (uint)(-306674912 ^ typeof(l_RaidMessageTW).Name.GetHashCode());

		while (true){
			string line = reader.ReadLine();
			if (string.IsNullOrEmpty(line)){ break; }

			var item = new l_RaidMessageTW();

			// A header without Id, Name or Scenario makes SetFieldValues throw
			// KeyNotFoundException, and a row too short to reach a needed column throws
			// IndexOutOfRangeException.
			SetFieldValues(item, posDic, line.Split(','));

			list.Add(item);
		} // while
	} // using

	// Assigned only after every row parsed, so an exception above leaves the previous List in
	// place.
	List = list;
}


private static uint calcSecureHashed(uint a_hashValue)
{
	List.ForEach(row => {
		a_hashValue = l_RaidMessageTW.calcSecureHashedRow(row, a_hashValue);
	});
	
	return a_hashValue;
}



private static void SetFieldValues(l_RaidMessageTW row, Dictionary<string, int> posDic, string[] values)
{
	// Convert.ToInt32 throws FormatException for non-numeric text and OverflowException beyond the
	// int range.
	row.Id = System.Convert.ToInt32(values[posDic["Id"]]);
	row.Name = values[posDic["Name"]].Replace("{comma}", ",");
	row.Scenario = values[posDic["Scenario"]].Replace("{comma}", ",");
}


//--------------------------------------------------
//
//  FOR ENCRYPT
//
//--------------------------------------------------
private static uint calcSecureHashedRow(l_RaidMessageTW row, uint a_hashValue)
{
// Returns the running value as given, so no row field affects the check for this table.
return a_hashValue;
}

}
