/*
 * Loads inventory filter rows from CSV text into the static List and keeps an XOR checksum over
 * six fields of every row. These are FilterValue, Maintab, Subtab and the three enum fields
 * Maincategory, Subcategory and BodyType. Enum cells are read with Enum.Parse, and their
 * underlying numbers enter the checksum. LoadFromCSV seeds and fills the checksum, AddToForSecure
 * and RemoveAt keep it matched to List, and verifySecure recomputes it to compare. Id, FilterType
 * and Tabname are parsed but not covered.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using ZENVIRIX;


[Serializable]
[Table("l_InvenFilter")]
public class l_InvenFilter
{
	[SerializeField] [PacketSerializeField] private int id;
	[SerializeField] [PacketSerializeField] private string filterType;
	[SerializeField] [PacketSerializeField] private int filterValue;
	[SerializeField] [PacketSerializeField] private int maintab;
	[SerializeField] [PacketSerializeField] private int subtab;
	[SerializeField] [PacketSerializeField] private string tabname;
	[SerializeField] [PacketSerializeField] private ItemMainCategory maincategory;
	[SerializeField] [PacketSerializeField] private ItemSubCategory subcategory;
	[SerializeField] [PacketSerializeField] private BodyType bodyType;
	
	[Key]
	[DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
	[Column(Order=0)]
	public int Id {
		get { return id; }
		set { id = value; }
	}
	public string FilterType {
		get { return filterType; }
		set { filterType = value; }
	}
	public int FilterValue {
		get { return filterValue; }
		set { filterValue = value; }
	}
	public int Maintab {
		get { return maintab; }
		set { maintab = value; }
	}
	public int Subtab {
		get { return subtab; }
		set { subtab = value; }
	}
	public string Tabname {
		get { return tabname; }
		set { tabname = value; }
	}
	public ItemMainCategory Maincategory {
		get { return maincategory; }
		set { maincategory = value; }
	}
	public ItemSubCategory Subcategory {
		get { return subcategory; }
		set { subcategory = value; }
	}
	public BodyType BodyType {
		get { return bodyType; }
		set { bodyType = value; }
	}
	
	// 보안 처리 예제 2
	private static uint secureHashedValue;
	/// <summary>
	/// True only when the seed XORed with the six covered fields of every row in List equals the
	/// stored checksum.
	/// </summary>
	public static bool verifySecure()
	{	
		uint hashValue = (uint)(-306674912 ^ typeof(l_InvenFilter).Name.GetHashCode());
		return secureHashedValue == calcSecureHashed(hashValue);
	}
	public static void AddToForSecure(l_InvenFilter a_item)
	{		
		// Updates the checksum before the add; List must already be loaded, or the add throws on
		// null.
		secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
		List.Add(a_item);
	}
	public static void RemoveAt( int idx )
	{
		// Indexes at or past the end are ignored; a negative index reaches List.RemoveAt and
		// throws.
		if ( List.Count <= idx )	return;
		
		List.RemoveAt( idx );
		secureHashedValue = (uint)(-306674912 ^ typeof(l_InvenFilter).Name.GetHashCode());
		secureHashedValue = calcSecureHashed(secureHashedValue);
	}

	public static List<l_InvenFilter> List { get; set; }

	public static void LoadFromCSV(string csv)
	{
	    List<l_InvenFilter> list = new List<l_InvenFilter>();

	    using (StringReader reader = new StringReader(csv))
        {
            string header = reader.ReadLine();
            Dictionary<string, int> posDic = new Dictionary<string, int>();
            int pos = 0;
            // Column positions come from the header, so SetFieldValues finds each cell by name.
            header.Split(',').ToList().ForEach(s => posDic[s] = pos++);

			// Seeds the checksum before rows are parsed, matching the start value used by
			// verifySecure and RemoveAt.
			secureHashedValue = (uint)(-306674912 ^ typeof(l_InvenFilter).Name.GetHashCode());

            while (true)
            {
                string line = reader.ReadLine();
                // A blank line ends the table; later lines are skipped.
                if (String.IsNullOrEmpty(line)) break;

                var row = new l_InvenFilter();
                l_InvenFilter.SetFieldValues(row, posDic, line.Split(','));
                list.Add(row);
            }
        }

	    // Assigned only after the loop finishes, so a parse error leaves the previous List in
	    // place.
	    List = list;
	}
	private static uint calcSecureHashed(uint a_hashValue) {
		List.ForEach(row => { a_hashValue = calcSecureHashedRow(row, a_hashValue); });			
		return a_hashValue;
	}
	
	private static void SetFieldValues(l_InvenFilter row, Dictionary<string, int> posDic, string[] values)
    {
    	row.Id = Convert.ToInt32(values[posDic["Id"]]);
    	row.FilterType = values[posDic["FilterType"]].Replace("{comma}", ",");
		row.FilterValue = Convert.ToInt32(values[posDic["FilterValue"]]);
		secureHashedValue ^= (uint)row.FilterValue;	// 보안 처리 예제 1  (해시값에 필드값을 XOR)	
		row.Maintab = Convert.ToInt32(values[posDic["Maintab"]]);
		secureHashedValue ^= (uint)row.Maintab;	// 보안 처리 예제 1  (해시값에 필드값을 XOR)	
		row.Subtab = Convert.ToInt32(values[posDic["Subtab"]]);
		secureHashedValue ^= (uint)row.Subtab;	// 보안 처리 예제 1  (해시값에 필드값을 XOR)	
		row.Tabname = values[posDic["Tabname"]].Replace("{comma}", ",");
		// Enum.Parse accepts a member name or a numeric string and matches names case-sensitively;
		// an unknown name throws ArgumentException. The result is cast through int back to the
		// enum type.
		row.Maincategory = (ItemMainCategory)(int)Enum.Parse(typeof(ItemMainCategory), values[posDic["Maincategory"]]);
		secureHashedValue ^= (uint)row.Maincategory;	// 보안 처리 예제 1  (해시값에 필드값을 XOR)	
		row.Subcategory = (ItemSubCategory)(int)Enum.Parse(typeof(ItemSubCategory), values[posDic["Subcategory"]]);
		secureHashedValue ^= (uint)row.Subcategory;	// 보안 처리 예제 1  (해시값에 필드값을 XOR)	
		row.BodyType = (BodyType)(int)Enum.Parse(typeof(BodyType), values[posDic["BodyType"]]);
		secureHashedValue ^= (uint)row.BodyType;	// 보안 처리 예제 1  (해시값에 필드값을 XOR)	
    }

	/// <summary>
	/// Must list the same six fields as SetFieldValues. For example, FilterValue 4 and Maintab 1
	/// with the rest 0 turn seed s into s ^ 5.
	/// </summary>
	private static uint calcSecureHashedRow(l_InvenFilter row, uint a_hashValue) {
		a_hashValue ^= (uint)row.FilterValue;
		a_hashValue ^= (uint)row.Maintab;
		a_hashValue ^= (uint)row.Subtab;
		a_hashValue ^= (uint)row.Maincategory;
		a_hashValue ^= (uint)row.Subcategory;
		a_hashValue ^= (uint)row.BodyType;
		return a_hashValue;
	}
}
