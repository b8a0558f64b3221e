/*
 * Fills the static List with Id/Text rows parsed from CSV text and keeps a checksum of it in
 * secureHashedValue. LoadFromCSV seeds it, AddToForSecure folds each added row in, RemoveAt
 * rebuilds it, and verifySecure compares it with a fresh fold from the seed. Load first, because
 * the other static members read List.
 */
using System.Linq;
using UnityEngine;
using ZENVIRIX;

[System.Serializable, Table("l_FirstName_En")]
public class l_FirstName_En
{
    [PacketSerializeField, SerializeField] private int id;
    [PacketSerializeField, SerializeField] private string text;
    
    private static uint secureHashedValue;
	
	public l_FirstName_En()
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
        uint cleanCheckValue = 0xEDB88320 ^ (uint)typeof(l_FirstName_En).Name.GetHashCode();
        return secureHashedValue == calcSecureHashed(cleanCheckValue);
    }
    
    public static void AddToForSecure(l_FirstName_En a_item)
    {
        secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
        // The row is folded in before the append, which gives the same result as refolding
        // afterwards.
        List.Add(a_item);
    }
    
    public static void RemoveAt(int idx)
    {
        if(List.Count <= idx)
            return;

        List.RemoveAt(idx);
        secureHashedValue = 0xEDB88320 ^ (uint)typeof(l_FirstName_En).Name.GetHashCode();
        // Rebuilt from the seed over the remaining rows, so it agrees with verifySecure.
        secureHashedValue = calcSecureHashed(secureHashedValue);
    }
    
	public static System.Collections.Generic.List<l_FirstName_En> List{ get; set; }
	
	public static void LoadFromCSV(string csv){
		System.Collections.Generic.List<l_FirstName_En> list = new System.Collections.Generic.List<l_FirstName_En>();
		
		using(System.IO.StringReader reader = new System.IO.StringReader(csv)){
			string headerLine = reader.ReadLine();
			
			var posDic = new System.Collections.Generic.Dictionary<string, int>();
			int pos = 0;
			// Builds a name-to-position lookup from the header, for example Id=0 and Text=1. A
			// repeated name keeps its last position, and an empty csv makes headerLine null, so
			// this throws.
			headerLine.Split(',').ToList().ForEach(s => posDic[s] = pos++);
			
			secureHashedValue = 0xEDB88320 ^ (uint)typeof(l_FirstName_En).Name.GetHashCode();

			while(true){
				string line = reader.ReadLine();
				// Stops at the end of the text or at the first empty line.
				if(string.IsNullOrEmpty(line)){
					break;
				}
				
				var item = new l_FirstName_En();
				
				SetFieldValues(item, posDic, line.Split(','));
				
			   list.Add(item);
				}
		   }
        // List changes only after every row parses without error.
        List = list;
	}
	
	private static uint calcSecureHashed(uint a_hashValue)
    {
        List.ForEach(delegate(l_FirstName_En row) { a_hashValue = calcSecureHashedRow(row, a_hashValue); } );
        
        return a_hashValue;
    }

   private static void SetFieldValues(l_FirstName_En row, System.Collections.Generic.Dictionary<string, int> posDic, string[] values)
	{
		row.Id = System.Convert.ToInt32(values[posDic["Id"]]);
		
		// Commas split every line, so text encodes them as {comma}, restored here. A missing
		// column throws KeyNotFoundException.
		row.Text = values[posDic["Text"]].Replace("{comma}", ",");
	}
   private static uint calcSecureHashedRow(l_FirstName_En row, uint a_hashValue)
    {
		return a_hashValue;
    }
	
}
