/*
 * Loads chance rows keyed by ArenaRank from CSV text into the static List and keeps an XOR
 * checksum over every integer, including ArenaRank. Each row holds ten win values in the WinChance
 * list and one lose value. LoadFromCSV maps header names to columns and seeds secureHashedValue
 * from the class name. SetFieldValues writes each value through the WinChance1 to WinChance10
 * properties into list slots 0 to 9 and XORs it in. verifySecure recomputes the XOR over List with
 * calcSecureHashed, so it is true only while those twelve values per row are unchanged since
 * loading.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Linq;
using UnityEngine;
using System.IO;

using ZENVIRIX;


[Serializable]
[Table("l_BotChance")]
public class l_BotChance
{
    [PacketSerializeField]
#pragma warning disable 0414
    [SerializeField] private int arenaRank = new int();
#pragma warning restore 0414
#pragma warning disable 0414
    /// <summary>
    /// Public list of ten zeros, created anew for each instance so rows never share slots. It
    /// carries no PacketSerializeField. The properties below read fixed indexes 0 to 9, so the list
    /// must keep at least ten elements, or they throw ArgumentOutOfRangeException.
    /// </summary>
    [SerializeField] public List<int> WinChance = Enumerable.Range(0,10).Select( _ => 0 ).ToList();
#pragma warning restore 0414
    [PacketSerializeField]
#pragma warning disable 0414
    [SerializeField] private int loseChance = new int();
#pragma warning restore 0414

    private static uint secureHashedValue;

    /// <summary>
    /// ArenaRank is the key and is also part of the checksum, so changing it after load makes
    /// verifySecure return false.
    /// </summary>
    [Column(Order=0), Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
    public int ArenaRank { get{ return arenaRank; } set{ arenaRank = value; } }
    /// <summary>
    /// WinChance1 maps to index 0 and WinChance10 to index 9. For example, setting WinChance3 = 40
    /// sets WinChance[2] to 40.
    /// </summary>
    public int WinChance1 { get{ return WinChance[0]; } set{ WinChance[0] = value; } }
    public int WinChance2 { get{ return WinChance[1]; } set{ WinChance[1] = value; } }
    public int WinChance3 { get{ return WinChance[2]; } set{ WinChance[2] = value; } }
    public int WinChance4 { get{ return WinChance[3]; } set{ WinChance[3] = value; } }
    public int WinChance5 { get{ return WinChance[4]; } set{ WinChance[4] = value; } }
    public int WinChance6 { get{ return WinChance[5]; } set{ WinChance[5] = value; } }
    public int WinChance7 { get{ return WinChance[6]; } set{ WinChance[6] = value; } }
    public int WinChance8 { get{ return WinChance[7]; } set{ WinChance[7] = value; } }
    public int WinChance9 { get{ return WinChance[8]; } set{ WinChance[8] = value; } }
    public int WinChance10 { get{ return WinChance[9]; } set{ WinChance[9] = value; } }
    public int LoseChance { get{ return loseChance; } set{ loseChance = value; } }

    public static bool verifySecure()
    {
        uint hashVal = (uint)(-306674912 ^ typeof(l_BotChance).Name.GetHashCode());
        return secureHashedValue == calcSecureHashed(hashVal);
    }



    // static fields
    public static List<l_BotChance> List { get; set; }
    public static void LoadFromCSV( string csv )
    {
        var list = new List<l_BotChance>();
        
        using ( StringReader sr = new StringReader( csv ) )
        {
            string lineStr = sr.ReadLine();
            Dictionary<string, int> posDic = new Dictionary<string, int>();
            int i = 0;
            // Header names map to zero-based column indexes, so the CSV may list WinChance1 to
            // WinChance10 in any order.
            lineStr.Split(',').ToList().ForEach(s => posDic[s] = i++);

            l_BotChance.secureHashedValue = (uint)(-306674912 ^ typeof(l_BotChance).Name.GetHashCode());
            while( true ) {
                string s = sr.ReadLine();
                if ( string.IsNullOrEmpty( s ) )
                    break;

                var row = new l_BotChance();
                SetFieldValues( row, posDic, s.Split(',') );
                list.Add( row );
            }
        }
        
        l_BotChance.List = list;
    }

	/// <summary>
	/// All twelve values read here are XORed into the checksum as soon as they are set. Missing
	/// headers throw KeyNotFoundException and cells that are not integers throw FormatException;
	/// either one aborts the load before List is replaced.
	/// </summary>
	private static void SetFieldValues( l_BotChance row, Dictionary<string, int> posDic, string[] values )
    {
        row.ArenaRank = Convert.ToInt32(values[posDic["ArenaRank"]]);
        secureHashedValue ^= (uint)(row.ArenaRank);
        row.WinChance1 = Convert.ToInt32(values[posDic["WinChance1"]]);
        secureHashedValue ^= (uint)(row.WinChance1);
        row.WinChance2 = Convert.ToInt32(values[posDic["WinChance2"]]);
        secureHashedValue ^= (uint)(row.WinChance2);
        row.WinChance3 = Convert.ToInt32(values[posDic["WinChance3"]]);
        secureHashedValue ^= (uint)(row.WinChance3);
        row.WinChance4 = Convert.ToInt32(values[posDic["WinChance4"]]);
        secureHashedValue ^= (uint)(row.WinChance4);
        row.WinChance5 = Convert.ToInt32(values[posDic["WinChance5"]]);
        secureHashedValue ^= (uint)(row.WinChance5);
        row.WinChance6 = Convert.ToInt32(values[posDic["WinChance6"]]);
        secureHashedValue ^= (uint)(row.WinChance6);
        row.WinChance7 = Convert.ToInt32(values[posDic["WinChance7"]]);
        secureHashedValue ^= (uint)(row.WinChance7);
        row.WinChance8 = Convert.ToInt32(values[posDic["WinChance8"]]);
        secureHashedValue ^= (uint)(row.WinChance8);
        row.WinChance9 = Convert.ToInt32(values[posDic["WinChance9"]]);
        secureHashedValue ^= (uint)(row.WinChance9);
        row.WinChance10 = Convert.ToInt32(values[posDic["WinChance10"]]);
        secureHashedValue ^= (uint)(row.WinChance10);
        row.LoseChance = Convert.ToInt32(values[posDic["LoseChance"]]);
        secureHashedValue ^= (uint)(row.LoseChance);
    }



    // hash
    private static uint calcSecureHashed(uint a_hashValue)
    {
        // Must cover the same twelve values as SetFieldValues, in any order. While List is
        // unchanged, XORing these per-row values onto the seed reproduces the stored checksum
        // exactly.
        l_BotChance.List.ForEach(row =>
        {
            a_hashValue = a_hashValue ^ (uint)(row.ArenaRank);
            a_hashValue = a_hashValue ^ (uint)(row.WinChance1);
            a_hashValue = a_hashValue ^ (uint)(row.WinChance2);
            a_hashValue = a_hashValue ^ (uint)(row.WinChance3);
            a_hashValue = a_hashValue ^ (uint)(row.WinChance4);
            a_hashValue = a_hashValue ^ (uint)(row.WinChance5);
            a_hashValue = a_hashValue ^ (uint)(row.WinChance6);
            a_hashValue = a_hashValue ^ (uint)(row.WinChance7);
            a_hashValue = a_hashValue ^ (uint)(row.WinChance8);
            a_hashValue = a_hashValue ^ (uint)(row.WinChance9);
            a_hashValue = a_hashValue ^ (uint)(row.WinChance10);
            a_hashValue = a_hashValue ^ (uint)(row.LoseChance);
        });
        return a_hashValue;
    }
}
