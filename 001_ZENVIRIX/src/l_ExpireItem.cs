/*
 * Loads rows of three integers (Type, ItemId, ExceptBotMatch) from CSV text into the static List,
 * where Type and ItemId are declared as a composite key. A running XOR checksum in
 * secureHashedValue is seeded by LoadFromCSV, built up field by field in SetFieldValues, extended
 * by AddToForSecure and rebuilt by RemoveAt. verifySecure refolds List from the seed and compares.
 * LoadFromCSV must run before the others, because they read List.
 */
using System.Linq;
using UnityEngine;
using ZENVIRIX;

[System.Serializable, Table("l_ExpireItem")]
public class l_ExpireItem
{
    [PacketSerializeField, SerializeField] private int type;
    [PacketSerializeField, SerializeField] private int itemId;
    [PacketSerializeField, SerializeField] private int exceptBotMatch;
    
    private static uint secureHashedValue;
	
	public l_ExpireItem()
	{
	}
	
	[DatabaseGenerated(DatabaseGeneratedOption.None), Key, Column(Order=0)]
	public int Type 
	{ 
		get{ return type; }
		set{ type = value; }
	}
	
	[DatabaseGenerated(DatabaseGeneratedOption.None), Key, Column(Order=1)]
	public int ItemId 
	{ 
		get{ return itemId; }
		set{ itemId = value; }
	}
	
	public int ExceptBotMatch 
	{ 
		get{ return exceptBotMatch; }
		set{ exceptBotMatch = value; }
	}
	
	public static bool verifySecure()
    {
        uint cleanCheckValue = 0xEDB88320 ^ (uint)typeof(l_ExpireItem).Name.GetHashCode();
        // Matches only if every change to List went through AddToForSecure or RemoveAt, because a
        // direct edit to a row's fields changes the refold but not the stored value.
        return secureHashedValue == calcSecureHashed(cleanCheckValue);
    }
    
    public static void AddToForSecure(l_ExpireItem a_item)
    {
        // XOR does not depend on order, so folding the row here and then appending it equals
        // refolding the whole list.
        secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
        List.Add(a_item);
    }
    
    public static void RemoveAt(int idx)
    {
        // An index at or past Count returns silently, while a negative index throws inside
        // List.RemoveAt.
        if(List.Count <= idx)
            return;

        List.RemoveAt(idx);
        secureHashedValue = 0xEDB88320 ^ (uint)typeof(l_ExpireItem).Name.GetHashCode();
        secureHashedValue = calcSecureHashed(secureHashedValue);
    }
    
	public static System.Collections.Generic.List<l_ExpireItem> List{ get; set; }
	
	public static void LoadFromCSV(string csv){
		System.Collections.Generic.List<l_ExpireItem> list = new System.Collections.Generic.List<l_ExpireItem>();
		
		using(System.IO.StringReader reader = new System.IO.StringReader(csv)){
			string headerLine = reader.ReadLine();
			
			var posDic = new System.Collections.Generic.Dictionary<string, int>();
			int a = 0;
			// Maps header names to positions, so "Type,ItemId,ExceptBotMatch" gives 0, 1 and 2. A
			// duplicate name keeps its last position.
			headerLine.Split(',').ToList().ForEach(s => posDic[s] = a++);
			
			secureHashedValue = 0xEDB88320 ^ (uint)typeof(l_ExpireItem).Name.GetHashCode();

			while(true){
				string values = reader.ReadLine();
				// Loading ends at the first blank line or at the end of the text.
				if(string.IsNullOrEmpty(values)){
					break;
				}
				
				var item = new l_ExpireItem();
				
				SetFieldValues(item, posDic, values.Split(','));
				
			   list.Add(item);
				}
		   }
        // A parse exception leaves the old List in place.
        List = list;
	}
	
	private static uint calcSecureHashed(uint a_hashValue)
    {
        List.ForEach(delegate(l_ExpireItem row) { a_hashValue = calcSecureHashedRow(row, a_hashValue); } );
        
        return a_hashValue;
    }

   private static void SetFieldValues(l_ExpireItem row, System.Collections.Generic.Dictionary<string, int> posDic, string[] values)
	{
		row.Type = System.Convert.ToInt32(values[posDic["Type"]]);
		// Each field is XORed in as it is read, mirroring calcSecureHashedRow, so a complete load
		// leaves secureHashedValue equal to calcSecureHashed(seed). For example, Type 1, ItemId
		// 1001 and ExceptBotMatch 0 turn seed S into S^1^1001.
		secureHashedValue ^= (uint)row.Type;
		
		row.ItemId = System.Convert.ToInt32(values[posDic["ItemId"]]);
		secureHashedValue ^= (uint)row.ItemId;
		
		row.ExceptBotMatch = System.Convert.ToInt32(values[posDic["ExceptBotMatch"]]);
		secureHashedValue ^= (uint)row.ExceptBotMatch;
	}
   private static uint calcSecureHashedRow(l_ExpireItem row, uint a_hashValue)
    {
    	// Two identical rows cancel each other out. In the default unchecked context, a negative
    	// field such as -1 becomes 0xFFFFFFFF.
    	a_hashValue ^= (uint)row.Type;
    	a_hashValue ^= (uint)row.ItemId;
    	a_hashValue ^= (uint)row.ExceptBotMatch;
		return a_hashValue;
    }
	
}
