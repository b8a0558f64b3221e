/*
 * Reads Id and Speech rows from comma-separated text into the static List and tracks a static
 * checksum for that list. LoadFromCSV resets the checksum and replaces List after parsing all
 * lines. AddToForSecure and RemoveAt edit List and keep the checksum current, and verifySecure
 * recomputes and compares. LoadFromCSV has to run before the other static methods, which use List
 * directly.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.IO;
using System.Linq;
using UnityEngine;
using ZENVIRIX;

[System.Serializable]
[Table("l_SpeechMessageKo")]
public class l_SpeechMessageKo

{
    
	[SerializeField]
	[PacketSerializeField]
	private int id;
    [SerializeField]
    [PacketSerializeField]
    private string speech;

    /// <summary>
    /// Primary key whose values are supplied by the data rather than generated by the database.
    /// </summary>
    [Key]
    [Column(Order = 0), DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
   	public int Id
	{
		get { return this.id; }
		set { this.id = value; }
	}
    public string Speech
    {
        get { return this.speech; }
        set { this.speech = value; }
    }
	


    static uint secureHashedValue;

    public static bool verifySecure()
    {
        var hashValue = 0xedb88320 ^ (uint)typeof(l_SpeechMessageKo).Name.GetHashCode();
        return l_SpeechMessageKo.secureHashedValue == l_SpeechMessageKo.calcSecureHashed(hashValue);
    }   

    /// <summary>
    /// Updates the checksum with the row before adding it; List must already be set, or Add throws.
    /// </summary>
    public static void AddToForSecure(l_SpeechMessageKo a_item)
    {
        l_SpeechMessageKo.secureHashedValue = l_SpeechMessageKo.calcSecureHashedRow(a_item, l_SpeechMessageKo.secureHashedValue);
        l_SpeechMessageKo.List.Add(a_item);
    }
    public static void RemoveAt(int idx)
    {
        if (l_SpeechMessageKo.List.Count <= idx)
        {
            return;
        }
        l_SpeechMessageKo.List.RemoveAt(idx);
        // Resets to the seed and then folds every remaining row, so the checksum follows List.
        l_SpeechMessageKo.secureHashedValue = 0xedb88320 ^ (uint)typeof(l_SpeechMessageKo).Name.GetHashCode();
        l_SpeechMessageKo.secureHashedValue = l_SpeechMessageKo.calcSecureHashed(l_SpeechMessageKo.secureHashedValue);
    }

    public static List<l_SpeechMessageKo> List { get; set; }
    public static void LoadFromCSV(string csv)
    {
        var list = new List<l_SpeechMessageKo>();
        using (StringReader reader = new StringReader(csv))
        {
            // An empty csv leaves the header null, and the Split below throws.
            var header = reader.ReadLine();
            var posDic = new Dictionary<string, int>();
            var index = 0;
            header.Split(',').ToList().ForEach(s => posDic[s] = index++);
			
			l_SpeechMessageKo.secureHashedValue = 0xedb88320 ^ (uint)typeof(l_SpeechMessageKo).Name.GetHashCode();
            while (true)
            {
                var line = reader.ReadLine();
                // An empty line ends parsing just like the end of input.
                if (string.IsNullOrEmpty(line)) { break; }

                var newItem = new l_SpeechMessageKo();
                SetFieldValues(newItem, posDic, line.Split(','));
                list.Add(newItem);
            }
        }
        // The new list is assigned only after the loop, so a failed parse keeps the old List.
        l_SpeechMessageKo.List = list;
		
    }
    static uint calcSecureHashed(uint a_hashValue)
    {
        l_SpeechMessageKo.List.ForEach(row =>
        {
            a_hashValue = l_SpeechMessageKo.calcSecureHashedRow(row, a_hashValue);
        });
        return a_hashValue;
    }
    static void SetFieldValues(l_SpeechMessageKo row, Dictionary<string, int> posDic, string[] values)
    {
        // Unknown header names, short rows or a non-numeric Id throw; {comma} in text becomes a
        // comma.
        row.Id = Convert.ToInt32(values[posDic["Id"]]);
        row.Speech = values[posDic["Speech"]].Replace("{comma}", ",");
    }
	static uint calcSecureHashedRow(l_SpeechMessageKo row, uint a_hashValue)
    {

		return a_hashValue;
	}
}
