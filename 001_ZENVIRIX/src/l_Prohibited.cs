/*
 * Loads rows of text with an integer filter value from CSV into the static List. Only Filter feeds
 * the XOR checksum seeded from the type name. verifySecure rebuilds the checksum over List and
 * compares it with the stored value. AddToForSecure and RemoveAt keep the stored value in step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;


[Serializable]
[Table("l_Prohibited")]
public class l_Prohibited
{
	public l_Prohibited(){}
	
	[field: ZENVIRIX.PacketSerializeField] [field: UnityEngine.SerializeField] private int id;
	[field: UnityEngine.SerializeField] [field: ZENVIRIX.PacketSerializeField] private string text;
	[field: ZENVIRIX.PacketSerializeField] [field: UnityEngine.SerializeField] private int filter;

    /// <summary>
    /// Id is the key and is supplied by the data. It is not part of the checksum.
    /// </summary>
    [Key]
    [DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
    [Column(Order=0)]
    public int Id 
	{
		get{return id;}
		set{id = value;}
	}
	public string Text 
	{
		get{return text;}
		set{text = value;}
	}
	public int Filter 
	{
		get{return filter;}
		set{filter = value;}
	}
	
    /// <summary>
    /// Holds the seed XORed with the Filter of every row.
    /// </summary>
    static uint secureHashedValue = 0;

    public static bool verifySecure()
    {
        uint securehash = (uint)(0xEDB88320 ^ typeof(l_Prohibited).Name.GetHashCode());
        return secureHashedValue == calcSecureHashed(securehash);
    }

    public static void AddToForSecure(l_Prohibited a_item)
    {
        secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
        List.Add(a_item);
    }

    /// <summary>
    /// An index at or past Count returns without change. Otherwise the row is removed and the
    /// checksum rebuilt over what remains.
    /// </summary>
    public static void RemoveAt(int idx)
    {
        if(List.Count <= idx)
            return;

        List.RemoveAt(idx);
        secureHashedValue = (uint)(0xEDB88320 ^ typeof(l_Prohibited).Name.GetHashCode());
        secureHashedValue = calcSecureHashed(secureHashedValue);
        
    }
    
    static public List<l_Prohibited> List { get; set; }
	static public void LoadFromCSV(string csv)
	{
        List<l_Prohibited> newList = new List<l_Prohibited>();
        using (System.IO.StringReader sr = new System.IO.StringReader(csv))
        {
            string readLine = sr.ReadLine();

            Dictionary<string, int> posDic = new Dictionary<string, int>();
            int i = 0;
            // Header names map to indices, so Id, Text and Filter can appear in any column order.
            readLine.Split(',').ToList().ForEach((s) => posDic[s] = i++);
            
            secureHashedValue = (uint)(0xEDB88320 ^ typeof(l_Prohibited).Name.GetHashCode());
            while (true)
            {
                string lineText = sr.ReadLine();
                // Parsing ends at the first empty line or at the end of the text.
                if (string.IsNullOrEmpty(lineText)) break;

                l_Prohibited item = new l_Prohibited();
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
    
    private static void SetFieldValues(l_Prohibited row, Dictionary<string, int> posDic, string[] values)
    {
        // Id is parsed but not hashed, so changing it never affects verifySecure.
        row.Id = Convert.ToInt32(values[posDic["Id"]]);
        // {comma} becomes a literal comma, since the line was split on commas.
        row.Text = values[posDic["Text"]].Replace("{comma}", ",");
        row.Filter = Convert.ToInt32(values[posDic["Filter"]]); secureHashedValue ^=(uint) row.Filter;
    }
    
    /// <summary>
    /// Two rows with Filter 1 give 1^1 = 0 and cancel out. This must stay the same single field
    /// that SetFieldValues hashes.
    /// </summary>
    private static uint calcSecureHashedRow(l_Prohibited row, uint a_hashValue)
    {
        a_hashValue ^= (uint)row.Filter;

        return a_hashValue;
    }

}
