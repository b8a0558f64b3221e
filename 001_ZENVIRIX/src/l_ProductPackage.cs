/*
 * Loads rows giving an item ID and count per product ID from CSV into the static List, XORing all
 * three integers into a checksum seeded from the type name. verifySecure rebuilds the checksum
 * over List and compares it with the stored value. AddToForSecure and RemoveAt keep the stored
 * value in step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;


[Serializable]
[Table("l_ProductPackage")]
public class l_ProductPackage
{
	public l_ProductPackage(){}
	
	[field: UnityEngine.SerializeField][field: ZENVIRIX.PacketSerializeField] private int productId;
	[field: UnityEngine.SerializeField][field: ZENVIRIX.PacketSerializeField] private int itemId;
	[field: ZENVIRIX.PacketSerializeField] [field: UnityEngine.SerializeField] private int itemCount;

    [Key]
    [DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
    [Column(Order=0)]
    public int ProductId 
	{
		get{return productId;}
		set{productId = value;}
	}

    /// <summary>
    /// ProductId and ItemId together form a composite key, ordered 0 then 1, so one product can
    /// list several items.
    /// </summary>
    [Key]
    [DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
    [Column(Order=1)]
    public int ItemId 
	{
		get{return itemId;}
		set{itemId = value;}
	}
	public int ItemCount 
	{
		get{return itemCount;}
		set{itemCount = value;}
	}
	
    static uint secureHashedValue = 0;

    /// <summary>
    /// Returns false once any row in List has been edited through its setters since loading.
    /// </summary>
    public static bool verifySecure()
    {
        uint securehash = (uint)(0xEDB88320 ^ typeof(l_ProductPackage).Name.GetHashCode());
        return secureHashedValue == calcSecureHashed(securehash);
    }

    /// <summary>
    /// Hashes the row into the stored value first and then appends it, so List must not be null.
    /// </summary>
    public static void AddToForSecure(l_ProductPackage a_item)
    {
        secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
        List.Add(a_item);
    }

    public static void RemoveAt(int idx)
    {
        // An index at or past Count is a silent no-op, while a negative index makes List.RemoveAt
        // throw. The checksum is then rebuilt from the seed.
        if(List.Count <= idx)
            return;

        List.RemoveAt(idx);
        secureHashedValue = (uint)(0xEDB88320 ^ typeof(l_ProductPackage).Name.GetHashCode());
        secureHashedValue = calcSecureHashed(secureHashedValue);
        
    }
    
    static public List<l_ProductPackage> List { get; set; }
	static public void LoadFromCSV(string csv)
	{
        List<l_ProductPackage> newList = new List<l_ProductPackage>();
        using (System.IO.StringReader sr = new System.IO.StringReader(csv))
        {
            string readLine = sr.ReadLine();

            Dictionary<string, int> posDic = new Dictionary<string, int>();
            int i = 0;
            // Builds the header map that SetFieldValues uses to find columns by name.
            readLine.Split(',').ToList().ForEach((s) => posDic[s] = i++);
            
            secureHashedValue = (uint)(0xEDB88320 ^ typeof(l_ProductPackage).Name.GetHashCode());
            while (true)
            {
                string lineText = sr.ReadLine();
                if (string.IsNullOrEmpty(lineText)) break;

                l_ProductPackage item = new l_ProductPackage();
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
    
    private static void SetFieldValues(l_ProductPackage row, Dictionary<string, int> posDic, string[] values)
    {
        // Every column is hashed as it is parsed. Non-numeric text throws FormatException.
        row.ProductId = Convert.ToInt32(values[posDic["ProductId"]]); secureHashedValue ^=(uint) row.ProductId;
        row.ItemId = Convert.ToInt32(values[posDic["ItemId"]]); secureHashedValue ^=(uint) row.ItemId;
        row.ItemCount = Convert.ToInt32(values[posDic["ItemCount"]]); secureHashedValue ^=(uint) row.ItemCount;
    }
    
    /// <summary>
    /// For ProductId 4, ItemId 2 and ItemCount 1, 4^2 = 6 and 6^1 = 7. The fields here must match
    /// SetFieldValues.
    /// </summary>
    private static uint calcSecureHashedRow(l_ProductPackage row, uint a_hashValue)
    {
        a_hashValue ^= (uint)row.ProductId;
        a_hashValue ^= (uint)row.ItemId;
        a_hashValue ^= (uint)row.ItemCount;

        return a_hashValue;
    }

}
