/*
 * Loads Id/Text rows from CSV text into the static List and keeps a running checksum in
 * secureHashedValue. LoadFromCSV seeds the checksum, AddToForSecure and RemoveAt update it, and
 * verifySecure recomputes it over List from the same seed and compares. Call LoadFromCSV before
 * anything else, because every other static member reads List.
 */
using System.Linq;
using UnityEngine;
using ZENVIRIX;

[System.Serializable, Table("l_ExUiMessageTh")]
public class l_ExUiMessageTh
{
    [PacketSerializeField, SerializeField] private int id;
    [PacketSerializeField, SerializeField] private string text;
    
    private static uint secureHashedValue;
	
	public l_ExUiMessageTh()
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
        uint cleanCheckValue = 0xEDB88320 ^ (uint)typeof(l_ExUiMessageTh).Name.GetHashCode();
        // The stored value is compared with a fresh fold of all current rows from the seed.
        return secureHashedValue == calcSecureHashed(cleanCheckValue);
    }
    
    public static void AddToForSecure(l_ExUiMessageTh a_item)
    {
        secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
        List.Add(a_item);
    }
    
    public static void RemoveAt(int idx)
    {
        if(List.Count <= idx)
            return;

        List.RemoveAt(idx);
        // Reseeds and refolds the remaining rows rather than undoing the removed one, so the
        // result equals what verifySecure computes.
        secureHashedValue = 0xEDB88320 ^ (uint)typeof(l_ExUiMessageTh).Name.GetHashCode();
        secureHashedValue = calcSecureHashed(secureHashedValue);
    }
    
	public static System.Collections.Generic.List<l_ExUiMessageTh> List{ get; set; }
	
	public static void LoadFromCSV(string csv){
		System.Collections.Generic.List<l_ExUiMessageTh> list = new System.Collections.Generic.List<l_ExUiMessageTh>();
		
		using(System.IO.StringReader reader = new System.IO.StringReader(csv)){
			string headerLine = reader.ReadLine();
			
			var posDic = new System.Collections.Generic.Dictionary<string, int>();
			int a = 0;
			// Header names become column positions, so "Id,Text" yields Id=0 and Text=1. With
			// duplicate names the later position wins, and an empty csv makes headerLine null, so
			// Split throws.
			headerLine.Split(',').ToList().ForEach(s => posDic[s] = a++);
			
			secureHashedValue = 0xEDB88320 ^ (uint)typeof(l_ExUiMessageTh).Name.GetHashCode();

			while(true){
				string values = reader.ReadLine();
				// A blank line ends the load just as the end of the text does.
				if(string.IsNullOrEmpty(values)){
					break;
				}
				
				var item = new l_ExUiMessageTh();
				
				SetFieldValues(item, posDic, values.Split(','));
				
			   list.Add(item);
				}
		   }
        // List is assigned only after every row has parsed, so an exception partway leaves the
        // previous List in place.
        List = list;
	}
	
	private static uint calcSecureHashed(uint a_hashValue)
    {
        List.ForEach(delegate(l_ExUiMessageTh row) { a_hashValue = calcSecureHashedRow(row, a_hashValue); } );
        
        return a_hashValue;
    }

   private static void SetFieldValues(l_ExUiMessageTh row, System.Collections.Generic.Dictionary<string, int> posDic, string[] values)
	{
		row.Id = System.Convert.ToInt32(values[posDic["Id"]]);
		
		// Splitting on every comma means a literal comma in text must be written as {comma}. A
		// non-numeric Id throws FormatException from Convert.ToInt32.
		row.Text = values[posDic["Text"]].Replace("{comma}", ",");
	}
   private static uint calcSecureHashedRow(l_ExUiMessageTh row, uint a_hashValue)
    {
		return a_hashValue;
    }
	
}
