/*
 * Keeps a table of rows, each an Id plus six int fields, in the static List, loaded from CSV text,
 * with a running XOR checksum over those six fields in secureHashedValue. LoadFromCSV seeds the
 * checksum and lets SetFieldValues fold each field in as it parses. verifySecure refolds List
 * through calcSecureHashedRow and compares, and AddToForSecure and RemoveAt keep the checksum in
 * step with edits.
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
[Table("l_ExUiMessage")]
public class l_ExUiMessage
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
    int localExUiMessageId;
    public int LocalExUiMessageId
    {
        get { return this.localExUiMessageId;}
        set { this.localExUiMessageId = value;}
    }

    [UnityEngine.SerializeField]
    [ZENVIRIX.PacketSerializeField]
    int groupId;
    public int GroupId
    {
        get { return this.groupId;}
        set { this.groupId = value;}
    }

    [UnityEngine.SerializeField]
    [ZENVIRIX.PacketSerializeField]
    int rate;
    public int Rate
    {
        get { return this.rate;}
        set { this.rate = value;}
    }

    [UnityEngine.SerializeField]
    [ZENVIRIX.PacketSerializeField]
    int arena;
    public int Arena
    {
        get { return this.arena;}
        set { this.arena = value;}
    }

    [UnityEngine.SerializeField]
    [ZENVIRIX.PacketSerializeField]
    int level;
    public int Level
    {
        get { return this.level;}
        set { this.level = value;}
    }

    [UnityEngine.SerializeField]
    [ZENVIRIX.PacketSerializeField]
    int reAttendanceCountValue;
    public int ReAttendanceCountValue
    {
        get { return this.reAttendanceCountValue;}
        set { this.reAttendanceCountValue = value;}
    }

    private static uint secureHashedValue;

    /// <summary>
    /// Returns false when a hashed field of a listed row changed after loading: Rate changed from
    /// 10 to 12, for example, shifts the refold by 10 ^ 12 = 6. Row order does not matter.
    /// </summary>
    public static bool verifySecure()
    {
        uint hashValue = (uint)(-306674912 ^ typeof(l_ExUiMessage).Name.GetHashCode());
        return secureHashedValue == calcSecureHashed(hashValue);
    }

    public static void AddToForSecure(l_ExUiMessage a_item)
    {
        // Folded in before the add, so the running value already covers the new row; List must be
        // non-null here.
        secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
        List.Add(a_item);
    }

    public static void RemoveAt(int idx)
    {
        // Past-the-end indexes are ignored, while a negative index throws
        // ArgumentOutOfRangeException from List.RemoveAt.
        if(List.Count <= idx) return;

        List.RemoveAt(idx);

        secureHashedValue = (uint)(-306674912 ^ typeof(l_ExUiMessage).Name.GetHashCode());
        secureHashedValue = calcSecureHashed(secureHashedValue);
    }

    public static List<l_ExUiMessage> List { get; set; }

    /// <summary>
    /// The first line must be a header, and data lines follow until the end of the text or the
    /// first empty line. Columns are found by name, in any order, with extra ones ignored, and List
    /// is replaced only once every row parses.
    /// </summary>
    public static void LoadFromCSV(string csv)
    {
        List<l_ExUiMessage> newlist = new List<l_ExUiMessage>();
        using (var sr = new StringReader(csv))
        {
            var line = sr.ReadLine();
			var columns = line.Split(',');
            var posDic = new Dictionary<string, int>();
            int i = 0;
            columns.ToList().ForEach(s => posDic[s] = i++);
            secureHashedValue = (uint)(-306674912 ^ typeof(l_ExUiMessage).Name.GetHashCode());

            while (!string.IsNullOrEmpty(line = sr.ReadLine()))
            {
                var row = new l_ExUiMessage();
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

    /// <summary>
    /// Missing columns throw KeyNotFoundException, short rows throw IndexOutOfRangeException, and
    /// empty or non-numeric values throw FormatException. Negative numbers fold in by bit pattern,
    /// so -1 becomes 0xFFFFFFFF.
    /// </summary>
    private static void SetFieldValues(l_ExUiMessage row, Dictionary<string, int> posDic, string[] values)
    {
        row.Id = Convert.ToInt32(values[posDic["Id"]]);

        row.LocalExUiMessageId = Convert.ToInt32(values[posDic["LocalExUiMessageId"]]);
        secureHashedValue ^= (uint)row.LocalExUiMessageId;

        row.GroupId = Convert.ToInt32(values[posDic["GroupId"]]);
        secureHashedValue ^= (uint)row.GroupId;

        row.Rate = Convert.ToInt32(values[posDic["Rate"]]);
        secureHashedValue ^= (uint)row.Rate;

        row.Arena = Convert.ToInt32(values[posDic["Arena"]]);
        secureHashedValue ^= (uint)row.Arena;

        row.Level = Convert.ToInt32(values[posDic["Level"]]);
        secureHashedValue ^= (uint)row.Level;

        row.ReAttendanceCountValue = Convert.ToInt32(values[posDic["ReAttendanceCountValue"]]);
        secureHashedValue ^= (uint)row.ReAttendanceCountValue;
    }

    /// <summary>
    /// Must XOR the same fields as SetFieldValues, with Id excluded, or a freshly loaded table
    /// fails verifySecure.
    /// </summary>
    private static uint calcSecureHashedRow(l_ExUiMessage row, uint a_hashValue)
    {
        a_hashValue ^= (uint)row.LocalExUiMessageId;
        a_hashValue ^= (uint)row.GroupId;
        a_hashValue ^= (uint)row.Rate;
        a_hashValue ^= (uint)row.Arena;
        a_hashValue ^= (uint)row.Level;
        a_hashValue ^= (uint)row.ReAttendanceCountValue;

        return a_hashValue;
    }
}
