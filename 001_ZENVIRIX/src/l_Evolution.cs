/*
 * Keeps a table of rows in the static List, loaded from CSV text. Each row has categories, ranks,
 * four material id and count pairs, need-item fields and a coin cost, and secureHashedValue holds
 * a running XOR checksum over the rows. LoadFromCSV seeds the checksum and parses rows through
 * SetFieldValues, which folds each field in as it is set. verifySecure later refolds List through
 * calcSecureHashedRow and compares the two values. AddToForSecure and RemoveAt edit List and keep
 * the checksum in step; all three need LoadFromCSV to have run, since List is null before that.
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
[Table("l_Evolution")]
public class l_Evolution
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
    ItemSubCategory subCategory;
    public ItemSubCategory SubCategory
    {
        get { return this.subCategory;}
        set { this.subCategory = value;}
    }

    [UnityEngine.SerializeField]
    [ZENVIRIX.PacketSerializeField]
    int rank;
    public int Rank
    {
        get { return this.rank;}
        set { this.rank = value;}
    }

    /// <summary>
    /// MaterialId and MaterialCount each start as four zeros. MaterialId1 to MaterialId4 and
    /// MaterialCount1 to MaterialCount4 read and write indexes 0 to 3, so replacing a list with a
    /// shorter one makes the higher-numbered properties throw ArgumentOutOfRangeException.
    /// </summary>
    [UnityEngine.SerializeField]
    public List<int> MaterialId = Enumerable.Range(0,4).Select(e => 0).ToList();
    [UnityEngine.SerializeField]
    public List<int> MaterialCount = Enumerable.Range(0,4).Select(e => 0).ToList();
    public int MaterialId1
    {
        get { return this.MaterialId[0];}
        set { this.MaterialId[0] = value;}
    }
    public int MaterialCount1
    {
        get { return this.MaterialCount[0];}
        set { this.MaterialCount[0] = value;}
    }
    public int MaterialId2
    {
        get { return this.MaterialId[1];}
        set { this.MaterialId[1] = value;}
    }
    public int MaterialCount2
    {
        get { return this.MaterialCount[1];}
        set { this.MaterialCount[1] = value;}
    }
    public int MaterialId3
    {
        get { return this.MaterialId[2];}
        set { this.MaterialId[2] = value;}
    }
    public int MaterialCount3
    {
        get { return this.MaterialCount[2];}
        set { this.MaterialCount[2] = value;}
    }
    public int MaterialId4
    {
        get { return this.MaterialId[3];}
        set { this.MaterialId[3] = value;}
    }
    public int MaterialCount4
    {
        get { return this.MaterialCount[3];}
        set { this.MaterialCount[3] = value;}
    }

    [UnityEngine.SerializeField]
    [ZENVIRIX.PacketSerializeField]
    ItemMainCategory needItemMainCategory;
    public ItemMainCategory NeedItemMainCategory
    {
        get { return this.needItemMainCategory;}
        set { this.needItemMainCategory = value;}
    }

    [UnityEngine.SerializeField]
    [ZENVIRIX.PacketSerializeField]
    int needItemRank;
    public int NeedItemRank
    {
        get { return this.needItemRank;}
        set { this.needItemRank = value;}
    }

    [UnityEngine.SerializeField]
    [ZENVIRIX.PacketSerializeField]
    int needItemCount;
    public int NeedItemCount
    {
        get { return this.needItemCount;}
        set { this.needItemCount = value;}
    }

    [UnityEngine.SerializeField]
    [ZENVIRIX.PacketSerializeField]
    int successionStat;
    public int SuccessionStat
    {
        get { return this.successionStat;}
        set { this.successionStat = value;}
    }

    [UnityEngine.SerializeField]
    [ZENVIRIX.PacketSerializeField]
    ItemSubCategory coinType;
    public ItemSubCategory CoinType
    {
        get { return this.coinType;}
        set { this.coinType = value;}
    }

    [UnityEngine.SerializeField]
    [ZENVIRIX.PacketSerializeField]
    int coinCount;
    public int CoinCount
    {
        get { return this.coinCount;}
        set { this.coinCount = value;}
    }

    private static uint secureHashedValue;
    private static Func<int,int> foh;
    private static Func<int,int> foi;

    /// <summary>
    /// Seeds from the constant XOR the type name's hash code, refolds every row of List and
    /// compares the result with the running value. If a hashed field is edited after loading, say
    /// Rank from 3 to 5, the refold changes by 3 ^ 5 = 6 and the method returns false. Reordering
    /// List alone keeps it true, since XOR ignores order.
    /// </summary>
    public static bool verifySecure()
    {
        uint hashValue = (uint)(-306674912 ^ typeof(l_Evolution).Name.GetHashCode());
        return secureHashedValue == calcSecureHashed(hashValue);
    }

    /// <summary>
    /// Folds the new row into the running value before adding it. Adding to List directly skips
    /// this step, and verifySecure then fails unless the row's hashed fields XOR to zero.
    /// </summary>
    public static void AddToForSecure(l_Evolution a_item)
    {
        secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
        List.Add(a_item);
    }

    public static void RemoveAt(int idx)
    {
        // An index at or past the end is ignored; a negative one reaches List.RemoveAt, which
        // throws ArgumentOutOfRangeException.
        if(List.Count <= idx) return;

        List.RemoveAt(idx);

        // Rebuilds the checksum from the seed over the remaining rows rather than XORing the
        // removed row back out.
        secureHashedValue = (uint)(-306674912 ^ typeof(l_Evolution).Name.GetHashCode());
        secureHashedValue = calcSecureHashed(secureHashedValue);
    }

    public static List<l_Evolution> List { get; set; }

    /// <summary>
    /// Expects a header line of column names, then data lines split on plain commas with no
    /// quoting. Reading stops at the end of the text or at the first empty line, so rows after a
    /// blank line are dropped. An empty string leaves the header null, and Split throws
    /// NullReferenceException.
    /// </summary>
    public static void LoadFromCSV(string csv)
    {
        List<l_Evolution> newlist = new List<l_Evolution>();
        using (var sr = new StringReader(csv))
        {
            var line = sr.ReadLine();
			var columns = line.Split(',');
            var posDic = new Dictionary<string, int>();
            int i = 0;
            // Maps each header name to its column position, so columns may come in any order and
            // extra ones are ignored; a repeated name keeps its last position.
            columns.ToList().ForEach(s => posDic[s] = i++);
            // Reset before any row is parsed, because SetFieldValues XORs straight into this
            // static field rather than into a local.
            secureHashedValue = (uint)(-306674912 ^ typeof(l_Evolution).Name.GetHashCode());

            while (!string.IsNullOrEmpty(line = sr.ReadLine()))
            {
                var row = new l_Evolution();
                var values = line.Split(',');
                SetFieldValues(row, posDic, values);
                newlist.Add(row);
            }
        }
        // List is swapped only after every row parses. If a row throws, List keeps its earlier
        // rows while secureHashedValue already holds the partial fold of the new ones.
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
    /// A missing column throws KeyNotFoundException, a row shorter than the header throws
    /// IndexOutOfRangeException, and an empty or non-numeric int field throws FormatException. Each
    /// field except Id is XORed in right after it is set. This set of fields must match
    /// calcSecureHashedRow, or verifySecure fails straight after a load.
    /// </summary>
    private static void SetFieldValues(l_Evolution row, Dictionary<string, int> posDic, string[] values)
    {
        row.Id = Convert.ToInt32(values[posDic["Id"]]);

        // Enum.Parse takes a member name or a numeric string and is case-sensitive; an unknown
        // name throws ArgumentException.
        row.SubCategory = (ItemSubCategory)Enum.Parse( typeof(ItemSubCategory), values[posDic["SubCategory"]]);
        secureHashedValue ^= (uint)row.SubCategory;

        row.Rank = Convert.ToInt32(values[posDic["Rank"]]);
        // The cast to uint keeps the bit pattern, so a Rank of -1 folds in as 0xFFFFFFFF.
        secureHashedValue ^= (uint)row.Rank;

        row.MaterialId1 = Convert.ToInt32(values[posDic["MaterialId1"]]);
        secureHashedValue ^= (uint)row.MaterialId1;

        row.MaterialCount1 = Convert.ToInt32(values[posDic["MaterialCount1"]]);
        secureHashedValue ^= (uint)row.MaterialCount1;

        row.MaterialId2 = Convert.ToInt32(values[posDic["MaterialId2"]]);
        secureHashedValue ^= (uint)row.MaterialId2;

        row.MaterialCount2 = Convert.ToInt32(values[posDic["MaterialCount2"]]);
        secureHashedValue ^= (uint)row.MaterialCount2;

        row.MaterialId3 = Convert.ToInt32(values[posDic["MaterialId3"]]);
        secureHashedValue ^= (uint)row.MaterialId3;

        row.MaterialCount3 = Convert.ToInt32(values[posDic["MaterialCount3"]]);
        secureHashedValue ^= (uint)row.MaterialCount3;

        row.MaterialId4 = Convert.ToInt32(values[posDic["MaterialId4"]]);
        secureHashedValue ^= (uint)row.MaterialId4;

        row.MaterialCount4 = Convert.ToInt32(values[posDic["MaterialCount4"]]);
        secureHashedValue ^= (uint)row.MaterialCount4;

        row.NeedItemMainCategory = (ItemMainCategory)Enum.Parse( typeof(ItemMainCategory), values[posDic["NeedItemMainCategory"]]);
        secureHashedValue ^= (uint)row.NeedItemMainCategory;

        row.NeedItemRank = Convert.ToInt32(values[posDic["NeedItemRank"]]);
        secureHashedValue ^= (uint)row.NeedItemRank;

        row.NeedItemCount = Convert.ToInt32(values[posDic["NeedItemCount"]]);
        secureHashedValue ^= (uint)row.NeedItemCount;

        row.SuccessionStat = Convert.ToInt32(values[posDic["SuccessionStat"]]);
        secureHashedValue ^= (uint)row.SuccessionStat;

        row.CoinType = (ItemSubCategory)Enum.Parse( typeof(ItemSubCategory), values[posDic["CoinType"]]);
        secureHashedValue ^= (uint)row.CoinType;

        row.CoinCount = Convert.ToInt32(values[posDic["CoinCount"]]);
        secureHashedValue ^= (uint)row.CoinCount;
    }

    /// <summary>
    /// Applies the same XOR steps as SetFieldValues, field for field with Id left out, so a freshly
    /// loaded row gives the same fold here.
    /// </summary>
    private static uint calcSecureHashedRow(l_Evolution row, uint a_hashValue)
    {
        a_hashValue ^= (uint)row.SubCategory;
        a_hashValue ^= (uint)row.Rank;
        a_hashValue ^= (uint)row.MaterialId1;
        a_hashValue ^= (uint)row.MaterialCount1;
        a_hashValue ^= (uint)row.MaterialId2;
        a_hashValue ^= (uint)row.MaterialCount2;
        a_hashValue ^= (uint)row.MaterialId3;
        a_hashValue ^= (uint)row.MaterialCount3;
        a_hashValue ^= (uint)row.MaterialId4;
        a_hashValue ^= (uint)row.MaterialCount4;
        a_hashValue ^= (uint)row.NeedItemMainCategory;
        a_hashValue ^= (uint)row.NeedItemRank;
        a_hashValue ^= (uint)row.NeedItemCount;
        a_hashValue ^= (uint)row.SuccessionStat;
        a_hashValue ^= (uint)row.CoinType;
        a_hashValue ^= (uint)row.CoinCount;

        return a_hashValue;
    }
}
