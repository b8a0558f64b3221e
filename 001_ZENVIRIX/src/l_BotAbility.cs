/*
 * Holds one row type of a bot table loaded from CSV text, plus a static List of all rows and an
 * XOR checksum over that list. LoadFromCSV reads the header line to map column names to positions
 * and resets the static checksum to a seed built from the class name. It then builds one object
 * per line through SetFieldValues, which fills the properties and folds each integer field into
 * the checksum. verifySecure later recomputes the same XOR from the rows now in List through
 * calcSecureHashed and compares the two, so it returns true only while the hashed fields still
 * hold their loaded values. LoadFromCSV must run before verifySecure, because calcSecureHashed
 * walks List.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Linq;
using UnityEngine;
using System.IO;

using ZENVIRIX;


/// <summary>
/// Each private field below is wrapped one to one by a public property. The integer fields start at
/// zero through new int().
/// </summary>
[Serializable]
[Table("l_BotAbility")]
public class l_BotAbility
{
    /// <summary>
    /// Every integer field of this class is folded into the checksum; name and bodyTypeName are the
    /// only fields left out.
    /// </summary>
    [PacketSerializeField]
#pragma warning disable 0414
    [SerializeField] private int bid = new int();
#pragma warning restore 0414
    [PacketSerializeField]
#pragma warning disable 0414
    [SerializeField] private string name;
#pragma warning restore 0414
    [PacketSerializeField]
#pragma warning disable 0414
    [SerializeField] private string bodyTypeName;
#pragma warning restore 0414
    [PacketSerializeField]
#pragma warning disable 0414
    [SerializeField] private int head = new int();
#pragma warning restore 0414
    [PacketSerializeField]
#pragma warning disable 0414
    [SerializeField] private int chest = new int();
#pragma warning restore 0414
    [PacketSerializeField]
#pragma warning disable 0414
    [SerializeField] private int arms = new int();
#pragma warning restore 0414
    [PacketSerializeField]
#pragma warning disable 0414
    [SerializeField] private int boots = new int();
#pragma warning restore 0414
    [PacketSerializeField]
#pragma warning disable 0414
    [SerializeField] private int bow = new int();
#pragma warning restore 0414
    [PacketSerializeField]
#pragma warning disable 0414
    [SerializeField] private int vehicle = new int();
#pragma warning restore 0414
    [PacketSerializeField]
#pragma warning disable 0414
    [SerializeField] private int minTime = new int();
#pragma warning restore 0414
    [PacketSerializeField]
#pragma warning disable 0414
    [SerializeField] private int maxTime = new int();
#pragma warning restore 0414
    [PacketSerializeField]
#pragma warning disable 0414
    [SerializeField] private int huHead = new int();
#pragma warning restore 0414
    [PacketSerializeField]
#pragma warning disable 0414
    [SerializeField] private int huBody = new int();
#pragma warning restore 0414
    [PacketSerializeField]
#pragma warning disable 0414
    [SerializeField] private int huHeart = new int();
#pragma warning restore 0414
    [PacketSerializeField]
#pragma warning disable 0414
    [SerializeField] private int hrHead = new int();
#pragma warning restore 0414
    [PacketSerializeField]
#pragma warning disable 0414
    [SerializeField] private int hrBody = new int();
#pragma warning restore 0414
    [PacketSerializeField]
#pragma warning disable 0414
    [SerializeField] private int miss = new int();
#pragma warning restore 0414
    [PacketSerializeField]
#pragma warning disable 0414
    [SerializeField] private int costumeFace = new int();
#pragma warning restore 0414
    [PacketSerializeField]
#pragma warning disable 0414
    [SerializeField] private int costumeHelmet = new int();
#pragma warning restore 0414
    [PacketSerializeField]
#pragma warning disable 0414
    [SerializeField] private int costumeChest = new int();
#pragma warning restore 0414
    [PacketSerializeField]
#pragma warning disable 0414
    [SerializeField] private int costumeArms = new int();
#pragma warning restore 0414
    [PacketSerializeField]
#pragma warning disable 0414
    [SerializeField] private int costumeWeapon = new int();
#pragma warning restore 0414
    [PacketSerializeField]
#pragma warning disable 0414
    [SerializeField] private int costumeVehicle = new int();
#pragma warning restore 0414
    [PacketSerializeField]
#pragma warning disable 0414
    [SerializeField] private int costumeSaddle = new int();
#pragma warning restore 0414
    [PacketSerializeField]
#pragma warning disable 0414
    [SerializeField] private int costumeFlag = new int();
#pragma warning restore 0414
    [PacketSerializeField]
#pragma warning disable 0414
    [SerializeField] private int costumeHat = new int();
#pragma warning restore 0414
    [PacketSerializeField]
#pragma warning disable 0414
    [SerializeField] private int costumeEpaulet = new int();
#pragma warning restore 0414
    [PacketSerializeField]
#pragma warning disable 0414
    [SerializeField] private int costumeBoots = new int();
#pragma warning restore 0414

    /// <summary>
    /// Running XOR checksum shared by all instances. LoadFromCSV sets it to the seed, and each
    /// parsed row then XORs its hashed integers into it. Property setters never touch it, so a
    /// change made after loading shows up only when verifySecure recomputes.
    /// </summary>
    private static uint secureHashedValue;

    /// <summary>
    /// Bid alone carries the key and column-order attributes. LoadFromCSV does not check that Bid
    /// values are unique, so rows with the same Bid are all kept in List.
    /// </summary>
    [Column(Order=0), Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
    public int Bid { get{ return bid; } set{ bid = value; } }
    /// <summary>
    /// Name and BodyTypeName are outside the checksum, so changing them never affects the result of
    /// verifySecure.
    /// </summary>
    public string Name { get{ return name; } set{ name = value; } }
    public string BodyTypeName { get{ return bodyTypeName; } set{ bodyTypeName = value; } }
    public int Head { get{ return head; } set{ head = value; } }
    public int Chest { get{ return chest; } set{ chest = value; } }
    public int Arms { get{ return arms; } set{ arms = value; } }
    public int Boots { get{ return boots; } set{ boots = value; } }
    public int Bow { get{ return bow; } set{ bow = value; } }
    public int Vehicle { get{ return vehicle; } set{ vehicle = value; } }
    public int MinTime { get{ return minTime; } set{ minTime = value; } }
    public int MaxTime { get{ return maxTime; } set{ maxTime = value; } }
    public int HuHead { get{ return huHead; } set{ huHead = value; } }
    public int HuBody { get{ return huBody; } set{ huBody = value; } }
    public int HuHeart { get{ return huHeart; } set{ huHeart = value; } }
    public int HrHead { get{ return hrHead; } set{ hrHead = value; } }
    public int HrBody { get{ return hrBody; } set{ hrBody = value; } }
    public int Miss { get{ return miss; } set{ miss = value; } }
    public int CostumeFace { get{ return costumeFace; } set{ costumeFace = value; } }
    public int CostumeHelmet { get{ return costumeHelmet; } set{ costumeHelmet = value; } }
    public int CostumeChest { get{ return costumeChest; } set{ costumeChest = value; } }
    public int CostumeArms { get{ return costumeArms; } set{ costumeArms = value; } }
    public int CostumeWeapon { get{ return costumeWeapon; } set{ costumeWeapon = value; } }
    public int CostumeVehicle { get{ return costumeVehicle; } set{ costumeVehicle = value; } }
    public int CostumeSaddle { get{ return costumeSaddle; } set{ costumeSaddle = value; } }
    public int CostumeFlag { get{ return costumeFlag; } set{ costumeFlag = value; } }
    public int CostumeHat { get{ return costumeHat; } set{ costumeHat = value; } }
    public int CostumeEpaulet { get{ return costumeEpaulet; } set{ costumeEpaulet = value; } }
    public int CostumeBoots { get{ return costumeBoots; } set{ costumeBoots = value; } }

    /// <summary>
    /// Rebuilds the seed with the same expression LoadFromCSV uses, then XORs in every hashed field
    /// of every row in List. Example: a row whose Head was 3 at load and is later set to 7 makes
    /// the recomputed value differ from the stored one by 3 ^ 7 = 4, so the method returns false.
    /// It throws NullReferenceException if called before any LoadFromCSV, because List is still
    /// null.
    /// </summary>
    public static bool verifySecure()
    {
        // The seed mixes a fixed constant with the hash code of the class name string. Both this
        // method and LoadFromCSV compute it the same way in the same run, so only the row data can
        // make the two values differ.
        uint hashVal = (uint)(-306674912 ^ typeof(l_BotAbility).Name.GetHashCode());
        return secureHashedValue == calcSecureHashed(hashVal);
    }



    // static fields
    public static List<l_BotAbility> List { get; set; }
    /// <summary>
    /// Expects the first line to be a comma-separated header whose names match those looked up in
    /// SetFieldValues. Columns may appear in any order because values are found by name. Parsing
    /// stops at the first empty line or at the end of the text, so a blank line in the middle ends
    /// the table there. List is replaced only after all rows parse, so an exception leaves the
    /// previous List in place.
    /// </summary>
    public static void LoadFromCSV( string csv )
    {
        var list = new List<l_BotAbility>();
        
        using ( StringReader sr = new StringReader( csv ) )
        {
            // With an empty csv string, ReadLine returns null here and the Split call below throws
            // NullReferenceException.
            string lineStr = sr.ReadLine();
            Dictionary<string, int> posDic = new Dictionary<string, int>();
            int i = 0;
            // Maps each header name to its zero-based column index. For example, the header
            // Bid,Name,Head gives Bid=0, Name=1, Head=2. Because this uses indexer assignment, a
            // repeated header name keeps the index of its last occurrence.
            lineStr.Split(',').ToList().ForEach(s => posDic[s] = i++);

            // The checksum is reset to the seed before any row is read, so a second load discards
            // the checksum of the earlier data.
            l_BotAbility.secureHashedValue = (uint)(-306674912 ^ typeof(l_BotAbility).Name.GetHashCode());
            while( true ) {
                string s = sr.ReadLine();
                if ( string.IsNullOrEmpty( s ) )
                    break;

                // Each line gets a fresh object; the only state rows share is the static checksum.
                var row = new l_BotAbility();
                // This is a plain split on commas, so a string value that contains a comma must be
                // written as {comma} in the file. SetFieldValues turns it back into a comma.
                SetFieldValues( row, posDic, s.Split(',') );
                list.Add( row );
            }
        }
        
        l_BotAbility.List = list;
    }

	/// <summary>
	/// Fills one row by header lookup and XORs each integer into secureHashedValue right after
	/// assigning it. A header name missing from posDic throws KeyNotFoundException. A row with too
	/// few values throws IndexOutOfRangeException, and Convert.ToInt32 throws FormatException on
	/// text that is not an integer, including an empty cell. Any field added to the checksum here
	/// must also be added to calcSecureHashed, or verifySecure will return false.
	/// </summary>
	private static void SetFieldValues( l_BotAbility row, Dictionary<string, int> posDic, string[] values )
    {
        row.Bid = Convert.ToInt32(values[posDic["Bid"]]);
        // In the default unchecked context the cast to uint keeps the bit pattern, so a negative
        // value such as -1 contributes 0xFFFFFFFF.
        secureHashedValue ^= (uint)(row.Bid);
        // The literal {comma} placeholder is restored to a real comma; string fields add nothing
        // to the checksum.
        row.Name = values[posDic["Name"]].Replace("{comma}", ",");
        row.BodyTypeName = values[posDic["BodyTypeName"]].Replace("{comma}", ",");
        row.Head = Convert.ToInt32(values[posDic["Head"]]);
        secureHashedValue ^= (uint)(row.Head);
        row.Chest = Convert.ToInt32(values[posDic["Chest"]]);
        secureHashedValue ^= (uint)(row.Chest);
        row.Arms = Convert.ToInt32(values[posDic["Arms"]]);
        secureHashedValue ^= (uint)(row.Arms);
        row.Boots = Convert.ToInt32(values[posDic["Boots"]]);
        secureHashedValue ^= (uint)(row.Boots);
        row.Bow = Convert.ToInt32(values[posDic["Bow"]]);
        secureHashedValue ^= (uint)(row.Bow);
        row.Vehicle = Convert.ToInt32(values[posDic["Vehicle"]]);
        secureHashedValue ^= (uint)(row.Vehicle);
        row.MinTime = Convert.ToInt32(values[posDic["MinTime"]]);
        secureHashedValue ^= (uint)(row.MinTime);
        row.MaxTime = Convert.ToInt32(values[posDic["MaxTime"]]);
        secureHashedValue ^= (uint)(row.MaxTime);
        row.HuHead = Convert.ToInt32(values[posDic["HuHead"]]);
        secureHashedValue ^= (uint)(row.HuHead);
        row.HuBody = Convert.ToInt32(values[posDic["HuBody"]]);
        secureHashedValue ^= (uint)(row.HuBody);
        row.HuHeart = Convert.ToInt32(values[posDic["HuHeart"]]);
        secureHashedValue ^= (uint)(row.HuHeart);
        row.HrHead = Convert.ToInt32(values[posDic["HrHead"]]);
        secureHashedValue ^= (uint)(row.HrHead);
        row.HrBody = Convert.ToInt32(values[posDic["HrBody"]]);
        secureHashedValue ^= (uint)(row.HrBody);
        row.Miss = Convert.ToInt32(values[posDic["Miss"]]);
        secureHashedValue ^= (uint)(row.Miss);
        row.CostumeFace = Convert.ToInt32(values[posDic["CostumeFace"]]);
        secureHashedValue ^= (uint)(row.CostumeFace);
        row.CostumeHelmet = Convert.ToInt32(values[posDic["CostumeHelmet"]]);
        secureHashedValue ^= (uint)(row.CostumeHelmet);
        row.CostumeChest = Convert.ToInt32(values[posDic["CostumeChest"]]);
        secureHashedValue ^= (uint)(row.CostumeChest);
        row.CostumeArms = Convert.ToInt32(values[posDic["CostumeArms"]]);
        secureHashedValue ^= (uint)(row.CostumeArms);
        row.CostumeWeapon = Convert.ToInt32(values[posDic["CostumeWeapon"]]);
        secureHashedValue ^= (uint)(row.CostumeWeapon);
        row.CostumeVehicle = Convert.ToInt32(values[posDic["CostumeVehicle"]]);
        secureHashedValue ^= (uint)(row.CostumeVehicle);
        row.CostumeSaddle = Convert.ToInt32(values[posDic["CostumeSaddle"]]);
        secureHashedValue ^= (uint)(row.CostumeSaddle);
        row.CostumeFlag = Convert.ToInt32(values[posDic["CostumeFlag"]]);
        secureHashedValue ^= (uint)(row.CostumeFlag);
        row.CostumeHat = Convert.ToInt32(values[posDic["CostumeHat"]]);
        secureHashedValue ^= (uint)(row.CostumeHat);
        row.CostumeEpaulet = Convert.ToInt32(values[posDic["CostumeEpaulet"]]);
        secureHashedValue ^= (uint)(row.CostumeEpaulet);
        row.CostumeBoots = Convert.ToInt32(values[posDic["CostumeBoots"]]);
        secureHashedValue ^= (uint)(row.CostumeBoots);
    }



    // hash
    private static uint calcSecureHashed(uint a_hashValue)
    {
        // Folds in the same 26 integer fields that SetFieldValues hashes. XOR is
        // order-independent, so neither the row order in List nor the field order here has to
        // match the load order; only the set of fields must match.
        l_BotAbility.List.ForEach(row =>
        {
            a_hashValue = a_hashValue ^ (uint)(row.Bid);
            a_hashValue = a_hashValue ^ (uint)(row.Head);
            a_hashValue = a_hashValue ^ (uint)(row.Chest);
            a_hashValue = a_hashValue ^ (uint)(row.Arms);
            a_hashValue = a_hashValue ^ (uint)(row.Boots);
            a_hashValue = a_hashValue ^ (uint)(row.Bow);
            a_hashValue = a_hashValue ^ (uint)(row.Vehicle);
            a_hashValue = a_hashValue ^ (uint)(row.MinTime);
            a_hashValue = a_hashValue ^ (uint)(row.MaxTime);
            a_hashValue = a_hashValue ^ (uint)(row.HuHead);
            a_hashValue = a_hashValue ^ (uint)(row.HuBody);
            a_hashValue = a_hashValue ^ (uint)(row.HuHeart);
            a_hashValue = a_hashValue ^ (uint)(row.HrHead);
            a_hashValue = a_hashValue ^ (uint)(row.HrBody);
            a_hashValue = a_hashValue ^ (uint)(row.Miss);
            a_hashValue = a_hashValue ^ (uint)(row.CostumeFace);
            a_hashValue = a_hashValue ^ (uint)(row.CostumeHelmet);
            a_hashValue = a_hashValue ^ (uint)(row.CostumeChest);
            a_hashValue = a_hashValue ^ (uint)(row.CostumeArms);
            a_hashValue = a_hashValue ^ (uint)(row.CostumeWeapon);
            a_hashValue = a_hashValue ^ (uint)(row.CostumeVehicle);
            a_hashValue = a_hashValue ^ (uint)(row.CostumeSaddle);
            a_hashValue = a_hashValue ^ (uint)(row.CostumeFlag);
            a_hashValue = a_hashValue ^ (uint)(row.CostumeHat);
            a_hashValue = a_hashValue ^ (uint)(row.CostumeEpaulet);
            a_hashValue = a_hashValue ^ (uint)(row.CostumeBoots);
        });
        // With an empty List the seed comes back unchanged, which equals the stored value after
        // loading a header-only file.
        return a_hashValue;
    }
}
