/*
 * Loads armor rows from CSV text into the static List and records an XOR checksum of every integer
 * field except Id. LoadFromCSV reads the header to find each column by name and seeds
 * secureHashedValue from the class name. SetFieldValues then assigns each property and XORs it in.
 * verifySecure later rebuilds the same XOR from List with calcSecureHashed and returns whether the
 * two agree, so it needs LoadFromCSV to have run first.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Linq;
using UnityEngine;
using System.IO;

using ZENVIRIX;


[Serializable]
[Table("l_BotArmor")]
public class l_BotArmor
{
    [PacketSerializeField]
#pragma warning disable 0414
    [SerializeField] private int id = new int();
#pragma warning restore 0414
    [PacketSerializeField]
#pragma warning disable 0414
    [SerializeField] private int enchant = new int();
#pragma warning restore 0414
    [PacketSerializeField]
#pragma warning disable 0414
    [SerializeField] private int helmetId = new int();
#pragma warning restore 0414
    [PacketSerializeField]
#pragma warning disable 0414
    [SerializeField] private int chestId = new int();
#pragma warning restore 0414
    [PacketSerializeField]
#pragma warning disable 0414
    [SerializeField] private int vambraceId = new int();
#pragma warning restore 0414
    [PacketSerializeField]
#pragma warning disable 0414
    [SerializeField] private int bootsId = new int();
#pragma warning restore 0414

    private static uint secureHashedValue;

    /// <summary>
    /// Id is the key column and the only integer outside the checksum, so editing it after load
    /// does not make verifySecure fail.
    /// </summary>
    [Column(Order=0), Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
    public int Id { get{ return id; } set{ id = value; } }
    public int Enchant { get{ return enchant; } set{ enchant = value; } }
    public int HelmetId { get{ return helmetId; } set{ helmetId = value; } }
    public int ChestId { get{ return chestId; } set{ chestId = value; } }
    public int VambraceId { get{ return vambraceId; } set{ vambraceId = value; } }
    public int BootsId { get{ return bootsId; } set{ bootsId = value; } }

    public static bool verifySecure()
    {
        uint hashVal = (uint)(-306674912 ^ typeof(l_BotArmor).Name.GetHashCode());
        return secureHashedValue == calcSecureHashed(hashVal);
    }



    // static fields
    public static List<l_BotArmor> List { get; set; }
    /// <summary>
    /// Reading stops at the first empty line. Rows are collected in a local list and published to
    /// List only after every row has parsed without throwing.
    /// </summary>
    public static void LoadFromCSV( string csv )
    {
        var list = new List<l_BotArmor>();
        
        using ( StringReader sr = new StringReader( csv ) )
        {
            string lineStr = sr.ReadLine();
            Dictionary<string, int> posDic = new Dictionary<string, int>();
            int i = 0;
            lineStr.Split(',').ToList().ForEach(s => posDic[s] = i++);

            // Resetting to the seed here means each load starts a fresh checksum rather than
            // adding to the previous one.
            l_BotArmor.secureHashedValue = (uint)(-306674912 ^ typeof(l_BotArmor).Name.GetHashCode());
            while( true ) {
                string s = sr.ReadLine();
                if ( string.IsNullOrEmpty( s ) )
                    break;

                var row = new l_BotArmor();
                // The line is split on every comma, so a cell holding a stray comma shifts every
                // later value by one position.
                SetFieldValues( row, posDic, s.Split(',') );
                list.Add( row );
            }
        }
        
        l_BotArmor.List = list;
    }

	/// <summary>
	/// Each lookup throws KeyNotFoundException if the header lacks that name. Convert.ToInt32
	/// throws FormatException on a cell that is not an integer.
	/// </summary>
	private static void SetFieldValues( l_BotArmor row, Dictionary<string, int> posDic, string[] values )
    {
        row.Id = Convert.ToInt32(values[posDic["Id"]]);
        row.Enchant = Convert.ToInt32(values[posDic["Enchant"]]);
        secureHashedValue ^= (uint)(row.Enchant);
        row.HelmetId = Convert.ToInt32(values[posDic["HelmetId"]]);
        secureHashedValue ^= (uint)(row.HelmetId);
        row.ChestId = Convert.ToInt32(values[posDic["ChestId"]]);
        secureHashedValue ^= (uint)(row.ChestId);
        row.VambraceId = Convert.ToInt32(values[posDic["VambraceId"]]);
        secureHashedValue ^= (uint)(row.VambraceId);
        row.BootsId = Convert.ToInt32(values[posDic["BootsId"]]);
        secureHashedValue ^= (uint)(row.BootsId);
    }



    // hash
    private static uint calcSecureHashed(uint a_hashValue)
    {
        // These five fields must stay the same set as those XORed in SetFieldValues; their order
        // does not matter because XOR is commutative. A single row with Enchant 1 and every other
        // field 0 gives seed ^ 1.
        l_BotArmor.List.ForEach(row =>
        {
            a_hashValue = a_hashValue ^ (uint)(row.Enchant);
            a_hashValue = a_hashValue ^ (uint)(row.HelmetId);
            a_hashValue = a_hashValue ^ (uint)(row.ChestId);
            a_hashValue = a_hashValue ^ (uint)(row.VambraceId);
            a_hashValue = a_hashValue ^ (uint)(row.BootsId);
        });
        return a_hashValue;
    }
}
