/*
 * Loads rows linking a group, a product ID and an arena number from CSV into the static List,
 * XORing all four integer columns into a checksum seeded from the type name. verifySecure rebuilds
 * the checksum over List and compares it with the stored value. AddToForSecure and RemoveAt keep
 * the two in step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;


[Serializable]
[Table("l_ProductGroup")]
public class l_ProductGroup
{
	public l_ProductGroup(){}
	
	[field: UnityEngine.SerializeField][field: ZENVIRIX.PacketSerializeField] private int iD;
	[field: ZENVIRIX.PacketSerializeField] [field: UnityEngine.SerializeField] private int groupId;
	[field: ZENVIRIX.PacketSerializeField] [field: UnityEngine.SerializeField] private int productID;
	[field: UnityEngine.SerializeField] [field: ZENVIRIX.PacketSerializeField] private int arena;

    /// <summary>
    /// ID is the key and is supplied by the data.
    /// </summary>
    [Key]
    [DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
    [Column(Order=0)]
    public int ID 
	{
		get{return iD;}
		set{iD = value;}
	}
	public int GroupId 
	{
		get{return groupId;}
		set{groupId = value;}
	}
	public int ProductID 
	{
		get{return productID;}
		set{productID = value;}
	}
	public int Arena 
	{
		get{return arena;}
		set{arena = value;}
	}
	
    /// <summary>
    /// Running XOR over all four columns of every row. It is reset to the seed on each load.
    /// </summary>
    static uint secureHashedValue = 0;

    public static bool verifySecure()
    {
        // XOR ignores order, so reordering List does not change the result. Editing a row's
        // property does change it.
        uint securehash = (uint)(0xEDB88320 ^ typeof(l_ProductGroup).Name.GetHashCode());
        return secureHashedValue == calcSecureHashed(securehash);
    }

    /// <summary>
    /// List must be set before this is called, because the row is hashed and then appended.
    /// </summary>
    public static void AddToForSecure(l_ProductGroup a_item)
    {
        secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
        List.Add(a_item);
    }

    public static void RemoveAt(int idx)
    {
        // An out-of-range index at or past Count returns silently. After a removal, the checksum
        // is rebuilt over the remaining rows.
        if(List.Count <= idx)
            return;

        List.RemoveAt(idx);
        secureHashedValue = (uint)(0xEDB88320 ^ typeof(l_ProductGroup).Name.GetHashCode());
        secureHashedValue = calcSecureHashed(secureHashedValue);
        
    }
    
    static public List<l_ProductGroup> List { get; set; }
	static public void LoadFromCSV(string csv)
	{
        List<l_ProductGroup> newList = new List<l_ProductGroup>();
        using (System.IO.StringReader sr = new System.IO.StringReader(csv))
        {
            string readLine = sr.ReadLine();

            Dictionary<string, int> posDic = new Dictionary<string, int>();
            int i = 0;
            // Maps header names to indices, so "ID,GroupId,ProductID,Arena" gives 0 to 3 in that
            // order. A duplicated name keeps the later index.
            readLine.Split(',').ToList().ForEach((s) => posDic[s] = i++);
            
            secureHashedValue = (uint)(0xEDB88320 ^ typeof(l_ProductGroup).Name.GetHashCode());
            while (true)
            {
                string lineText = sr.ReadLine();
                // Reading stops at the first empty line or at the end of the text.
                if (string.IsNullOrEmpty(lineText)) break;

                l_ProductGroup item = new l_ProductGroup();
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
    
    private static void SetFieldValues(l_ProductGroup row, Dictionary<string, int> posDic, string[] values)
    {
        // A missing column throws KeyNotFoundException, and a short row throws
        // IndexOutOfRangeException.
        row.ID = Convert.ToInt32(values[posDic["ID"]]); secureHashedValue ^=(uint) row.ID;
        row.GroupId = Convert.ToInt32(values[posDic["GroupId"]]); secureHashedValue ^=(uint) row.GroupId;
        row.ProductID = Convert.ToInt32(values[posDic["ProductID"]]); secureHashedValue ^=(uint) row.ProductID;
        row.Arena = Convert.ToInt32(values[posDic["Arena"]]); secureHashedValue ^=(uint) row.Arena;
    }
    
    /// <summary>
    /// For ID 1, GroupId 2, ProductID 3 and Arena 0, 1^2 = 3, 3^3 = 0 and 0^0 = 0, so this row
    /// leaves the checksum unchanged.
    /// </summary>
    private static uint calcSecureHashedRow(l_ProductGroup row, uint a_hashValue)
    {
        a_hashValue ^= (uint)row.ID;
        a_hashValue ^= (uint)row.GroupId;
        a_hashValue ^= (uint)row.ProductID;
        a_hashValue ^= (uint)row.Arena;

        return a_hashValue;
    }

}
