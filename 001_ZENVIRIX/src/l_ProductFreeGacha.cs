/*
 * Loads a three-integer-column table from CSV into the static List while XORing every column into
 * a shared checksum seeded from the type name. verifySecure recomputes that checksum over List
 * with calcSecureHashedRow and compares it with the stored one. AddToForSecure and RemoveAt keep
 * the stored value matched to List.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;


[Serializable]
[Table("l_ProductFreeGacha")]
public class l_ProductFreeGacha
{
	public l_ProductFreeGacha(){}
	
	[field: ZENVIRIX.PacketSerializeField] [field: UnityEngine.SerializeField] private int productId;
	[field: ZENVIRIX.PacketSerializeField] [field: UnityEngine.SerializeField] private int delay;
	[field: ZENVIRIX.PacketSerializeField] [field: UnityEngine.SerializeField] private int rewardCount;

    /// <summary>
    /// ProductId is the key and is taken from the data, not generated by the database.
    /// </summary>
    [Key]
    [DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
    [Column(Order=0)]
    public int ProductId 
	{
		get{return productId;}
		set{productId = value;}
	}
	public int Delay 
	{
		get{return delay;}
		set{delay = value;}
	}
	public int RewardCount 
	{
		get{return rewardCount;}
		set{rewardCount = value;}
	}
	
    /// <summary>
    /// Holds the seed XORed with Delay, RewardCount and ProductId of every loaded or added row.
    /// </summary>
    static uint secureHashedValue = 0;

    public static bool verifySecure()
    {
        uint securehash = (uint)(0xEDB88320 ^ typeof(l_ProductFreeGacha).Name.GetHashCode());
        // Rebuilds the value from a fresh seed. Any property edited since loading makes this
        // return false.
        return secureHashedValue == calcSecureHashed(securehash);
    }

    public static void AddToForSecure(l_ProductFreeGacha a_item)
    {
        secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
        List.Add(a_item);
    }

    /// <summary>
    /// An index at or past Count does nothing. A negative index makes List.RemoveAt throw.
    /// Otherwise the checksum is rebuilt over the remaining rows.
    /// </summary>
    public static void RemoveAt(int idx)
    {
        if(List.Count <= idx)
            return;

        List.RemoveAt(idx);
        secureHashedValue = (uint)(0xEDB88320 ^ typeof(l_ProductFreeGacha).Name.GetHashCode());
        secureHashedValue = calcSecureHashed(secureHashedValue);
        
    }
    
    static public List<l_ProductFreeGacha> List { get; set; }
	static public void LoadFromCSV(string csv)
	{
        List<l_ProductFreeGacha> newList = new List<l_ProductFreeGacha>();
        using (System.IO.StringReader sr = new System.IO.StringReader(csv))
        {
            string readLine = sr.ReadLine();

            Dictionary<string, int> posDic = new Dictionary<string, int>();
            int i = 0;
            // Each header name maps to its column index, so the columns may come in any order. A
            // missing name later throws KeyNotFoundException.
            readLine.Split(',').ToList().ForEach((s) => posDic[s] = i++);
            
            secureHashedValue = (uint)(0xEDB88320 ^ typeof(l_ProductFreeGacha).Name.GetHashCode());
            while (true)
            {
                string lineText = sr.ReadLine();
                // The first empty line or the end of the text ends the table.
                if (string.IsNullOrEmpty(lineText)) break;

                l_ProductFreeGacha item = new l_ProductFreeGacha();
                SetFieldValues(item, posDic, lineText.Split(','));
                newList.Add(item);
            }
        }

        List = newList;
    }

    private static uint calcSecureHashed(uint a_hashValue)
    {
        List.ForEach((row)=>a_hashValue = calcSecureHashedRow(row, a_hashValue));
        
        return a_hashValue;
    }
    
    private static void SetFieldValues(l_ProductFreeGacha row, Dictionary<string, int> posDic, string[] values)
    {
        // All three columns are hashed. Convert.ToInt32 throws FormatException on non-numeric
        // text.
        row.ProductId = Convert.ToInt32(values[posDic["ProductId"]]); secureHashedValue ^=(uint) row.ProductId;
        row.Delay = Convert.ToInt32(values[posDic["Delay"]]); secureHashedValue ^=(uint) row.Delay;
        row.RewardCount = Convert.ToInt32(values[posDic["RewardCount"]]); secureHashedValue ^=(uint) row.RewardCount;
    }
    
    /// <summary>
    /// For ProductId 5, Delay 3 and RewardCount 1, 5^3 = 6 and 6^1 = 7, so the row flips the
    /// checksum by 7. This method must stay in step with SetFieldValues.
    /// </summary>
    private static uint calcSecureHashedRow(l_ProductFreeGacha row, uint a_hashValue)
    {
        a_hashValue ^= (uint)row.ProductId;
        a_hashValue ^= (uint)row.Delay;
        a_hashValue ^= (uint)row.RewardCount;

        return a_hashValue;
    }

}
