/*
 * Loads inventory tab size rows from CSV text into the static List, using the same XOR checksum
 * scheme as the other tables over Order, TabSize, CostType and CostCount. GetInventorySize adds a
 * base size read from l_SystemVariable to the TabSize of every row whose Order is at or below the
 * requested order. Both List and l_SystemVariable.List must be loaded before GetInventorySize is
 * called.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using ZENVIRIX;


[Serializable]
[Table("l_InvenTabSize")]
public class l_InvenTabSize
{
	[SerializeField] [PacketSerializeField] private int id;
	[SerializeField] [PacketSerializeField] private int order;
	[SerializeField] [PacketSerializeField] private int tabSize;
	[SerializeField] [PacketSerializeField] private ItemSubCategory costType;
	[SerializeField] [PacketSerializeField] private int costCount;
	
	[Key]
	[DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
	[Column(Order=0)]
	public int Id {
		get { return id; }
		set { id = value; }
	}
	public int Order {
		get { return order; }
		set { order = value; }
	}
	public int TabSize {
		get { return tabSize; }
		set { tabSize = value; }
	}
	public ItemSubCategory CostType {
		get { return costType; }
		set { costType = value; }
	}
	public int CostCount {
		get { return costCount; }
		set { costCount = value; }
	}
	
	
	// 보안 처리 예제 2
	private static uint secureHashedValue;
	/// <summary>
	/// True only while the stored checksum matches one rebuilt from the current rows.
	/// </summary>
	public static bool verifySecure()
	{	
		uint hashValue = (uint)(-306674912 ^ typeof(l_InvenTabSize).Name.GetHashCode());
		return secureHashedValue == calcSecureHashed(hashValue);
	}
	public static void AddToForSecure(l_InvenTabSize a_item)
	{		
		secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
		List.Add(a_item);
	}
	public static void RemoveAt( int idx )
	{
		// Indexes at or past the end are ignored; a negative index reaches List.RemoveAt and
		// throws.
		if ( List.Count <= idx )	return;
		
		List.RemoveAt( idx );
		secureHashedValue = (uint)(-306674912 ^ typeof(l_InvenTabSize).Name.GetHashCode());
		secureHashedValue = calcSecureHashed(secureHashedValue);
	}
	
	public static List<l_InvenTabSize> List { get; set; }
	
	public static void LoadFromCSV(string csv) {
	    List<l_InvenTabSize> list = new List<l_InvenTabSize>();

	    using (StringReader reader = new StringReader(csv))
        {
            string header = reader.ReadLine();
            Dictionary<string, int> posDic = new Dictionary<string, int>();
            int pos = 0;
            // Header names become column positions, so columns may be reordered in the CSV.
            header.Split(',').ToList().ForEach(s => posDic[s] = pos++);

			secureHashedValue = (uint)(-306674912 ^ typeof(l_InvenTabSize).Name.GetHashCode());

            while (true)
            {
                string line = reader.ReadLine();
                // Parsing stops at the first blank line.
                if (String.IsNullOrEmpty(line)) break;

                var row = new l_InvenTabSize();
                l_InvenTabSize.SetFieldValues(row, posDic, line.Split(','));
                list.Add(row);
            }
        }

	    List = list;
	}
	private static uint calcSecureHashed(uint a_hashValue) {
		List.ForEach(row => { a_hashValue = calcSecureHashedRow(row, a_hashValue); });			
		return a_hashValue;
	}

	private static void SetFieldValues(l_InvenTabSize row, Dictionary<string, int> posDic, string[] values)
    {
    	row.Id = Convert.ToInt32(values[posDic["Id"]]);
		row.Order = Convert.ToInt32(values[posDic["Order"]]);
		secureHashedValue ^= (uint)row.Order;	// 보안 처리 예제 1  (해시값에 필드값을 XOR)	
		row.TabSize = Convert.ToInt32(values[posDic["TabSize"]]);
		secureHashedValue ^= (uint)row.TabSize;	// 보안 처리 예제 1  (해시값에 필드값을 XOR)	
		// CostType is parsed by name or number into ItemSubCategory; an unknown name throws
		// ArgumentException.
		row.CostType = (ItemSubCategory)(int)Enum.Parse(typeof(ItemSubCategory), values[posDic["CostType"]]);
		secureHashedValue ^= (uint)row.CostType;	// 보안 처리 예제 1  (해시값에 필드값을 XOR)	
		row.CostCount = Convert.ToInt32(values[posDic["CostCount"]]);
		secureHashedValue ^= (uint)row.CostCount;	// 보안 처리 예제 1  (해시값에 필드값을 XOR)	
    }

	/// <summary>
	/// Covers the same four fields that SetFieldValues XORs while loading, so verifySecure holds
	/// right after LoadFromCSV.
	/// </summary>
	private static uint calcSecureHashedRow(l_InvenTabSize row, uint a_hashValue) {
		a_hashValue ^= (uint)row.Order;
		a_hashValue ^= (uint)row.TabSize;
		a_hashValue ^= (uint)row.CostType;
		a_hashValue ^= (uint)row.CostCount;
		return a_hashValue;
	}
	
	/// <summary>
	/// Example: with base 30 and rows of Order 1/TabSize 10 and Order 2/TabSize 20, order 1 gives
	/// 40, order 2 gives 60 and order 0 gives 30. Rows are summed regardless of their position in
	/// List.
	/// </summary>
	public static int GetInventorySize( int order )
	{
		int size = 0;
		
		l_SystemVariable inventorySize = l_SystemVariable.List.Find(e => e.Id == (int)SYSTEM_VARIABLE.InvenstorySize);
		// The entry's Data string must parse as an int, or Int32.Parse throws.
		size += System.Int32.Parse(inventorySize.Data);
		
        foreach (l_InvenTabSize it in l_InvenTabSize.List)
        {
			// Order is compared inclusively, so a tab counts once its own order is reached.
			if( order >= it.Order )
				size += it.TabSize;
        }
		
		return size;
	}
}
