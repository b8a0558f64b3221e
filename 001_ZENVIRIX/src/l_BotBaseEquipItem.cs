/*
 * Loads rows of Level, BotWeaponId and BotArmorId keyed by Id from CSV text into the static List,
 * with an XOR checksum over those three integers. LoadFromCSV maps headers to column positions and
 * resets the checksum to a class-name seed before parsing. SetFieldValues folds each row in, and
 * verifySecure compares that stored value with a fresh pass of calcSecureHashed over List.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Linq;
using UnityEngine;
using System.IO;

using ZENVIRIX;


[Serializable]
[Table("l_BotBaseEquipItem")]
public class l_BotBaseEquipItem
{
    [PacketSerializeField]
#pragma warning disable 0414
    [SerializeField] private int id = new int();
#pragma warning restore 0414
    [PacketSerializeField]
#pragma warning disable 0414
    [SerializeField] private int level = new int();
#pragma warning restore 0414
    [PacketSerializeField]
#pragma warning disable 0414
    [SerializeField] private int botWeaponId = new int();
#pragma warning restore 0414
    [PacketSerializeField]
#pragma warning disable 0414
    [SerializeField] private int botArmorId = new int();
#pragma warning restore 0414

    private static uint secureHashedValue;

    /// <summary>
    /// Id is the key and is not hashed; the other three integers are.
    /// </summary>
    [Column(Order=0), Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
    public int Id { get{ return id; } set{ id = value; } }
    public int Level { get{ return level; } set{ level = value; } }
    public int BotWeaponId { get{ return botWeaponId; } set{ botWeaponId = value; } }
    public int BotArmorId { get{ return botArmorId; } set{ botArmorId = value; } }

    public static bool verifySecure()
    {
        uint hashVal = (uint)(-306674912 ^ typeof(l_BotBaseEquipItem).Name.GetHashCode());
        return secureHashedValue == calcSecureHashed(hashVal);
    }



    // static fields
    public static List<l_BotBaseEquipItem> List { get; set; }
    public static void LoadFromCSV( string csv )
    {
        var list = new List<l_BotBaseEquipItem>();
        
        using ( StringReader sr = new StringReader( csv ) )
        {
            string lineStr = sr.ReadLine();
            Dictionary<string, int> posDic = new Dictionary<string, int>();
            int i = 0;
            // Column names map to zero-based positions, so SetFieldValues can read cells by name
            // in any column order.
            lineStr.Split(',').ToList().ForEach(s => posDic[s] = i++);

            l_BotBaseEquipItem.secureHashedValue = (uint)(-306674912 ^ typeof(l_BotBaseEquipItem).Name.GetHashCode());
            while( true ) {
                // A null from ReadLine at the end of the text, or an empty line, ends the loop.
                string s = sr.ReadLine();
                if ( string.IsNullOrEmpty( s ) )
                    break;

                var row = new l_BotBaseEquipItem();
                SetFieldValues( row, posDic, s.Split(',') );
                list.Add( row );
            }
        }
        
        l_BotBaseEquipItem.List = list;
    }

	/// <summary>
	/// Example: a row with Level 1, BotWeaponId 2 and BotArmorId 4 changes the checksum by 1 ^ 2 ^
	/// 4 = 7. A cell that is not an integer throws FormatException before List is replaced.
	/// </summary>
	private static void SetFieldValues( l_BotBaseEquipItem row, Dictionary<string, int> posDic, string[] values )
    {
        row.Id = Convert.ToInt32(values[posDic["Id"]]);
        row.Level = Convert.ToInt32(values[posDic["Level"]]);
        secureHashedValue ^= (uint)(row.Level);
        row.BotWeaponId = Convert.ToInt32(values[posDic["BotWeaponId"]]);
        secureHashedValue ^= (uint)(row.BotWeaponId);
        row.BotArmorId = Convert.ToInt32(values[posDic["BotArmorId"]]);
        secureHashedValue ^= (uint)(row.BotArmorId);
    }



    // hash
    private static uint calcSecureHashed(uint a_hashValue)
    {
        // Throws NullReferenceException if List has never been loaded; with an empty List it
        // returns the seed unchanged.
        l_BotBaseEquipItem.List.ForEach(row =>
        {
            a_hashValue = a_hashValue ^ (uint)(row.Level);
            a_hashValue = a_hashValue ^ (uint)(row.BotWeaponId);
            a_hashValue = a_hashValue ^ (uint)(row.BotArmorId);
        });
        return a_hashValue;
    }
}
