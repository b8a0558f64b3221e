/*
 * Loads rows describing how a product appears in a market (ID, price text, currency, description
 * and a stop-sale flag) from CSV into the static List. Only ProductId and MarketType feed the XOR
 * checksum seeded from the type name. The string columns and StopSale can therefore change without
 * affecting verifySecure. AddToForSecure and RemoveAt keep the stored checksum matched to List.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;


[Serializable]
[Table("l_ProductStore")]
public class l_ProductStore
{
	public l_ProductStore(){}
	
	[field: ZENVIRIX.PacketSerializeField] [field: UnityEngine.SerializeField] private int productId;
	[field: ZENVIRIX.PacketSerializeField] [field: UnityEngine.SerializeField] private int marketType;
	[field: UnityEngine.SerializeField] [field: ZENVIRIX.PacketSerializeField] private string marketPid;
	[field: UnityEngine.SerializeField] [field: ZENVIRIX.PacketSerializeField] private string defaultCurrency;
	[field: UnityEngine.SerializeField] [field: ZENVIRIX.PacketSerializeField] private string defaultPrice;
	[field: UnityEngine.SerializeField] [field: ZENVIRIX.PacketSerializeField] private bool stopSale;
	[field: UnityEngine.SerializeField] [field: ZENVIRIX.PacketSerializeField] private string marketDesc;

    [Key]
    [DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
    [Column(Order=0)]
    public int ProductId 
	{
		get{return productId;}
		set{productId = value;}
	}

    /// <summary>
    /// ProductId and MarketType together form a composite key, ordered 0 then 1, so one product can
    /// have one row per market type.
    /// </summary>
    [Key]
    [DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
    [Column(Order=1)]
    public int MarketType 
	{
		get{return marketType;}
		set{marketType = value;}
	}
	public string MarketPid 
	{
		get{return marketPid;}
		set{marketPid = value;}
	}
	public string DefaultCurrency 
	{
		get{return defaultCurrency;}
		set{defaultCurrency = value;}
	}
	public string DefaultPrice 
	{
		get{return defaultPrice;}
		set{defaultPrice = value;}
	}
	public bool StopSale 
	{
		get{return stopSale;}
		set{stopSale = value;}
	}
	public string MarketDesc 
	{
		get{return marketDesc;}
		set{marketDesc = value;}
	}
	
    /// <summary>
    /// Holds only the XOR of the seed with each row's ProductId and MarketType.
    /// </summary>
    static uint secureHashedValue = 0;

    public static bool verifySecure()
    {
        uint securehash = (uint)(0xEDB88320 ^ typeof(l_ProductStore).Name.GetHashCode());
        // Rebuilds the checksum from the seed over List. Edits to ProductId or MarketType make
        // this fail, but edits to the other fields do not.
        return secureHashedValue == calcSecureHashed(securehash);
    }

    public static void AddToForSecure(l_ProductStore a_item)
    {
        secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
        List.Add(a_item);
    }

    public static void RemoveAt(int idx)
    {
        if(List.Count <= idx)
            return;

        List.RemoveAt(idx);
        secureHashedValue = (uint)(0xEDB88320 ^ typeof(l_ProductStore).Name.GetHashCode());
        secureHashedValue = calcSecureHashed(secureHashedValue);
        
    }
    
    static public List<l_ProductStore> List { get; set; }
	static public void LoadFromCSV(string csv)
	{
        List<l_ProductStore> newList = new List<l_ProductStore>();
        using (System.IO.StringReader sr = new System.IO.StringReader(csv))
        {
            string readLine = sr.ReadLine();

            Dictionary<string, int> posDic = new Dictionary<string, int>();
            int i = 0;
            // Maps each header name to its column index. Empty csv text throws
            // NullReferenceException when Split is called.
            readLine.Split(',').ToList().ForEach((s) => posDic[s] = i++);
            
            secureHashedValue = (uint)(0xEDB88320 ^ typeof(l_ProductStore).Name.GetHashCode());
            while (true)
            {
                string lineText = sr.ReadLine();
                // A blank line or the end of the text ends the rows.
                if (string.IsNullOrEmpty(lineText)) break;

                l_ProductStore item = new l_ProductStore();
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
    
    private static void SetFieldValues(l_ProductStore row, Dictionary<string, int> posDic, string[] values)
    {
        // These two columns are the only ones hashed. Their uint casts keep negative values as
        // their bit patterns.
        row.ProductId = Convert.ToInt32(values[posDic["ProductId"]]); secureHashedValue ^=(uint) row.ProductId;
        row.MarketType = Convert.ToInt32(values[posDic["MarketType"]]); secureHashedValue ^=(uint) row.MarketType;
        // {comma} restores commas that could not be written literally in a comma-split row.
        row.MarketPid = values[posDic["MarketPid"]].Replace("{comma}", ",");
        row.DefaultCurrency = values[posDic["DefaultCurrency"]].Replace("{comma}", ",");
        row.DefaultPrice = values[posDic["DefaultPrice"]].Replace("{comma}", ",");
        // The flag is read as an integer first, so "0" gives false and any other integer, such as
        // "2", gives true. Text like "true" throws FormatException.
        row.StopSale = Convert.ToBoolean(Convert.ToInt32(values[posDic["StopSale"]]));
        row.MarketDesc = values[posDic["MarketDesc"]].Replace("{comma}", ",");
    }
    
    /// <summary>
    /// Must hash the same two fields that SetFieldValues folds in, or verifySecure fails right
    /// after a load.
    /// </summary>
    private static uint calcSecureHashedRow(l_ProductStore row, uint a_hashValue)
    {
        a_hashValue ^= (uint)row.ProductId;
        a_hashValue ^= (uint)row.MarketType;

        return a_hashValue;
    }

}
