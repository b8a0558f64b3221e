/*
 * Loads Id/Text rows from CSV text into the static List and keeps a checksum of it in
 * secureHashedValue. LoadFromCSV seeds the checksum, AddToForSecure and RemoveAt keep it in step
 * with List, and verifySecure refolds List from the seed to check the stored value. LoadFromCSV
 * must be called first, because the other members dereference List.
 */
using System.Linq;
using UnityEngine;
using ZENVIRIX;

[System.Serializable, Table("l_FirstName_Kr")]
public class l_FirstName_Kr
{
    [PacketSerializeField, SerializeField] private int id;
    [PacketSerializeField, SerializeField] private string text;
    
    private static uint secureHashedValue;
	
	public l_FirstName_Kr()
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
        uint cleanCheckValue = 0xEDB88320 ^ (uint)typeof(l_FirstName_Kr).Name.GetHashCode();
        // The stored value must equal a fresh fold of every current row from the seed.
        return secureHashedValue == calcSecureHashed(cleanCheckValue);
    }
    
    public static void AddToForSecure(l_FirstName_Kr a_item)
    {
        secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
        List.Add(a_item);
    }
    
    public static void RemoveAt(int idx)
    {
        if(List.Count <= idx)
            return;

        List.RemoveAt(idx);
        secureHashedValue = 0xEDB88320 ^ (uint)typeof(l_FirstName_Kr).Name.GetHashCode();
        // Reseeding and refolding the rows that remain keeps the checksum consistent with
        // verifySecure.
        secureHashedValue = calcSecureHashed(secureHashedValue);
    }
    
	public static System.Collections.Generic.List<l_FirstName_Kr> List{ get; set; }
	
	public static void LoadFromCSV(string csv){
		System.Collections.Generic.List<l_FirstName_Kr> list = new System.Collections.Generic.List<l_FirstName_Kr>();
		
		using(System.IO.StringReader reader = new System.IO.StringReader(csv)){
			string headerLine = reader.ReadLine();
			
			var posDic = new System.Collections.Generic.Dictionary<string, int>();
			int pos = 0;
			// Header columns map to positions, so "Id,Text" yields Id=0 and Text=1, and a later
			// duplicate wins. An empty csv leaves headerLine null, and this line throws.
			headerLine.Split(',').ToList().ForEach(s => posDic[s] = pos++);
			
			secureHashedValue = 0xEDB88320 ^ (uint)typeof(l_FirstName_Kr).Name.GetHashCode();

			while(true){
				string line = reader.ReadLine();
				if(string.IsNullOrEmpty(line)){
					// An empty line or the end of the text stops the loop.
					break;
				}
				
				var item = new l_FirstName_Kr();
				
				SetFieldValues(item, posDic, line.Split(','));
				
			   list.Add(item);
				}
		   }
        // If a row throws, the previous List is kept.
        List = list;
	}
	
	private static uint calcSecureHashed(uint a_hashValue)
    {
        List.ForEach(delegate(l_FirstName_Kr row) { a_hashValue = calcSecureHashedRow(row, a_hashValue); } );
        
        return a_hashValue;
    }

   private static void SetFieldValues(l_FirstName_Kr row, System.Collections.Generic.Dictionary<string, int> posDic, string[] values)
	{
		row.Id = System.Convert.ToInt32(values[posDic["Id"]]);
		
		// Each line is split on every comma, so commas in text come in as {comma} and are restored
		// here. A non-numeric Id throws FormatException.
		row.Text = values[posDic["Text"]].Replace("{comma}", ",");
	}
   private static uint calcSecureHashedRow(l_FirstName_Kr row, uint a_hashValue)
    {
		// Returns its input unchanged, so these rows never alter the checksum.
		return a_hashValue;
    }
	
}
