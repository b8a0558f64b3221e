/*
 * Holds rows of AI arena tuning integers and keeps every loaded row in the static List.
 * LoadFromCSV reads a header line to map column names to positions, then builds one row per
 * following line through SetFieldValues, and it replaces List only at the end. While parsing, each
 * integer value is XORed into the static secureHashedValue, starting from a seed built from the
 * type name. verifySecure later recomputes the same XOR over the current List with
 * calcSecureHashed and compares the two, so changing one loaded value after loading makes it
 * return false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using UnityEngine;
using ZENVIRIX;
 [Serializable]
 [Table("l_AiArena")]
public class l_AiArena 
{
     /// <summary>
     /// Ver and Arena both carry KeyAttribute with Column orders 0 and 1, so together they form a
     /// composite key in that order; DatabaseGenerated None means the key values come from the data
     /// and are not generated by the database.
     /// </summary>
     [SerializeField][PacketSerializeField] private int ver;
     /// <summary>
     /// 아레나 버젼 key
     /// </summary>
    [KeyAttribute]
    [Column(Order=0)]
    [DatabaseGenerated(DatabaseGeneratedOption.None)]
    public int Ver
    {
        get { return ver; }
        set { ver = value; }
    }
     [SerializeField][PacketSerializeField] private int arena;
     /// <summary>
     /// 해당 아레나 키
     /// </summary>
    [KeyAttribute]
    [Column(Order=1)]
    [DatabaseGenerated(DatabaseGeneratedOption.None)]
     public int Arena
    {
        get { return arena; }
        set { arena = value; }
    }
     [SerializeField][PacketSerializeField] private int defineBeginMidShoot;
     /// <summary>
     /// 중간 슛도입부 기준 슛 발동 분할 기준치 시작
     /// </summary>
     public int DefineBeginMidShoot
    {
        get { return defineBeginMidShoot; }
        set { defineBeginMidShoot = value; }
    }
     [SerializeField][PacketSerializeField] private int defineEndMidShoot;
     /// <summary>
     /// 중간 슛도입부 종료
     /// </summary>
     public int DefineEndMidShoot
    {
        get { return defineEndMidShoot; }
        set { defineEndMidShoot = value; }
    }
     [SerializeField][PacketSerializeField] private int defineBeginAiFromCast;
     /// <summary>
     /// AI 캐스트 게이지후 기준 슛 발동  분할 기준치 시작
     /// </summary>
     public int DefineBeginAiFromCast
    {
        get { return defineBeginAiFromCast; }
        set { defineBeginAiFromCast = value; }
    }
     [SerializeField][PacketSerializeField] private int defineEndAiFromCast;
     /// <summary>
     /// AI 캐스트 게이지후 기준 슛 발동 종료
     /// </summary>
     public int DefineEndAiFromCast
    {
        get { return defineEndAiFromCast; }
        set { defineEndAiFromCast = value; }
    }
     [SerializeField][PacketSerializeField] private int defineLittleBitShield;
     /// <summary>
     /// 실드가 조금 남아 있을시 발동
     /// </summary>
     public int DefineLittleBitShield
    {
        get { return defineLittleBitShield; }
        set { defineLittleBitShield = value; }
    }
     [SerializeField][PacketSerializeField] private int defineLittleBitHp;
     /// <summary>
     /// Hp 가 조금 남아 있을시 발동
     /// </summary>
     public int DefineLittleBitHp
    {
        get { return defineLittleBitHp; }
        set { defineLittleBitHp = value; }
    }
     /// <summary>
     /// The skill-use probability fields are plain ints, and this class applies no range or sum
     /// rule to them, so their scale is whatever the CSV supplies.
     /// </summary>
     [SerializeField][PacketSerializeField] private int useSkillAtFirstShoot;
     /// <summary>
     /// 첫번째 슛타임에 스킬 사용 확률
     /// </summary>
     public int UseSkillAtFirstShoot
    {
        get { return useSkillAtFirstShoot; }
        set { useSkillAtFirstShoot = value; }
    }
     [SerializeField][PacketSerializeField] private int useSkillFromSecond;
     /// <summary>
     /// 두번째 슛타임 부터 사용할 스킬 기본 확률
     /// </summary>
     public int UseSkillFromSecond
    {
        get { return useSkillFromSecond; }
        set { useSkillFromSecond = value; }
    }
     [SerializeField][PacketSerializeField] private int plusUseSkillPerOwn;
     /// <summary>
     /// 해당 스킬을 소유한 횟수에 따라 발동 확률 증가
     /// </summary>
     public int PlusUseSkillPerOwn
    {
        get { return plusUseSkillPerOwn; }
        set { plusUseSkillPerOwn = value; }
    }
     [SerializeField][PacketSerializeField] private int plusUseSkillPerNoUse;
     /// <summary>
     /// 해당 스킬을 사용하지 않았을때 발동 확률 추가
     /// </summary>
     public int PlusUseSkillPerNoUse
    {
        get { return plusUseSkillPerNoUse; }
        set { plusUseSkillPerNoUse = value; }
    }
     [SerializeField][PacketSerializeField] private int minusUseSkillPerUse;
     /// <summary>
     /// 해당 스킬을 사용했을때 발동 확률 감소
     /// </summary>
     public int MinusUseSkillPerUse
    {
        get { return minusUseSkillPerUse; }
        set { minusUseSkillPerUse = value; }
    }
    /// <summary>
    /// Running XOR of the seed and every integer field of every row parsed by the last LoadFromCSV;
    /// verifySecure compares against it.
    /// </summary>
    static uint secureHashedValue;
    /// <summary>
    /// Reseeds with the same expression LoadFromCSV uses and XORs in the current List, so it
    /// returns true while List still holds the parsed values; List must already be set, because
    /// calcSecureHashed iterates it.
    /// </summary>
    public static bool verifySecure(){
        // The unchecked cast keeps the bits of a negative hash code, so the seed is the constant
        // XOR the raw bit pattern of the name's hash.
        uint hashValue = unchecked(0xEDB88320 ^ (uint)(typeof(l_AiArena).Name.GetHashCode()));
        return secureHashedValue == calcSecureHashed(hashValue);
    }    public static List<l_AiArena> List { get; set; }
    /// <summary>
    /// Replaces List with the rows parsed from csv; the first line must be a comma-separated
    /// header.
    /// </summary>
    public static void LoadFromCSV(string csv)
    {
        var newList = new List<l_AiArena>();
        using (var sr = new System.IO.StringReader(csv))
        {
            var line = sr.ReadLine();
            var posDic = new Dictionary<string, int>();
            var i = 0;
            // Maps each header name to its column index, e.g. header arena,ver gives arena→0 and
            // ver→1, so column order in the file is free; a repeated name keeps its last index,
            // and names match exactly with no trimming.
            line.Split(',').ToList().ForEach(s => { posDic[s] = i++; });
            // Reseeded before any row is read so that the hash reflects only this load.
            secureHashedValue = unchecked(0xEDB88320 ^ (uint)(typeof(l_AiArena).Name.GetHashCode()));
            for (;;)
            {
                line = sr.ReadLine();
                // Reading stops at end of text or at the first empty line, so rows after a blank
                // line are not loaded.
                if (string.IsNullOrEmpty(line)) break;
                var row = new l_AiArena();
                // Values are split on plain commas with no quoting, so an integer cell cannot
                // itself contain a comma.
                SetFieldValues(row, posDic, line.Split(','));
                 newList.Add(row);
            }
        }
        // List is assigned only after every row has parsed, so an exception during parsing leaves
        // the previous List in place.
        List = newList;
    }
    /// <summary>
    /// Looks each column up by its lowercase field name; a missing header name throws
    /// KeyNotFoundException, a short row throws IndexOutOfRangeException, and a non-numeric or
    /// empty value throws FormatException.
    /// </summary>
    static void SetFieldValues(l_AiArena row, Dictionary<string, int> posDic, string[] values)
    {
        row.ver = Convert.ToInt32(values[posDic["ver"]]);
        // Each value is XORed in right after it is set; because XOR ignores order, this only has
        // to cover the same fields as calcSecureHashed. Negative values fold in by their bit
        // pattern, e.g. -1 contributes 0xFFFFFFFF.
        secureHashedValue ^= unchecked((uint)row.ver);
        row.arena = Convert.ToInt32(values[posDic["arena"]]);
        secureHashedValue ^= unchecked((uint)row.arena);
        row.defineBeginMidShoot = Convert.ToInt32(values[posDic["defineBeginMidShoot"]]);
        secureHashedValue ^= unchecked((uint)row.defineBeginMidShoot);
        row.defineEndMidShoot = Convert.ToInt32(values[posDic["defineEndMidShoot"]]);
        secureHashedValue ^= unchecked((uint)row.defineEndMidShoot);
        row.defineBeginAiFromCast = Convert.ToInt32(values[posDic["defineBeginAiFromCast"]]);
        secureHashedValue ^= unchecked((uint)row.defineBeginAiFromCast);
        row.defineEndAiFromCast = Convert.ToInt32(values[posDic["defineEndAiFromCast"]]);
        secureHashedValue ^= unchecked((uint)row.defineEndAiFromCast);
        row.defineLittleBitShield = Convert.ToInt32(values[posDic["defineLittleBitShield"]]);
        secureHashedValue ^= unchecked((uint)row.defineLittleBitShield);
        row.defineLittleBitHp = Convert.ToInt32(values[posDic["defineLittleBitHp"]]);
        secureHashedValue ^= unchecked((uint)row.defineLittleBitHp);
        row.useSkillAtFirstShoot = Convert.ToInt32(values[posDic["useSkillAtFirstShoot"]]);
        secureHashedValue ^= unchecked((uint)row.useSkillAtFirstShoot);
        row.useSkillFromSecond = Convert.ToInt32(values[posDic["useSkillFromSecond"]]);
        secureHashedValue ^= unchecked((uint)row.useSkillFromSecond);
        row.plusUseSkillPerOwn = Convert.ToInt32(values[posDic["plusUseSkillPerOwn"]]);
        secureHashedValue ^= unchecked((uint)row.plusUseSkillPerOwn);
        row.plusUseSkillPerNoUse = Convert.ToInt32(values[posDic["plusUseSkillPerNoUse"]]);
        secureHashedValue ^= unchecked((uint)row.plusUseSkillPerNoUse);
        row.minusUseSkillPerUse = Convert.ToInt32(values[posDic["minusUseSkillPerUse"]]);
        secureHashedValue ^= unchecked((uint)row.minusUseSkillPerUse);
    }
    /// <summary>
    /// Folds all thirteen integer fields of every row into a_hashValue with XOR; for example, a row
    /// with ver 1 and arena 3 contributes 1^3 = 2 from those two fields. The result equals
    /// secureHashedValue when List holds the parsed rows unchanged.
    /// </summary>
    static uint calcSecureHashed(uint a_hashValue ){
        List.ForEach(row => {
            a_hashValue ^= unchecked((uint)row.ver);
            a_hashValue ^= unchecked((uint)row.arena);
            a_hashValue ^= unchecked((uint)row.defineBeginMidShoot);
            a_hashValue ^= unchecked((uint)row.defineEndMidShoot);
            a_hashValue ^= unchecked((uint)row.defineBeginAiFromCast);
            a_hashValue ^= unchecked((uint)row.defineEndAiFromCast);
            a_hashValue ^= unchecked((uint)row.defineLittleBitShield);
            a_hashValue ^= unchecked((uint)row.defineLittleBitHp);
            a_hashValue ^= unchecked((uint)row.useSkillAtFirstShoot);
            a_hashValue ^= unchecked((uint)row.useSkillFromSecond);
            a_hashValue ^= unchecked((uint)row.plusUseSkillPerOwn);
            a_hashValue ^= unchecked((uint)row.plusUseSkillPerNoUse);
            a_hashValue ^= unchecked((uint)row.minusUseSkillPerUse);
        });
        return a_hashValue;
    }
}
