/*
 * Loads Id/Text rows from CSV text into the static List and keeps a running checksum in
 * secureHashedValue. LoadFromCSV seeds the checksum, AddToForSecure and RemoveAt keep it in step,
 * and verifySecure refolds List from the seed to compare. LoadFromCSV must run first, because the
 * other static members dereference List.
 */
using System.Linq;
using UnityEngine;
using ZENVIRIX;

[System.Serializable, Table("l_ExUiMessageTW")]
public class l_ExUiMessageTW
{
    [PacketSerializeField, SerializeField] private int id;
    [PacketSerializeField, SerializeField] private string text;
    
    private static uint secureHashedValue;
	
	public l_ExUiMessageTW()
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
        uint cleanCheckValue = 0xEDB88320 ^ (uint)typeof(l_ExUiMessageTW).Name.GetHashCode();
        // Refolds every row of List starting from the seed, so it matches only if each change to
        // List went through AddToForSecure or RemoveAt.
        return secureHashedValue == calcSecureHashed(cleanCheckValue);
    }
    
    public static void AddToForSecure(l_ExUiMessageTW a_item)
    {
        secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
        List.Add(a_item);
    }
    
    public static void RemoveAt(int idx)
    {
        // An index at or past Count is ignored, while a negative index still reaches
        // List.RemoveAt, which throws.
        if(List.Count <= idx)
            return;

        List.RemoveAt(idx);
        secureHashedValue = 0xEDB88320 ^ (uint)typeof(l_ExUiMessageTW).Name.GetHashCode();
        secureHashedValue = calcSecureHashed(secureHashedValue);
    }
    
	public static System.Collections.Generic.List<l_ExUiMessageTW> List{ get; set; }
	
	public static void LoadFromCSV(string csv){
		System.Collections.Generic.List<l_ExUiMessageTW> list = new System.Collections.Generic.List<l_ExUiMessageTW>();
		
		using(System.IO.StringReader reader = new System.IO.StringReader(csv)){
			string headerLine = reader.ReadLine();
			
			var posDic = new System.Collections.Generic.Dictionary<string, int>();
			int a = 0;
			// Maps each header name to its column position: for example "Id,Text" gives Id=0 and
			// Text=1, and a repeated name keeps its last position. An empty csv leaves headerLine
			// null, so Split throws.
			headerLine.Split(',').ToList().ForEach(s => posDic[s] = a++);
			
			secureHashedValue = 0xEDB88320 ^ (uint)typeof(l_ExUiMessageTW).Name.GetHashCode();

			while(true){
				string values = reader.ReadLine();
				// Reading stops at the end of the text or at the first blank line, so rows after a
				// blank line are not loaded.
				if(string.IsNullOrEmpty(values)){
					break;
				}
				
				var item = new l_ExUiMessageTW();
				
				SetFieldValues(item, posDic, values.Split(','));
				
			   list.Add(item);
				}
		   }
        List = list;
	}
	
	private static uint calcSecureHashed(uint a_hashValue)
    {
        List.ForEach(delegate(l_ExUiMessageTW row) { a_hashValue = calcSecureHashedRow(row, a_hashValue); } );
        
        return a_hashValue;
    }

   private static void SetFieldValues(l_ExUiMessageTW row, System.Collections.Generic.Dictionary<string, int> posDic, string[] values)
	{
		row.Id = System.Convert.ToInt32(values[posDic["Id"]]);
		
		// Lines are split on every comma, so a comma inside text is stored as {comma} and restored
		// here. A missing column throws KeyNotFoundException.
		row.Text = values[posDic["Text"]].Replace("{comma}", ",");
	}
   private static uint calcSecureHashedRow(l_ExUiMessageTW row, uint a_hashValue)
    {
		// Returns the running value unchanged, so Id and Text never alter the checksum.
		return a_hashValue;
    }
	
}
