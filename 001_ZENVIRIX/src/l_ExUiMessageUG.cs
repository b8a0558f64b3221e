/*
 * Parses Id/Text rows from CSV text into the static List and maintains a running checksum in
 * secureHashedValue alongside it. LoadFromCSV seeds that checksum, AddToForSecure folds in a new
 * row, RemoveAt rebuilds it, and verifySecure refolds List from the seed and compares. Every
 * static member except LoadFromCSV dereferences List, so load first.
 */
using System.Linq;
using UnityEngine;
using ZENVIRIX;

[System.Serializable, Table("l_ExUiMessageUG")]
public class l_ExUiMessageUG
{
    [PacketSerializeField, SerializeField] private int id;
    [PacketSerializeField, SerializeField] private string text;
    
    private static uint secureHashedValue;
	
	public l_ExUiMessageUG()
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
        uint cleanCheckValue = 0xEDB88320 ^ (uint)typeof(l_ExUiMessageUG).Name.GetHashCode();
        return secureHashedValue == calcSecureHashed(cleanCheckValue);
    }
    
    public static void AddToForSecure(l_ExUiMessageUG a_item)
    {
        // Folding the row before appending it gives the same value as refolding the whole list
        // afterwards.
        secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
        List.Add(a_item);
    }
    
    public static void RemoveAt(int idx)
    {
        // Only indexes below Count get through; a negative one throws inside List.RemoveAt.
        if(List.Count <= idx)
            return;

        List.RemoveAt(idx);
        secureHashedValue = 0xEDB88320 ^ (uint)typeof(l_ExUiMessageUG).Name.GetHashCode();
        secureHashedValue = calcSecureHashed(secureHashedValue);
    }
    
	public static System.Collections.Generic.List<l_ExUiMessageUG> List{ get; set; }
	
	public static void LoadFromCSV(string csv){
		System.Collections.Generic.List<l_ExUiMessageUG> list = new System.Collections.Generic.List<l_ExUiMessageUG>();
		
		using(System.IO.StringReader reader = new System.IO.StringReader(csv)){
			string headerLine = reader.ReadLine();
			
			var posDic = new System.Collections.Generic.Dictionary<string, int>();
			int pos = 0;
			// Each header cell maps to its position, for example "Id,Text" maps to Id=0 and
			// Text=1, and the last duplicate wins. An empty csv makes headerLine null, so Split
			// throws.
			headerLine.Split(',').ToList().ForEach(s => posDic[s] = pos++);
			
			secureHashedValue = 0xEDB88320 ^ (uint)typeof(l_ExUiMessageUG).Name.GetHashCode();

			while(true){
				string line = reader.ReadLine();
				// Rows after the first blank line are never read.
				if(string.IsNullOrEmpty(line)){
					break;
				}
				
				var item = new l_ExUiMessageUG();
				
				SetFieldValues(item, posDic, line.Split(','));
				
			   list.Add(item);
				}
		   }
        List = list;
	}
	
	private static uint calcSecureHashed(uint a_hashValue)
    {
        List.ForEach(delegate(l_ExUiMessageUG row) { a_hashValue = calcSecureHashedRow(row, a_hashValue); } );
        
        return a_hashValue;
    }

   private static void SetFieldValues(l_ExUiMessageUG row, System.Collections.Generic.Dictionary<string, int> posDic, string[] values)
	{
		row.Id = System.Convert.ToInt32(values[posDic["Id"]]);
		
		// Every comma splits fields, so commas in text arrive as {comma} and are turned back here.
		// A row with fewer fields than a column's position throws IndexOutOfRangeException.
		row.Text = values[posDic["Text"]].Replace("{comma}", ",");
	}
   private static uint calcSecureHashedRow(l_ExUiMessageUG row, uint a_hashValue)
    {
		// The row leaves the running value as it is, so Id and Text do not affect the checksum.
		return a_hashValue;
    }
	
}
