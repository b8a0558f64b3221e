/*
 * Keeps id and text rows in the static List, read from CSV text by LoadFromCSV, with the checksum
 * methods the other tables also carry. No field of a row is folded into the checksum, so
 * secureHashedValue stays at the seed from LoadFromCSV and verifySecure returns true after a load
 * for any contents of List.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using UnityEngine;

[Serializable]
[Table("l_ExUiMessageKo")]
public class l_ExUiMessageKo
{
    [UnityEngine.SerializeField]
    [ZENVIRIX.PacketSerializeField]
    int id;
    [Key]
    [Column(Order = 0), DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
    public int Id
    {
        get { return this.id;}
        set { this.id = value;}
    }

    [UnityEngine.SerializeField]
    [ZENVIRIX.PacketSerializeField]
    string text;
    public string Text
    {
        get { return this.text;}
        set { this.text = value;}
    }

    private static uint secureHashedValue;

    public static bool verifySecure()
    {
        uint hashValue = (uint)(-306674912 ^ typeof(l_ExUiMessageKo).Name.GetHashCode());
        return secureHashedValue == calcSecureHashed(hashValue);
    }

    public static void AddToForSecure(l_ExUiMessageKo a_item)
    {
        secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
        List.Add(a_item);
    }

    public static void RemoveAt(int idx)
    {
        // Out-of-range indexes past the end return quietly, but a negative index makes
        // List.RemoveAt throw ArgumentOutOfRangeException.
        if(List.Count <= idx) return;

        List.RemoveAt(idx);

        secureHashedValue = (uint)(-306674912 ^ typeof(l_ExUiMessageKo).Name.GetHashCode());
        secureHashedValue = calcSecureHashed(secureHashedValue);
    }

    public static List<l_ExUiMessageKo> List { get; set; }

    public static void LoadFromCSV(string csv)
    {
        List<l_ExUiMessageKo> newlist = new List<l_ExUiMessageKo>();
        using (var sr = new StringReader(csv))
        {
            var line = sr.ReadLine();
			var columns = line.Split(',');
            var posDic = new Dictionary<string, int>();
            int i = 0;
            // Maps header names to positions, so Id and Text are found by name wherever they sit
            // and extra columns do no harm.
            columns.ToList().ForEach(s => posDic[s] = i++);
            secureHashedValue = (uint)(-306674912 ^ typeof(l_ExUiMessageKo).Name.GetHashCode());

            // The first empty line ends the table; rows below it are not read.
            while (!string.IsNullOrEmpty(line = sr.ReadLine()))
            {
                var row = new l_ExUiMessageKo();
                var values = line.Split(',');
                SetFieldValues(row, posDic, values);
                newlist.Add(row);
            }
        }
        List = newlist;
    }

    private static uint calcSecureHashed(uint a_hashValue)
    {
        List.ForEach(row => {
            a_hashValue = calcSecureHashedRow(row, a_hashValue);
        });

        return a_hashValue;
    }

    private static void SetFieldValues(l_ExUiMessageKo row, Dictionary<string, int> posDic, string[] values)
    {
        // Id must parse as an integer; an empty or non-numeric value throws FormatException.
        row.Id = Convert.ToInt32(values[posDic["Id"]]);

        // Fields are split on raw commas, so a comma within the text travels as {comma} and is
        // turned back into a comma here.
        row.Text = values[posDic["Text"]].Replace("{comma}", ",");
    }

    /// <summary>
    /// Gives back the incoming value unchanged, since this row type hashes no field, and the
    /// checksum therefore stays at its seed.
    /// </summary>
    private static uint calcSecureHashedRow(l_ExUiMessageKo row, uint a_hashValue)
    {

        return a_hashValue;
    }
}
