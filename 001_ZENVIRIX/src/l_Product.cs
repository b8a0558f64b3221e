/*
 * Holds one product row and, as static state, the whole table parsed from CSV text along with a
 * running XOR checksum over the row's numeric and enum fields. LoadFromCSV maps header names to
 * column positions and seeds the checksum from the type name. It then has SetFieldValues parse
 * each row and fold the row's values into the checksum. verifySecure rebuilds the checksum from
 * the same seed over List and compares the two values. AddToForSecure and RemoveAt keep the stored
 * value in step with changes to the list. Setting a property directly is not tracked, so an edited
 * row makes verifySecure return false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;


/// <summary>
/// Serializable, and the Table attribute names the l_Product table for DataAnnotations schema
/// mapping.
/// </summary>
[Serializable]
[Table("l_Product")]
public class l_Product
{
	public l_Product(){}
	
	/// <summary>
	/// Unity's SerializeField lets Unity serialize these private backing fields. The string fields
	/// productName, productDesc and icon never enter the checksum.
	/// </summary>
	[field: UnityEngine.SerializeField][field: ZENVIRIX.PacketSerializeField] private int productId;
	[field: ZENVIRIX.PacketSerializeField] [field: UnityEngine.SerializeField] private string productName;
	[field: ZENVIRIX.PacketSerializeField] [field: UnityEngine.SerializeField] private string productDesc;
	[field: UnityEngine.SerializeField] [field: ZENVIRIX.PacketSerializeField] private ProductType productType;
	[field: UnityEngine.SerializeField] [field: ZENVIRIX.PacketSerializeField] private ItemMainCategory mainCategory;
	[field: ZENVIRIX.PacketSerializeField] [field: UnityEngine.SerializeField] private ItemSubCategory subCategory;
	[field: UnityEngine.SerializeField] [field: ZENVIRIX.PacketSerializeField] private int itemId;
	[field: UnityEngine.SerializeField] [field: ZENVIRIX.PacketSerializeField] private int itemCount;
	[field: UnityEngine.SerializeField] [field: ZENVIRIX.PacketSerializeField] private ItemSubCategory moneyType;
	[field: UnityEngine.SerializeField] [field: ZENVIRIX.PacketSerializeField] private int moneyAmount;
	[field: UnityEngine.SerializeField] [field: ZENVIRIX.PacketSerializeField] private int discount;
	[field: UnityEngine.SerializeField] [field: ZENVIRIX.PacketSerializeField] private int moneyExtraAmount;
	[field: UnityEngine.SerializeField] [field: ZENVIRIX.PacketSerializeField] private int eventLabel;
	[field: ZENVIRIX.PacketSerializeField] [field: UnityEngine.SerializeField] private EBuyExtraAction extraAction;
	[field: ZENVIRIX.PacketSerializeField] [field: UnityEngine.SerializeField] private string icon;
	[field: UnityEngine.SerializeField] [field: ZENVIRIX.PacketSerializeField] private int multipleValue;
	[field: UnityEngine.SerializeField] [field: ZENVIRIX.PacketSerializeField] private int chinaGoldReward;

    /// <summary>
    /// ProductId is the table key. DatabaseGeneratedOption.None means its values come from the data
    /// and are not generated by the database.
    /// </summary>
    [Key]
    [DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
    [Column(Order=0)]
    public int ProductId 
	{
		get{return productId;}
		set{productId = value;}
	}
	public string ProductName 
	{
		get{return productName;}
		set{productName = value;}
	}
	public string ProductDesc 
	{
		get{return productDesc;}
		set{productDesc = value;}
	}
	public ProductType ProductType 
	{
		get{return productType;}
		set{productType = value;}
	}
	public ItemMainCategory MainCategory 
	{
		get{return mainCategory;}
		set{mainCategory = value;}
	}
	public ItemSubCategory SubCategory 
	{
		get{return subCategory;}
		set{subCategory = value;}
	}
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
	public ItemSubCategory MoneyType 
	{
		get{return moneyType;}
		set{moneyType = value;}
	}
	public int MoneyAmount 
	{
		get{return moneyAmount;}
		set{moneyAmount = value;}
	}
	public int Discount 
	{
		get{return discount;}
		set{discount = value;}
	}
	public int MoneyExtraAmount 
	{
		get{return moneyExtraAmount;}
		set{moneyExtraAmount = value;}
	}
	public int EventLabel 
	{
		get{return eventLabel;}
		set{eventLabel = value;}
	}
	public EBuyExtraAction ExtraAction 
	{
		get{return extraAction;}
		set{extraAction = value;}
	}
	public string Icon 
	{
		get{return icon;}
		set{icon = value;}
	}
	public int MultipleValue 
	{
		get{return multipleValue;}
		set{multipleValue = value;}
	}
	public int ChinaGoldReward 
	{
		get{return chinaGoldReward;}
		set{chinaGoldReward = value;}
	}
	
    /// <summary>
    /// Running XOR of the seed and every hashed field of every row in List. It is only as current
    /// as the last LoadFromCSV, AddToForSecure or RemoveAt.
    /// </summary>
    static uint secureHashedValue = 0;

    /// <summary>
    /// The seed is recomputed here the same way LoadFromCSV computes it, so it only has to agree
    /// within one run. XOR ignores order, so reordering List keeps the result true.
    /// </summary>
    public static bool verifySecure()
    {
        uint securehash = (uint)(0xEDB88320 ^ typeof(l_Product).Name.GetHashCode());
        return secureHashedValue == calcSecureHashed(securehash);
    }

    /// <summary>
    /// XORs the row into the stored value before appending it, so List must already be set. Editing
    /// the row later breaks the match.
    /// </summary>
    public static void AddToForSecure(l_Product a_item)
    {
        secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
        List.Add(a_item);
    }

    /// <summary>
    /// An index at or past Count is ignored silently. A negative index passes the check, and
    /// List.RemoveAt then throws ArgumentOutOfRangeException. After a removal, the checksum is
    /// rebuilt from the seed over the remaining rows.
    /// </summary>
    public static void RemoveAt(int idx)
    {
        if(List.Count <= idx)
            return;

        List.RemoveAt(idx);
        secureHashedValue = (uint)(0xEDB88320 ^ typeof(l_Product).Name.GetHashCode());
        secureHashedValue = calcSecureHashed(secureHashedValue);
        
    }
    
    /// <summary>
    /// Shared table that the checksum methods read. It stays null until LoadFromCSV or an outside
    /// assignment sets it.
    /// </summary>
    static public List<l_Product> List { get; set; }
	static public void LoadFromCSV(string csv)
	{
        List<l_Product> newList = new List<l_Product>();
        using (System.IO.StringReader sr = new System.IO.StringReader(csv))
        {
            string readLine = sr.ReadLine();

            // Header names map to column positions, so "ProductId,ProductName" gives ProductId→0
            // and ProductName→1. A repeated name keeps its last position. Empty csv text leaves
            // readLine null, and Split then throws NullReferenceException.
            Dictionary<string, int> posDic = new Dictionary<string, int>();
            int i = 0;
            readLine.Split(',').ToList().ForEach((s) => posDic[s] = i++);
            
            // Resets the checksum to the seed before any row is parsed, because SetFieldValues
            // XORs into it directly.
            secureHashedValue = (uint)(0xEDB88320 ^ typeof(l_Product).Name.GetHashCode());
            while (true)
            {
                string lineText = sr.ReadLine();
                // Reading stops at the end of the text or at the first empty line, so rows after a
                // blank line are dropped.
                if (string.IsNullOrEmpty(lineText)) break;

                l_Product item = new l_Product();
                SetFieldValues(item, posDic, lineText.Split(','));
                newList.Add(item);
            }
        }

        // List is replaced only after every row has parsed. A row that throws leaves the old List
        // in place.
        List = newList;
    }

    private static uint calcSecureHashed(uint a_hashValue)
    {
        List.ForEach((row)=>a_hashValue = calcSecureHashedRow(row, a_hashValue));
        
        return a_hashValue;
    }
    
    private static void SetFieldValues(l_Product row, Dictionary<string, int> posDic, string[] values)
    {
        // A missing header throws KeyNotFoundException, a short row throws
        // IndexOutOfRangeException, and non-numeric text throws FormatException. The uint cast
        // keeps the bit pattern in the default unchecked context, so -1 is XORed as 0xFFFFFFFF.
        row.ProductId = Convert.ToInt32(values[posDic["ProductId"]]); secureHashedValue ^=(uint) row.ProductId;
        // The row is split on commas, so commas inside text are written as {comma}; "Sword{comma}
        // Shield" becomes "Sword, Shield".
        row.ProductName = values[posDic["ProductName"]].Replace("{comma}", ",");
        row.ProductDesc = values[posDic["ProductDesc"]].Replace("{comma}", ",");
        // Enum.Parse accepts a member name or its number as text, case-sensitively, and throws
        // ArgumentException for anything else.
        row.ProductType = (ProductType)(int)Enum.Parse(typeof(ProductType), values[posDic["ProductType"]]); secureHashedValue ^=(uint) row.ProductType;
        row.MainCategory = (ItemMainCategory)(int)Enum.Parse(typeof(ItemMainCategory), values[posDic["MainCategory"]]); secureHashedValue ^=(uint) row.MainCategory;
        row.SubCategory = (ItemSubCategory)(int)Enum.Parse(typeof(ItemSubCategory), values[posDic["SubCategory"]]); secureHashedValue ^=(uint) row.SubCategory;
        row.ItemId = Convert.ToInt32(values[posDic["ItemId"]]); secureHashedValue ^=(uint) row.ItemId;
        row.ItemCount = Convert.ToInt32(values[posDic["ItemCount"]]); secureHashedValue ^=(uint) row.ItemCount;
        // MoneyType is parsed with the same enum type as SubCategory.
        row.MoneyType = (ItemSubCategory)(int)Enum.Parse(typeof(ItemSubCategory), values[posDic["MoneyType"]]); secureHashedValue ^=(uint) row.MoneyType;
        row.MoneyAmount = Convert.ToInt32(values[posDic["MoneyAmount"]]); secureHashedValue ^=(uint) row.MoneyAmount;
        row.Discount = Convert.ToInt32(values[posDic["Discount"]]); secureHashedValue ^=(uint) row.Discount;
        row.MoneyExtraAmount = Convert.ToInt32(values[posDic["MoneyExtraAmount"]]); secureHashedValue ^=(uint) row.MoneyExtraAmount;
        row.EventLabel = Convert.ToInt32(values[posDic["EventLabel"]]); secureHashedValue ^=(uint) row.EventLabel;
        row.ExtraAction = (EBuyExtraAction)(int)Enum.Parse(typeof(EBuyExtraAction), values[posDic["ExtraAction"]]); secureHashedValue ^=(uint) row.ExtraAction;
        row.Icon = values[posDic["Icon"]].Replace("{comma}", ",");
        row.MultipleValue = Convert.ToInt32(values[posDic["MultipleValue"]]); secureHashedValue ^=(uint) row.MultipleValue;
        row.ChinaGoldReward = Convert.ToInt32(values[posDic["ChinaGoldReward"]]); secureHashedValue ^=(uint) row.ChinaGoldReward;
    }
    
    /// <summary>
    /// This method must XOR exactly the fields that SetFieldValues folds in, or a freshly loaded
    /// table fails verifySecure. Adding a hashed column means changing both methods.
    /// </summary>
    private static uint calcSecureHashedRow(l_Product row, uint a_hashValue)
    {
        a_hashValue ^= (uint)row.ProductId;
        a_hashValue ^= (uint)row.ProductType;
        a_hashValue ^= (uint)row.MainCategory;
        a_hashValue ^= (uint)row.SubCategory;
        a_hashValue ^= (uint)row.ItemId;
        a_hashValue ^= (uint)row.ItemCount;
        a_hashValue ^= (uint)row.MoneyType;
        a_hashValue ^= (uint)row.MoneyAmount;
        a_hashValue ^= (uint)row.Discount;
        a_hashValue ^= (uint)row.MoneyExtraAmount;
        a_hashValue ^= (uint)row.EventLabel;
        a_hashValue ^= (uint)row.ExtraAction;
        a_hashValue ^= (uint)row.MultipleValue;
        a_hashValue ^= (uint)row.ChinaGoldReward;

        return a_hashValue;
    }

}
