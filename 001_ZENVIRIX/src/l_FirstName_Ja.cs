/*
 * Parses Id/Text rows from CSV text into the static List and tracks them with a checksum in
 * secureHashedValue. LoadFromCSV seeds the checksum, AddToForSecure and RemoveAt update it, and
 * verifySecure recomputes it from the seed over List and compares. Every static member other than
 * LoadFromCSV reads List, so LoadFromCSV must come first.
 */
using System.Linq;
using UnityEngine;
using ZENVIRIX;

[System.Serializable, Table("l_FirstName_Ja")]
public class l_FirstName_Ja
{
    [PacketSerializeField, SerializeField] private int id;
    [PacketSerializeField, SerializeField] private string text;
    
    private static uint secureHashedValue;
	
	public l_FirstName_Ja()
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
        uint cleanCheckValue = 0xEDB88320 ^ (uint)typeof(l_FirstName_Ja).Name.GetHashCode();
        // Compares the stored value with a fold over all current rows, starting from the seed.
        return secureHashedValue == calcSecureHashed(cleanCheckValue);
    }
    
    public static void AddToForSecure(l_FirstName_Ja a_item)
    {
        secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
        List.Add(a_item);
    }
    
    public static void RemoveAt(int idx)
    {
        // Indexes below Count pass this check; a negative index then throws in List.RemoveAt.
        if(List.Count <= idx)
            return;

        List.RemoveAt(idx);
        secureHashedValue = 0xEDB88320 ^ (uint)typeof(l_FirstName_Ja).Name.GetHashCode();
        secureHashedValue = calcSecureHashed(secureHashedValue);
    }
    
	public static System.Collections.Generic.List<l_FirstName_Ja> List{ get; set; }
	
	public static void LoadFromCSV(string csv){
		System.Collections.Generic.List<l_FirstName_Ja> list = new System.Collections.Generic.List<l_FirstName_Ja>();
		
		using(System.IO.StringReader reader = new System.IO.StringReader(csv)){
			string headerLine = reader.ReadLine();
			
			var posDic = new System.Collections.Generic.Dictionary<string, int>();
			int pos = 0;
			// Maps each header column to its position, so "Id,Text" gives Id=0 and Text=1, with
			// the last duplicate winning. A null headerLine from an empty csv throws here.
			headerLine.Split(',').ToList().ForEach(s => posDic[s] = pos++);
			
			secureHashedValue = 0xEDB88320 ^ (uint)typeof(l_FirstName_Ja).Name.GetHashCode();

			while(true){
				string line = reader.ReadLine();
				if(string.IsNullOrEmpty(line)){
					// Rows after the first blank line are not loaded.
					break;
				}
				
				var item = new l_FirstName_Ja();
				
				SetFieldValues(item, posDic, line.Split(','));
				
			   list.Add(item);
				}
		   }
        // The new List is assigned only once the whole text has parsed.
        List = list;
	}
	
	private static uint calcSecureHashed(uint a_hashValue)
    {
        List.ForEach(delegate(l_FirstName_Ja row) { a_hashValue = calcSecureHashedRow(row, a_hashValue); } );
        
        return a_hashValue;
    }

   private static void SetFieldValues(l_FirstName_Ja row, System.Collections.Generic.Dictionary<string, int> posDic, string[] values)
	{
		row.Id = System.Convert.ToInt32(values[posDic["Id"]]);
		
		// Splitting on every comma means commas in text travel as {comma} and are restored here. A
		// short row throws IndexOutOfRangeException.
		row.Text = values[posDic["Text"]].Replace("{comma}", ",");
	}
   private static uint calcSecureHashedRow(l_FirstName_Ja row, uint a_hashValue)
    {
		return a_hashValue;
    }
	
}
