/*
 * Loads Id/Text rows from CSV text into the static List and keeps a running checksum in
 * secureHashedValue. LoadFromCSV seeds the checksum, AddToForSecure and RemoveAt keep it aligned
 * with List, and verifySecure refolds List from the seed and compares. Because every other static
 * member dereferences List, LoadFromCSV must run first.
 */
using System.Linq;
using UnityEngine;
using ZENVIRIX;

[System.Serializable, Table("l_FirstName_CN")]
public class l_FirstName_CN
{
    [PacketSerializeField, SerializeField] private int id;
    [PacketSerializeField, SerializeField] private string text;
    
    private static uint secureHashedValue;
	
	public l_FirstName_CN()
	{
	}
	
	[DatabaseGenerated(DatabaseGeneratedOption.None), Key, Column(Order=0)]
	public int Id 
	{ 
		get{ return id; }
		set{ id = value; }
	}
	
	public string Text 
	{ 
		get{ return text; }
		set{ text = value; }
	}
	public static bool verifySecure()
    {
        uint cleanCheckValue = 0xEDB88320 ^ (uint)typeof(l_FirstName_CN).Name.GetHashCode();
        // The fold restarts from the seed and passes over every row currently in List.
        return secureHashedValue == calcSecureHashed(cleanCheckValue);
    }
    
    public static void AddToForSecure(l_FirstName_CN a_item)
    {
        secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
        List.Add(a_item);
    }
    
    public static void RemoveAt(int idx)
    {
        // An index at or beyond Count is ignored, and a negative index throws in List.RemoveAt.
        if(List.Count <= idx)
            return;

        List.RemoveAt(idx);
        secureHashedValue = 0xEDB88320 ^ (uint)typeof(l_FirstName_CN).Name.GetHashCode();
        secureHashedValue = calcSecureHashed(secureHashedValue);
    }
    
	public static System.Collections.Generic.List<l_FirstName_CN> List{ get; set; }
	
	public static void LoadFromCSV(string csv){
		System.Collections.Generic.List<l_FirstName_CN> list = new System.Collections.Generic.List<l_FirstName_CN>();
		
		using(System.IO.StringReader reader = new System.IO.StringReader(csv)){
			string headerLine = reader.ReadLine();
			
			var posDic = new System.Collections.Generic.Dictionary<string, int>();
			int pos = 0;
			// Column names map to their positions, so "Id,Text" gives Id=0 and Text=1, and a later
			// duplicate overrides an earlier one. An empty csv gives a null headerLine, which
			// throws here.
			headerLine.Split(',').ToList().ForEach(s => posDic[s] = pos++);
			
			secureHashedValue = 0xEDB88320 ^ (uint)typeof(l_FirstName_CN).Name.GetHashCode();

			while(true){
				string line = reader.ReadLine();
				// A blank line ends loading, so the rows after it are skipped.
				if(string.IsNullOrEmpty(line)){
					break;
				}
				
				var item = new l_FirstName_CN();
				
				SetFieldValues(item, posDic, line.Split(','));
				
			   list.Add(item);
				}
		   }
        List = list;
	}
	
	private static uint calcSecureHashed(uint a_hashValue)
    {
        List.ForEach(delegate(l_FirstName_CN row) { a_hashValue = calcSecureHashedRow(row, a_hashValue); } );
        
        return a_hashValue;
    }

   private static void SetFieldValues(l_FirstName_CN row, System.Collections.Generic.Dictionary<string, int> posDic, string[] values)
	{
		row.Id = System.Convert.ToInt32(values[posDic["Id"]]);
		
		// Commas split every line, so text stores them as {comma}, restored here. A non-numeric Id
		// throws FormatException.
		row.Text = values[posDic["Text"]].Replace("{comma}", ",");
	}
   private static uint calcSecureHashedRow(l_FirstName_CN row, uint a_hashValue)
    {
		// Gives back the value it was passed, so rows here leave the checksum at its seed.
		return a_hashValue;
    }
	
}
