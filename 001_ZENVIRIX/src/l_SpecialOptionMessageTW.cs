/*
 * Loads rows of Id, Name and Desc from comma-separated text into the static List and keeps a
 * static checksum, secureHashedValue, in step with that list. LoadFromCSV resets the checksum to
 * its seed and replaces List. AddToForSecure and RemoveAt change List and update the checksum, and
 * verifySecure recomputes it over List and compares the two. LoadFromCSV must run first, because
 * the other static methods use List without a null check.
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
[Table("l_SpecialOptionMessageTW")]
public class l_SpecialOptionMessageTW

{
    
	[SerializeField]
	[PacketSerializeField]
	private int id;
    [SerializeField]
    [PacketSerializeField]
    private string name;
    [SerializeField]
    [PacketSerializeField]
    private string desc;

    [Key]
    [Column(Order = 0), DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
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
    public string Desc
    {
        get { return this.desc; }
        set { this.desc = value; }
    }
	


    static uint secureHashedValue;

    public static bool verifySecure()
    {
        var hashValue = 0xedb88320 ^ (uint)typeof(l_SpecialOptionMessageTW).Name.GetHashCode();
        return l_SpecialOptionMessageTW.secureHashedValue == l_SpecialOptionMessageTW.calcSecureHashed(hashValue);
    }   

    public static void AddToForSecure(l_SpecialOptionMessageTW a_item)
    {
        l_SpecialOptionMessageTW.secureHashedValue = l_SpecialOptionMessageTW.calcSecureHashedRow(a_item, l_SpecialOptionMessageTW.secureHashedValue);
        l_SpecialOptionMessageTW.List.Add(a_item);
    }
    public static void RemoveAt(int idx)
    {
        // Only an idx at or past Count returns quietly; a negative idx reaches List.RemoveAt,
        // which throws.
        if (l_SpecialOptionMessageTW.List.Count <= idx)
        {
            return;
        }
        l_SpecialOptionMessageTW.List.RemoveAt(idx);
        l_SpecialOptionMessageTW.secureHashedValue = 0xedb88320 ^ (uint)typeof(l_SpecialOptionMessageTW).Name.GetHashCode();
        l_SpecialOptionMessageTW.secureHashedValue = l_SpecialOptionMessageTW.calcSecureHashed(l_SpecialOptionMessageTW.secureHashedValue);
    }

    public static List<l_SpecialOptionMessageTW> List { get; set; }
    public static void LoadFromCSV(string csv)
    {
        var list = new List<l_SpecialOptionMessageTW>();
        using (StringReader reader = new StringReader(csv))
        {
            // An empty csv gives a null header and the Split below throws, so at least a header
            // line is required.
            var header = reader.ReadLine();
            var posDic = new Dictionary<string, int>();
            var index = 0;
            // Maps each header name to its column position, e.g. "Id,Name,Desc" gives Id 0, Name
            // 1, Desc 2, so columns may come in any order.
            header.Split(',').ToList().ForEach(s => posDic[s] = index++);
			
			l_SpecialOptionMessageTW.secureHashedValue = 0xedb88320 ^ (uint)typeof(l_SpecialOptionMessageTW).Name.GetHashCode();
            while (true)
            {
                var line = reader.ReadLine();
                // Reading ends at the first empty line as well as at the end of input.
                if (string.IsNullOrEmpty(line)) { break; }

                var newItem = new l_SpecialOptionMessageTW();
                SetFieldValues(newItem, posDic, line.Split(','));
                list.Add(newItem);
            }
        }
        // List is replaced only after every line has parsed, so an exception while parsing leaves
        // the previous List in place.
        l_SpecialOptionMessageTW.List = list;
		
    }
    static uint calcSecureHashed(uint a_hashValue)
    {
        l_SpecialOptionMessageTW.List.ForEach(row =>
        {
            a_hashValue = l_SpecialOptionMessageTW.calcSecureHashedRow(row, a_hashValue);
        });
        return a_hashValue;
    }
    static void SetFieldValues(l_SpecialOptionMessageTW row, Dictionary<string, int> posDic, string[] values)
    {
        // Lines are split on every comma, so commas inside text must arrive as {comma}:
        // "5,A{comma}B,x" gives Id 5, Name "A,B", Desc "x".
        row.Id = Convert.ToInt32(values[posDic["Id"]]);
        row.Name = values[posDic["Name"]].Replace("{comma}", ",");
        row.Desc = values[posDic["Desc"]].Replace("{comma}", ",");
    }
	static uint calcSecureHashedRow(l_SpecialOptionMessageTW row, uint a_hashValue)
    {

		return a_hashValue;
	}
}
