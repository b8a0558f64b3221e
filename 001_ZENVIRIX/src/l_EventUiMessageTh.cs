/*
 * Keeps one localized table of event UI messages, each an integer Id with its Text, in the static
 * List that LoadFromCSV fills from CSV text whose first line names the columns. A static check
 * value starts from a seed made from the class name, advances as AddToForSecure adds rows and is
 * recomputed by RemoveAt. verifySecure compares it with a fresh pass over List, so List must be
 * set before any of these calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using ZENVIRIX;

using System.Security.Cryptography;

[Serializable]
[Table("l_EventUiMessageTh")]
public class l_EventUiMessageTh
{
    [SerializeField]
    [PacketSerializeField]
    private int id;

    [SerializeField]
    [PacketSerializeField]
    private string text;

    public l_EventUiMessageTh()
    {
    }

    #region Pulblic Properties

    [Key]
    [Column(Order = 0)]
    [DatabaseGenerated(DatabaseGeneratedOption.None)]
    public int Id
    {
        get
        {
            return this.id;
        }
        set
        {
            this.id = value;
        }
    }

    public string Text
    {
        get
        {
            return this.text;
        }
        set
        {
            this.text = value;
        }
    }

    #endregion

    private static uint secureHashedValue = 0;

    /// <summary>
    /// True when the stored value equals the seed (the class name's hash code XOR 0xEDB88320)
    /// carried through every List row in order.
    /// </summary>
    public static bool verifySecure()
    {
        uint initVal = (uint)typeof(l_EventUiMessageTh).Name.GetHashCode() ^ 0xEDB88320;
        return secureHashedValue == calcSecureHashed(initVal);
    }
    public static void AddToForSecure(l_EventUiMessageTh a_item)
    {
        secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
        List.Add(a_item);
    }

    /// <summary>
    /// An index at or past Count is ignored; after a removal the check value is recomputed from the
    /// seed over the remaining rows.
    /// </summary>
    public static void RemoveAt(int idx)
    {
        if (List.Count <= idx)
            return;

        List.RemoveAt(idx);
        secureHashedValue = (uint)typeof(l_EventUiMessageTh).Name.GetHashCode() ^ 0xEDB88320;
        secureHashedValue = calcSecureHashed(secureHashedValue);
    }

    public static List<l_EventUiMessageTh> List { get; set; }

    public static void LoadFromCSV(string csv)
    {
        var list = new List<l_EventUiMessageTh>();
        using (var reader = new System.IO.StringReader(csv))
        {
            var header = reader.ReadLine();
            var posDic = new Dictionary<string, int>();
            int column = 0;
            // Maps each header name to its column index, e.g. "Id,Text" gives Id 0 and Text 1.
            header.Split(',').ToList().ForEach(s => posDic[s] = column++);
            secureHashedValue = (uint)typeof(l_EventUiMessageTh).Name.GetHashCode() ^ 0xEDB88320;
            while (true)
            {
                var line = reader.ReadLine();
                // Reading stops at the end or at the first empty line, so rows after a blank line
                // are not loaded.
                if (string.IsNullOrEmpty(line)) break;
                var row = new l_EventUiMessageTh();
                SetFieldValues(row, posDic, line.Split(','));
                list.Add(row);
            }
        }

        // List is replaced only after every line has parsed, so an exception partway keeps the
        // previous List.
        List = list;

    }

    static uint calcSecureHashed(uint a_hashValue)
    {
        List.ForEach(row =>
        {
            a_hashValue = calcSecureHashedRow(row, a_hashValue);
        });

        return a_hashValue;
    }

    /// <summary>
    /// Columns are found by header name, so their order is free; a missing header throws
    /// KeyNotFoundException and a non-numeric Id throws FormatException. {comma} restores commas
    /// that the plain split would have cut.
    /// </summary>
    static void SetFieldValues(l_EventUiMessageTh row, Dictionary<string, int> posDic, string[] values)
    {
        row.Id = Convert.ToInt32(values[posDic["Id"]]);
        row.Text = values[posDic["Text"]].Replace("{comma}", ",");
    }

    static uint calcSecureHashedRow(l_EventUiMessageTh row, uint a_hashValue)
    {

        return a_hashValue;
    }
}
