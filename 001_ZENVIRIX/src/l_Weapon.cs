/*
 * Holds one row of a weapon table per instance and keeps all rows in the static List, which
 * LoadFromCSV fills from CSV text. LoadFromCSV maps header names to column positions and builds
 * each row through SetFieldValues. While it does so, every numeric and enum field is folded into
 * the static secureHashedValue by XOR, starting from a salt made from the class name. verifySecure
 * recomputes the same XOR over List through calcSecureHashed and calcSecureHashedRow and compares
 * the two values. AddToForSecure and RemoveAt change List while keeping secureHashedValue in step;
 * rows changed by other means leave the stored value out of step unless their XOR contribution
 * happens to be zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection.Emit;
using System.Xml.Serialization;
using System.IO;
using UnityEngine;
using System.Security.Cryptography;
using Random = System.Random;

/// <summary>
/// Maps to the table l_Weapon through the data-annotation attributes. Each private field carries
/// SerializeField and ZENVIRIX.PacketSerializeField, and the public properties are plain
/// pass-throughs with no checks, so any int or enum value may be stored.
/// </summary>
[Serializable]
[System.ComponentModel.DataAnnotations.Schema.Table("l_Weapon")]
public class l_Weapon
{
    /// <summary>
    /// Id is parsed in SetFieldValues but is never XORed into secureHashedValue, neither there nor
    /// in calcSecureHashedRow, so changing it does not change what verifySecure returns.
    /// </summary>
    [SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private int id;
    /// <summary>
    /// Key with DatabaseGeneratedOption.None marks Id as the primary key whose value comes from the
    /// data itself rather than from the database; Column Order 0 places it first in the key.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.DatabaseGenerated(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
    [System.ComponentModel.DataAnnotations.Schema.Column(Order = 0)]
    [System.ComponentModel.DataAnnotations.Key]
    public int Id
    {
        get { return this.id; }
        set { this.id = value; }
    }

    /// <summary>
    /// Enum fields are cast to uint for the hash, so their underlying numeric value takes part, not
    /// their name. SetFieldValues parses them with Enum.Parse, which accepts either a member name
    /// or a number in the CSV cell.
    /// </summary>
    [SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private ItemMainCategory mainCategory;
    public ItemMainCategory MainCategory
    {
        get { return this.mainCategory; }
        set { this.mainCategory = value; }
    }

    /// <summary>
    /// String fields such as this one take no part in the hash. In the CSV they carry commas as the
    /// token {comma}, which SetFieldValues turns back into ',' after the line has been split on
    /// plain commas.
    /// </summary>
    [SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private string mainCateName;
    public string MainCateName
    {
        get { return this.mainCateName; }
        set { this.mainCateName = value; }
    }

    [SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private ItemSubCategory subCategory;
    public ItemSubCategory SubCategory
    {
        get { return this.subCategory; }
        set { this.subCategory = value; }
    }

    [SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private string subCateName;
    public string SubCateName
    {
        get { return this.subCateName; }
        set { this.subCateName = value; }
    }

    /// <summary>
    /// Like every int field that is hashed, this is XORed in after an unchecked (uint) cast, so a
    /// negative value such as -1 contributes 0xFFFFFFFF.
    /// </summary>
    [SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private int maxMAG;
    public int MaxMAG
    {
        get { return this.maxMAG; }
        set { this.maxMAG = value; }
    }

    [SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private int recoilDirect;
    public int RecoilDirect
    {
        get { return this.recoilDirect; }
        set { this.recoilDirect = value; }
    }

    [SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private int recoilAngle;
    public int RecoilAngle
    {
        get { return this.recoilAngle; }
        set { this.recoilAngle = value; }
    }

    [SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private int recoilMsec;
    public int RecoilMsec
    {
        get { return this.recoilMsec; }
        set { this.recoilMsec = value; }
    }

    [SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private int recoverMsec;
    public int RecoverMsec
    {
        get { return this.recoverMsec; }
        set { this.recoverMsec = value; }
    }

    [SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private int rapidTime;
    public int RapidTime
    {
        get { return this.rapidTime; }
        set { this.rapidTime = value; }
    }

    [SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private int zoomOutSpeed;
    public int ZoomOutSpeed
    {
        get { return this.zoomOutSpeed; }
        set { this.zoomOutSpeed = value; }
    }

    [SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private int headDmgIncPercent;
    public int HeadDmgIncPercent
    {
        get { return this.headDmgIncPercent; }
        set { this.headDmgIncPercent = value; }
    }

    [SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private int aimCancelDefRate;
    public int AimCancelDefRate
    {
        get { return this.aimCancelDefRate; }
        set { this.aimCancelDefRate = value; }
    }

    [SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private int aimCancelRate;
    public int AimCancelRate
    {
        get { return this.aimCancelRate; }
        set { this.aimCancelRate = value; }
    }

    [SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private int aimCancelAngle;
    public int AimCancelAngle
    {
        get { return this.aimCancelAngle; }
        set { this.aimCancelAngle = value; }
    }

    [SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private int aimCancelTime;
    public int AimCancelTime
    {
        get { return this.aimCancelTime; }
        set { this.aimCancelTime = value; }
    }

    /// <summary>
    /// The five numbered fields each need their own CSV column, WeakDmgIncPercent1 through
    /// WeakDmgIncPercent5, and each is hashed separately.
    /// </summary>
    [SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private int weakDmgIncPercent1;
    public int WeakDmgIncPercent1
    {
        get { return this.weakDmgIncPercent1; }
        set { this.weakDmgIncPercent1 = value; }
    }

    [SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private int weakDmgIncPercent2;
    public int WeakDmgIncPercent2
    {
        get { return this.weakDmgIncPercent2; }
        set { this.weakDmgIncPercent2 = value; }
    }

    [SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private int weakDmgIncPercent3;
    public int WeakDmgIncPercent3
    {
        get { return this.weakDmgIncPercent3; }
        set { this.weakDmgIncPercent3 = value; }
    }

    [SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private int weakDmgIncPercent4;
    public int WeakDmgIncPercent4
    {
        get { return this.weakDmgIncPercent4; }
        set { this.weakDmgIncPercent4 = value; }
    }

    [SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private int weakDmgIncPercent5;
    public int WeakDmgIncPercent5
    {
        get { return this.weakDmgIncPercent5; }
        set { this.weakDmgIncPercent5 = value; }
    }

    [SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private int bodyDmgIncPercent;
    public int BodyDmgIncPercent
    {
        get { return this.bodyDmgIncPercent; }
        set { this.bodyDmgIncPercent = value; }
    }

    [SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private int horseHeadDmgIncPercent;
    public int HorseHeadDmgIncPercent
    {
        get { return this.horseHeadDmgIncPercent; }
        set { this.horseHeadDmgIncPercent = value; }
    }

    [SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private int horseHeadStunTime;
    public int HorseHeadStunTime
    {
        get { return this.horseHeadStunTime; }
        set { this.horseHeadStunTime = value; }
    }

    [SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private int horseBodyDmgIncPercent;
    public int HorseBodyDmgIncPercent
    {
        get { return this.horseBodyDmgIncPercent; }
        set { this.horseBodyDmgIncPercent = value; }
    }

    [SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private int maxAimFOV;
    public int MaxAimFOV
    {
        get { return this.maxAimFOV; }
        set { this.maxAimFOV = value; }
    }

    [SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private int reloadTime;
    public int ReloadTime
    {
        get { return this.reloadTime; }
        set { this.reloadTime = value; }
    }

    [SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private int pullingTime;
    public int PullingTime
    {
        get { return this.pullingTime; }
        set { this.pullingTime = value; }
    }

    [SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private int maxAimDuration;
    public int MaxAimDuration
    {
        get { return this.maxAimDuration; }
        set { this.maxAimDuration = value; }
    }

    [SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private int maxUnstableAimDuration;
    public int MaxUnstableAimDuration
    {
        get { return this.maxUnstableAimDuration; }
        set { this.maxUnstableAimDuration = value; }
    }

    [SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private int gyroSensMinzoomX;
    public int GyroSensMinzoomX
    {
        get { return this.gyroSensMinzoomX; }
        set { this.gyroSensMinzoomX = value; }
    }

    [SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private int gyroSensMinzoomY;
    public int GyroSensMinzoomY
    {
        get { return this.gyroSensMinzoomY; }
        set { this.gyroSensMinzoomY = value; }
    }

    [SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private int gyroSensMaxzoomX;
    public int GyroSensMaxzoomX
    {
        get { return this.gyroSensMaxzoomX; }
        set { this.gyroSensMaxzoomX = value; }
    }

    [SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private int gyroSensMaxzoomY;
    public int GyroSensMaxzoomY
    {
        get { return this.gyroSensMaxzoomY; }
        set { this.gyroSensMaxzoomY = value; }
    }

    [SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private int aimAccelerationX;
    public int AimAccelerationX
    {
        get { return this.aimAccelerationX; }
        set { this.aimAccelerationX = value; }
    }

    [SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private int aimAccelerationY;
    public int AimAccelerationY
    {
        get { return this.aimAccelerationY; }
        set { this.aimAccelerationY = value; }
    }

    [SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private BodyType bodyType;
    public BodyType BodyType
    {
        get { return this.bodyType; }
        set { this.bodyType = value; }
    }

    [SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private int plv;
    public int Plv
    {
        get { return this.plv; }
        set { this.plv = value; }
    }

    [SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private int exp;
    public int Exp
    {
        get { return this.exp; }
        set { this.exp = value; }
    }

    [SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private int tier;
    public int Tier
    {
        get { return this.tier; }
        set { this.tier = value; }
    }

    [SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private int rank;
    public int Rank
    {
        get { return this.rank; }
        set { this.rank = value; }
    }

    [SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private int stack;
    public int Stack
    {
        get { return this.stack; }
        set { this.stack = value; }
    }

    /// <summary>
    /// Typed as ItemSubCategory, like randomStatCoinType further down, so its CSV cell must hold an
    /// ItemSubCategory member name or number.
    /// </summary>
    [SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private ItemSubCategory sellCoinType;
    public ItemSubCategory SellCoinType
    {
        get { return this.sellCoinType; }
        set { this.sellCoinType = value; }
    }

    [SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private int sellCoinCount;
    public int SellCoinCount
    {
        get { return this.sellCoinCount; }
        set { this.sellCoinCount = value; }
    }

    [SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private int rewardGroup;
    public int RewardGroup
    {
        get { return this.rewardGroup; }
        set { this.rewardGroup = value; }
    }

    [SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private int coolTime;
    public int CoolTime
    {
        get { return this.coolTime; }
        set { this.coolTime = value; }
    }

    [SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private int skillId1;
    public int SkillId1
    {
        get { return this.skillId1; }
        set { this.skillId1 = value; }
    }

    [SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private int skillId2;
    public int SkillId2
    {
        get { return this.skillId2; }
        set { this.skillId2 = value; }
    }

    [SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private int skillId3;
    public int SkillId3
    {
        get { return this.skillId3; }
        set { this.skillId3 = value; }
    }

    [SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private int socketCount;
    public int SocketCount
    {
        get { return this.socketCount; }
        set { this.socketCount = value; }
    }

    [SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private StatOption baseOptionType;
    public StatOption BaseOptionType
    {
        get { return this.baseOptionType; }
        set { this.baseOptionType = value; }
    }

    [SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private int baseOptionValueMin;
    public int BaseOptionValueMin
    {
        get { return this.baseOptionValueMin; }
        set { this.baseOptionValueMin = value; }
    }

    [SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private int baseOptionValueMax;
    public int BaseOptionValueMax
    {
        get { return this.baseOptionValueMax; }
        set { this.baseOptionValueMax = value; }
    }

    [SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private int radomDmgRate;
    public int RadomDmgRate
    {
        get { return this.radomDmgRate; }
        set { this.radomDmgRate = value; }
    }

    [SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private StatOption normalOptionType;
    public StatOption NormalOptionType
    {
        get { return this.normalOptionType; }
        set { this.normalOptionType = value; }
    }

    [SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private int normalOptionValueMin;
    public int NormalOptionValueMin
    {
        get { return this.normalOptionValueMin; }
        set { this.normalOptionValueMin = value; }
    }

    [SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private int normalOptionValueMax;
    public int NormalOptionValueMax
    {
        get { return this.normalOptionValueMax; }
        set { this.normalOptionValueMax = value; }
    }

    /// <summary>
    /// Unlike the other fields, this is a public list without PacketSerializeField. The initializer
    /// builds a list of two zeros, [0, 0], and SpecialOption1 and SpecialOption2 read and write
    /// indexes 0 and 1. The list must keep at least two entries, or those accessors throw
    /// ArgumentOutOfRangeException.
    /// </summary>
    [SerializeField]
    public List<int> SpecialOption = Enumerable.Range(0, 2).Select(e => 0).ToList();
    public int SpecialOption1
    {
        get { return this.SpecialOption[0]; }
        set { this.SpecialOption[0] = value; }
    }

    public int SpecialOption2
    {
        get { return this.SpecialOption[1]; }
        set { this.SpecialOption[1] = value; }
    }

    [SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private int evolutionItemId;
    public int EvolutionItemId
    {
        get { return this.evolutionItemId; }
        set { this.evolutionItemId = value; }
    }

    [SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private int enchantCategory;
    public int EnchantCategory
    {
        get { return this.enchantCategory; }
        set { this.enchantCategory = value; }
    }

    [SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private ItemSubCategory randomStatCoinType;
    public ItemSubCategory RandomStatCoinType
    {
        get { return this.randomStatCoinType; }
        set { this.randomStatCoinType = value; }
    }

    [SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private int randomStatCoinCount;
    public int RandomStatCoinCount
    {
        get { return this.randomStatCoinCount; }
        set { this.randomStatCoinCount = value; }
    }

    [SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private int assetGroup;
    public int AssetGroup
    {
        get { return this.assetGroup; }
        set { this.assetGroup = value; }
    }

    /// <summary>
    /// AssetName and BattlePrefab, the last strings in the row, are also left out of the hash.
    /// </summary>
    [SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private string assetName;
    public string AssetName
    {
        get { return this.assetName; }
        set { this.assetName = value; }
    }

    [SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private string battlePrefab;
    public string BattlePrefab
    {
        get { return this.battlePrefab; }
        set { this.battlePrefab = value; }
    }

    [SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private int audioItemId;
    public int AudioItemId
    {
        get { return this.audioItemId; }
        set { this.audioItemId = value; }
    }

    [SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private int shootDelay;
    public int ShootDelay
    {
        get { return this.shootDelay; }
        set { this.shootDelay = value; }
    }

    /// <summary>
    /// Running XOR of the class salt with every hashed field of every row in List, shared by all
    /// rows. LoadFromCSV, SetFieldValues, AddToForSecure and RemoveAt write it, and verifySecure
    /// compares it with a fresh recomputation.
    /// </summary>
    private static uint secureHashedValue;

    /// <summary>
    /// Rebuilds the salt the same way as LoadFromCSV and RemoveAt and XORs all rows of List onto
    /// it. For a single row whose hashed fields are all zero except MaxMAG 5 and Plv 3, the
    /// expected value is salt ^ 5 ^ 3 = salt ^ 6, and this must equal the stored value. List must
    /// be non-null, or calcSecureHashed throws NullReferenceException.
    /// </summary>
    public static bool verifySecure()
    {
        const uint assemblySalt = 3988292384;
        uint classSalt = assemblySalt ^ (uint)typeof(l_Weapon).Name.GetHashCode();
        // XOR ignores order and cancels equal values, so the result depends only on which field
        // values occur. Reordering rows gives the same hash, and two equal values in hashed fields
        // cancel each other, for example 30 ^ 30 = 0.
        return secureHashedValue == calcSecureHashed(classSalt);
    }

    /// <summary>
    /// XORs the new row's fields into the current stored value and then appends the row. If the
    /// stored value matched List before the call, it still matches afterwards. List must already
    /// exist. Adding a row straight to List skips this step.
    /// </summary>
    public static void AddToForSecure(l_Weapon a_item)
    {
        l_Weapon.secureHashedValue = calcSecureHashedRow(a_item, l_Weapon.secureHashedValue);
        l_Weapon.List.Add(a_item);
    }

    /// <summary>
    /// An idx at or past Count returns without any change. A negative idx passes that check, and
    /// List.RemoveAt then throws ArgumentOutOfRangeException.
    /// </summary>
    public static void RemoveAt(int idx)
    {
        if (l_Weapon.List.Count <= idx)
        {
            return;
        }

        l_Weapon.List.RemoveAt(idx);
        const uint assemblySalt = 3988292384;
        uint classSalt = assemblySalt ^ (uint)typeof(l_Weapon).Name.GetHashCode();
        // The removed row is not undone; instead the stored value is reset to the salt and rebuilt
        // over every remaining row, so the cost grows with the size of the table.
        l_Weapon.secureHashedValue = classSalt;
        l_Weapon.secureHashedValue = calcSecureHashed(l_Weapon.secureHashedValue);
    }

    /// <summary>
    /// Replaced as a whole at the end of LoadFromCSV; it stays null until then unless something
    /// else assigns it.
    /// </summary>
    public static List<l_Weapon> List { get; set; }

    /// <summary>
    /// Expects a header line of column names followed by one row per line, each split on plain
    /// commas. Columns may come in any order because every value is looked up by name through
    /// posDic.
    /// </summary>
    public static void LoadFromCSV(string csv)
    {
        var list = new List<l_Weapon>();
        using (StringReader reader = new StringReader(csv))
        {
            // An empty csv gives a null header, and the Split below then throws
            // NullReferenceException.
            string header = reader.ReadLine();
            Dictionary<string, int> posDic = new Dictionary<string, int>();
            int pos = 0;

            // Each header name maps to its zero-based position, and a repeated name overwrites its
            // earlier position with the later one. For example, the header 'Id,MaxMAG' gives Id→0
            // and MaxMAG→1.
            header.Split(',').ToList().ForEach(s =>
            {
                posDic[s] = pos++;
            });
            const uint assemblySalt = 3988292384;
            uint classSalt = assemblySalt ^ (uint)typeof(l_Weapon).Name.GetHashCode();
            // The hash is reset to the salt before any row is parsed, because SetFieldValues XORs
            // each field directly into secureHashedValue.
            secureHashedValue = classSalt;

            while (true)
            {
                string line = reader.ReadLine();
                // The first empty line, or the end of input, ends the table, so no rows after a
                // blank line are read.
                if (string.IsNullOrEmpty(line))
                    break;

                var row = new l_Weapon();
                // A missing column throws KeyNotFoundException, a short line throws
                // IndexOutOfRangeException, and a bad number throws FormatException. Any such
                // exception leaves List as it was, while secureHashedValue has already been reset
                // and partly summed.
                SetFieldValues(row, posDic, line.Split(','));
                list.Add(row);
            }
        }

        // List is assigned only after every row has parsed, so it never holds a half-built table.
        l_Weapon.List = list;
    }

    /// <summary>
    /// Folds calcSecureHashedRow over List in order, starting from a_hashValue. With an empty List
    /// it returns a_hashValue unchanged, which is just the salt when called from verifySecure or
    /// RemoveAt.
    /// </summary>
    private static uint calcSecureHashed(uint a_hashValue)
    {
        l_Weapon.List.ForEach(row =>
        {
            a_hashValue = calcSecureHashedRow(row, a_hashValue);
        });
        return a_hashValue;
    }

    /// <summary>
    /// Fills one row by column name and XORs each hashed field into secureHashedValue as it goes.
    /// The set of fields hashed here must match calcSecureHashedRow exactly, or verifySecure will
    /// disagree with the value built at load. Id and the four string fields are skipped in both
    /// places.
    /// </summary>
    private static void SetFieldValues(l_Weapon row, Dictionary<string, int> posDic, string[] values)
    {
        // Convert.ToInt32 throws FormatException for an empty or non-numeric cell and
        // OverflowException for a number outside the int range.
        row.Id = Convert.ToInt32(values[posDic["Id"]]);
        // Enum.Parse here is case-sensitive, and it also accepts a numeric string even when no
        // member has that value.
        row.MainCategory = (ItemMainCategory)Enum.Parse(typeof(ItemMainCategory), values[posDic["MainCategory"]]);
        secureHashedValue ^= (uint)row.MainCategory;
        row.MainCateName = values[posDic["MainCateName"]].Replace("{comma}", ",");
        row.SubCategory = (ItemSubCategory)Enum.Parse(typeof(ItemSubCategory), values[posDic["SubCategory"]]);
        secureHashedValue ^= (uint)row.SubCategory;
        row.SubCateName = values[posDic["SubCateName"]].Replace("{comma}", ",");
        row.MaxMAG = Convert.ToInt32(values[posDic["MaxMAG"]]);
        secureHashedValue ^= (uint)row.MaxMAG;
        row.RecoilDirect = Convert.ToInt32(values[posDic["RecoilDirect"]]);
        secureHashedValue ^= (uint)row.RecoilDirect;
        row.RecoilAngle = Convert.ToInt32(values[posDic["RecoilAngle"]]);
        secureHashedValue ^= (uint)row.RecoilAngle;
        row.RecoilMsec = Convert.ToInt32(values[posDic["RecoilMsec"]]);
        secureHashedValue ^= (uint)row.RecoilMsec;
        row.RecoverMsec = Convert.ToInt32(values[posDic["RecoverMsec"]]);
        secureHashedValue ^= (uint)row.RecoverMsec;
        row.RapidTime = Convert.ToInt32(values[posDic["RapidTime"]]);
        secureHashedValue ^= (uint)row.RapidTime;
        row.ZoomOutSpeed = Convert.ToInt32(values[posDic["ZoomOutSpeed"]]);
        secureHashedValue ^= (uint)row.ZoomOutSpeed;
        row.HeadDmgIncPercent = Convert.ToInt32(values[posDic["HeadDmgIncPercent"]]);
        secureHashedValue ^= (uint)row.HeadDmgIncPercent;
        row.AimCancelDefRate = Convert.ToInt32(values[posDic["AimCancelDefRate"]]);
        secureHashedValue ^= (uint)row.AimCancelDefRate;
        row.AimCancelRate = Convert.ToInt32(values[posDic["AimCancelRate"]]);
        secureHashedValue ^= (uint)row.AimCancelRate;
        row.AimCancelAngle = Convert.ToInt32(values[posDic["AimCancelAngle"]]);
        secureHashedValue ^= (uint)row.AimCancelAngle;
        row.AimCancelTime = Convert.ToInt32(values[posDic["AimCancelTime"]]);
        secureHashedValue ^= (uint)row.AimCancelTime;
        row.WeakDmgIncPercent1 = Convert.ToInt32(values[posDic["WeakDmgIncPercent1"]]);
        secureHashedValue ^= (uint)row.WeakDmgIncPercent1;
        row.WeakDmgIncPercent2 = Convert.ToInt32(values[posDic["WeakDmgIncPercent2"]]);
        secureHashedValue ^= (uint)row.WeakDmgIncPercent2;
        row.WeakDmgIncPercent3 = Convert.ToInt32(values[posDic["WeakDmgIncPercent3"]]);
        secureHashedValue ^= (uint)row.WeakDmgIncPercent3;
        row.WeakDmgIncPercent4 = Convert.ToInt32(values[posDic["WeakDmgIncPercent4"]]);
        secureHashedValue ^= (uint)row.WeakDmgIncPercent4;
        row.WeakDmgIncPercent5 = Convert.ToInt32(values[posDic["WeakDmgIncPercent5"]]);
        secureHashedValue ^= (uint)row.WeakDmgIncPercent5;
        row.BodyDmgIncPercent = Convert.ToInt32(values[posDic["BodyDmgIncPercent"]]);
        secureHashedValue ^= (uint)row.BodyDmgIncPercent;
        row.HorseHeadDmgIncPercent = Convert.ToInt32(values[posDic["HorseHeadDmgIncPercent"]]);
        secureHashedValue ^= (uint)row.HorseHeadDmgIncPercent;
        row.HorseHeadStunTime = Convert.ToInt32(values[posDic["HorseHeadStunTime"]]);
        secureHashedValue ^= (uint)row.HorseHeadStunTime;
        row.HorseBodyDmgIncPercent = Convert.ToInt32(values[posDic["HorseBodyDmgIncPercent"]]);
        secureHashedValue ^= (uint)row.HorseBodyDmgIncPercent;
        row.MaxAimFOV = Convert.ToInt32(values[posDic["MaxAimFOV"]]);
        secureHashedValue ^= (uint)row.MaxAimFOV;
        row.ReloadTime = Convert.ToInt32(values[posDic["ReloadTime"]]);
        secureHashedValue ^= (uint)row.ReloadTime;
        row.PullingTime = Convert.ToInt32(values[posDic["PullingTime"]]);
        secureHashedValue ^= (uint)row.PullingTime;
        row.MaxAimDuration = Convert.ToInt32(values[posDic["MaxAimDuration"]]);
        secureHashedValue ^= (uint)row.MaxAimDuration;
        row.MaxUnstableAimDuration = Convert.ToInt32(values[posDic["MaxUnstableAimDuration"]]);
        secureHashedValue ^= (uint)row.MaxUnstableAimDuration;
        row.GyroSensMinzoomX = Convert.ToInt32(values[posDic["GyroSensMinzoomX"]]);
        secureHashedValue ^= (uint)row.GyroSensMinzoomX;
        row.GyroSensMinzoomY = Convert.ToInt32(values[posDic["GyroSensMinzoomY"]]);
        secureHashedValue ^= (uint)row.GyroSensMinzoomY;
        row.GyroSensMaxzoomX = Convert.ToInt32(values[posDic["GyroSensMaxzoomX"]]);
        secureHashedValue ^= (uint)row.GyroSensMaxzoomX;
        row.GyroSensMaxzoomY = Convert.ToInt32(values[posDic["GyroSensMaxzoomY"]]);
        secureHashedValue ^= (uint)row.GyroSensMaxzoomY;
        row.AimAccelerationX = Convert.ToInt32(values[posDic["AimAccelerationX"]]);
        secureHashedValue ^= (uint)row.AimAccelerationX;
        row.AimAccelerationY = Convert.ToInt32(values[posDic["AimAccelerationY"]]);
        secureHashedValue ^= (uint)row.AimAccelerationY;
        row.BodyType = (BodyType)Enum.Parse(typeof(BodyType), values[posDic["BodyType"]]);
        secureHashedValue ^= (uint)row.BodyType;
        row.Plv = Convert.ToInt32(values[posDic["Plv"]]);
        secureHashedValue ^= (uint)row.Plv;
        row.Exp = Convert.ToInt32(values[posDic["Exp"]]);
        secureHashedValue ^= (uint)row.Exp;
        row.Tier = Convert.ToInt32(values[posDic["Tier"]]);
        secureHashedValue ^= (uint)row.Tier;
        row.Rank = Convert.ToInt32(values[posDic["Rank"]]);
        secureHashedValue ^= (uint)row.Rank;
        row.Stack = Convert.ToInt32(values[posDic["Stack"]]);
        secureHashedValue ^= (uint)row.Stack;
        row.SellCoinType = (ItemSubCategory)Enum.Parse(typeof(ItemSubCategory), values[posDic["SellCoinType"]]);
        secureHashedValue ^= (uint)row.SellCoinType;
        row.SellCoinCount = Convert.ToInt32(values[posDic["SellCoinCount"]]);
        secureHashedValue ^= (uint)row.SellCoinCount;
        row.RewardGroup = Convert.ToInt32(values[posDic["RewardGroup"]]);
        secureHashedValue ^= (uint)row.RewardGroup;
        row.CoolTime = Convert.ToInt32(values[posDic["CoolTime"]]);
        secureHashedValue ^= (uint)row.CoolTime;
        row.SkillId1 = Convert.ToInt32(values[posDic["SkillId1"]]);
        secureHashedValue ^= (uint)row.SkillId1;
        row.SkillId2 = Convert.ToInt32(values[posDic["SkillId2"]]);
        secureHashedValue ^= (uint)row.SkillId2;
        row.SkillId3 = Convert.ToInt32(values[posDic["SkillId3"]]);
        secureHashedValue ^= (uint)row.SkillId3;
        row.SocketCount = Convert.ToInt32(values[posDic["SocketCount"]]);
        secureHashedValue ^= (uint)row.SocketCount;
        row.BaseOptionType = (StatOption)Enum.Parse(typeof(StatOption), values[posDic["BaseOptionType"]]);
        secureHashedValue ^= (uint)row.BaseOptionType;
        row.BaseOptionValueMin = Convert.ToInt32(values[posDic["BaseOptionValueMin"]]);
        secureHashedValue ^= (uint)row.BaseOptionValueMin;
        row.BaseOptionValueMax = Convert.ToInt32(values[posDic["BaseOptionValueMax"]]);
        secureHashedValue ^= (uint)row.BaseOptionValueMax;
        row.RadomDmgRate = Convert.ToInt32(values[posDic["RadomDmgRate"]]);
        secureHashedValue ^= (uint)row.RadomDmgRate;
        row.NormalOptionType = (StatOption)Enum.Parse(typeof(StatOption), values[posDic["NormalOptionType"]]);
        secureHashedValue ^= (uint)row.NormalOptionType;
        row.NormalOptionValueMin = Convert.ToInt32(values[posDic["NormalOptionValueMin"]]);
        secureHashedValue ^= (uint)row.NormalOptionValueMin;
        row.NormalOptionValueMax = Convert.ToInt32(values[posDic["NormalOptionValueMax"]]);
        secureHashedValue ^= (uint)row.NormalOptionValueMax;
        // These two go through the SpecialOption list, so its indexes 0 and 1 receive the values.
        row.SpecialOption1 = Convert.ToInt32(values[posDic["SpecialOption1"]]);
        secureHashedValue ^= (uint)row.SpecialOption1;
        row.SpecialOption2 = Convert.ToInt32(values[posDic["SpecialOption2"]]);
        secureHashedValue ^= (uint)row.SpecialOption2;
        row.EvolutionItemId = Convert.ToInt32(values[posDic["EvolutionItemId"]]);
        secureHashedValue ^= (uint)row.EvolutionItemId;
        row.EnchantCategory = Convert.ToInt32(values[posDic["EnchantCategory"]]);
        secureHashedValue ^= (uint)row.EnchantCategory;
        row.RandomStatCoinType = (ItemSubCategory)Enum.Parse(typeof(ItemSubCategory), values[posDic["RandomStatCoinType"]]);
        secureHashedValue ^= (uint)row.RandomStatCoinType;
        row.RandomStatCoinCount = Convert.ToInt32(values[posDic["RandomStatCoinCount"]]);
        secureHashedValue ^= (uint)row.RandomStatCoinCount;
        row.AssetGroup = Convert.ToInt32(values[posDic["AssetGroup"]]);
        secureHashedValue ^= (uint)row.AssetGroup;
        // No XOR follows these two string assignments, which matches calcSecureHashedRow, where
        // AssetName and BattlePrefab have no line.
        row.AssetName = values[posDic["AssetName"]].Replace("{comma}", ",");
        row.BattlePrefab = values[posDic["BattlePrefab"]].Replace("{comma}", ",");
        row.AudioItemId = Convert.ToInt32(values[posDic["AudioItemId"]]);
        secureHashedValue ^= (uint)row.AudioItemId;
        row.ShootDelay = Convert.ToInt32(values[posDic["ShootDelay"]]);
        secureHashedValue ^= (uint)row.ShootDelay;
    }

    /// <summary>
    /// XORs every hashed field of one row onto a_hashValue in the same order as SetFieldValues.
    /// Order does not change the result, but the set of fields must stay identical. For example,
    /// starting from h with MainCategory 2 and every other field zero gives h ^ 2.
    /// </summary>
    private static uint calcSecureHashedRow(l_Weapon row, uint a_hashValue)
    {
        a_hashValue ^= (uint)row.MainCategory;
        a_hashValue ^= (uint)row.SubCategory;
        a_hashValue ^= (uint)row.MaxMAG;
        a_hashValue ^= (uint)row.RecoilDirect;
        a_hashValue ^= (uint)row.RecoilAngle;
        a_hashValue ^= (uint)row.RecoilMsec;
        a_hashValue ^= (uint)row.RecoverMsec;
        a_hashValue ^= (uint)row.RapidTime;
        a_hashValue ^= (uint)row.ZoomOutSpeed;
        a_hashValue ^= (uint)row.HeadDmgIncPercent;
        a_hashValue ^= (uint)row.AimCancelDefRate;
        a_hashValue ^= (uint)row.AimCancelRate;
        a_hashValue ^= (uint)row.AimCancelAngle;
        a_hashValue ^= (uint)row.AimCancelTime;
        a_hashValue ^= (uint)row.WeakDmgIncPercent1;
        a_hashValue ^= (uint)row.WeakDmgIncPercent2;
        a_hashValue ^= (uint)row.WeakDmgIncPercent3;
        a_hashValue ^= (uint)row.WeakDmgIncPercent4;
        a_hashValue ^= (uint)row.WeakDmgIncPercent5;
        a_hashValue ^= (uint)row.BodyDmgIncPercent;
        a_hashValue ^= (uint)row.HorseHeadDmgIncPercent;
        a_hashValue ^= (uint)row.HorseHeadStunTime;
        a_hashValue ^= (uint)row.HorseBodyDmgIncPercent;
        a_hashValue ^= (uint)row.MaxAimFOV;
        a_hashValue ^= (uint)row.ReloadTime;
        a_hashValue ^= (uint)row.PullingTime;
        a_hashValue ^= (uint)row.MaxAimDuration;
        a_hashValue ^= (uint)row.MaxUnstableAimDuration;
        a_hashValue ^= (uint)row.GyroSensMinzoomX;
        a_hashValue ^= (uint)row.GyroSensMinzoomY;
        a_hashValue ^= (uint)row.GyroSensMaxzoomX;
        a_hashValue ^= (uint)row.GyroSensMaxzoomY;
        a_hashValue ^= (uint)row.AimAccelerationX;
        a_hashValue ^= (uint)row.AimAccelerationY;
        a_hashValue ^= (uint)row.BodyType;
        a_hashValue ^= (uint)row.Plv;
        a_hashValue ^= (uint)row.Exp;
        a_hashValue ^= (uint)row.Tier;
        a_hashValue ^= (uint)row.Rank;
        a_hashValue ^= (uint)row.Stack;
        a_hashValue ^= (uint)row.SellCoinType;
        a_hashValue ^= (uint)row.SellCoinCount;
        a_hashValue ^= (uint)row.RewardGroup;
        a_hashValue ^= (uint)row.CoolTime;
        a_hashValue ^= (uint)row.SkillId1;
        a_hashValue ^= (uint)row.SkillId2;
        a_hashValue ^= (uint)row.SkillId3;
        a_hashValue ^= (uint)row.SocketCount;
        a_hashValue ^= (uint)row.BaseOptionType;
        a_hashValue ^= (uint)row.BaseOptionValueMin;
        a_hashValue ^= (uint)row.BaseOptionValueMax;
        a_hashValue ^= (uint)row.RadomDmgRate;
        a_hashValue ^= (uint)row.NormalOptionType;
        a_hashValue ^= (uint)row.NormalOptionValueMin;
        a_hashValue ^= (uint)row.NormalOptionValueMax;
        a_hashValue ^= (uint)row.SpecialOption1;
        a_hashValue ^= (uint)row.SpecialOption2;
        a_hashValue ^= (uint)row.EvolutionItemId;
        a_hashValue ^= (uint)row.EnchantCategory;
        a_hashValue ^= (uint)row.RandomStatCoinType;
        a_hashValue ^= (uint)row.RandomStatCoinCount;
        a_hashValue ^= (uint)row.AssetGroup;
        a_hashValue ^= (uint)row.AudioItemId;
        a_hashValue ^= (uint)row.ShootDelay;
        // A new hashed column must be added here and in SetFieldValues together, or loading and
        // verification stop agreeing.
        return a_hashValue;
    }
}
