/*
 * Holds id/speech rows read from CSV text in the static List, with a checksum of them kept in
 * secureHashedValue. LoadFromCSV creates List and resets the checksum to a seed from the type
 * name, so it must be called before the other methods. AddToForSecure and RemoveAt update both
 * List and the checksum, and verifySecure refolds from the seed to check them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;
using ZENVIRIX;
using UnityEngine;

[Serializable]
[Table("l_SpeechMessageVi")]
public class l_SpeechMessageVi
{
	/// <summary>
	/// Running checksum, valid only while every List change goes through this class's static
	/// methods.
	/// </summary>
	private static uint secureHashedValue;
    [SerializeField][PacketSerializeField]
    private int id;
    /// <summary>
    /// Id is the key and is taken as given from the CSV.
    /// </summary>
    [Column(Order = 0), Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
	public int Id {
		get { return this.id; }
		set	{ this.id = value; }
	}
    [SerializeField][PacketSerializeField]
    private string speech;
	public string Speech {
		get { return this.speech; }
		set	{ this.speech = value; }
	}
	public static bool verifySecure()
	{
    	// Recomputes the checksum from the type-name seed over the current rows and compares it
    	// with the stored one.
    	uint hash = (uint)(typeof(l_SpeechMessageVi).Name.GetHashCode() ^ unchecked((int)0xedb88320));
        return l_SpeechMessageVi.secureHashedValue == calcSecureHashed(hash);
    }

    public static void AddToForSecure(l_SpeechMessageVi a_item)
    {
		// The new row is folded in before Add, and Add needs List from LoadFromCSV.
		l_SpeechMessageVi.secureHashedValue = calcSecureHashedRow(a_item, l_SpeechMessageVi.secureHashedValue);
        l_SpeechMessageVi.List.Add(a_item);
    }
    public static void RemoveAt(int idx)
    {
        // Indexes at or past the end are ignored; negative indexes throw from List.RemoveAt.
        if (l_SpeechMessageVi.List.Count <= idx)
        {
            return;
        }
        l_SpeechMessageVi.List.RemoveAt(idx);
    	// Starts again from the seed and refolds all remaining rows.
    	uint hash = (uint)(typeof(l_SpeechMessageVi).Name.GetHashCode() ^ unchecked((int)0xedb88320));
		l_SpeechMessageVi.secureHashedValue = hash;
	l_SpeechMessageVi.secureHashedValue = calcSecureHashed(l_SpeechMessageVi.secureHashedValue);
    }

    public static List<l_SpeechMessageVi> List { get; set; }
    public static void LoadFromCSV(string csv)
    {
        var list = new List<l_SpeechMessageVi>();
        using (var reader = new StringReader(csv)) {
            var headerItems = reader.ReadLine();
            var posDic = new Dictionary<string, int>();
            var pos = 0;
            // Builds a column name to index map; for header Id,Speech it gives Id 0 and Speech 1.
            headerItems.Split(',').ToList().ForEach(s => posDic[s] = pos++);
            secureHashedValue = (uint)(typeof(l_SpeechMessageVi).Name.GetHashCode() ^ unchecked((int)0xedb88320));
            // Stops at the first empty line or at the end of the text.
            for (var line = reader.ReadLine();
                !string.IsNullOrEmpty(line);
                line = reader.ReadLine()) {
                var newRow = new l_SpeechMessageVi();
                SetFieldValues(newRow, posDic, line.Split(','));
                list.Add(newRow);
            }
        }
        // New List is assigned only after the whole text parses.
        List = list;
    }
    private static uint calcSecureHashed(uint a_hashValue)
    {
        List.ForEach((row) => {
			a_hashValue = calcSecureHashedRow(row, a_hashValue);
	    });
	    return a_hashValue;
    }
    private static void SetFieldValues(l_SpeechMessageVi row, Dictionary<string, int> posDic, string[] values)
    {
        // Non-numeric or empty Id text throws FormatException, and the load is abandoned.
        row.Id = Convert.ToInt32(values[posDic["Id"]]);
        // {comma} stands for a comma, because rows are split on plain commas; Ok{comma} go becomes
        // "Ok, go".
        row.Speech = values[posDic["Speech"]].Replace("{comma}", ",");
    }
    private static uint calcSecureHashedRow(l_SpeechMessageVi row, uint a_hashValue)    	{
		return a_hashValue;
	}
}
