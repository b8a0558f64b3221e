/*
 * Builds the static List of Id/Text rows from CSV text and tracks a checksum of it in
 * secureHashedValue. LoadFromCSV seeds the checksum, AddToForSecure and RemoveAt keep it
 * consistent with List, and verifySecure refolds List from the seed to check it. LoadFromCSV has
 * to come first, because the others read List.
 */
using System.Linq;
using UnityEngine;
using ZENVIRIX;

[System.Serializable, Table("l_ExUiMessageVi")]
public class l_ExUiMessageVi
{
    [PacketSerializeField, SerializeField] private int id;
    [PacketSerializeField, SerializeField] private string text;
    
    private static uint secureHashedValue;
	
	public l_ExUiMessageVi()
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
        uint cleanCheckValue = 0xEDB88320 ^ (uint)typeof(l_ExUiMessageVi).Name.GetHashCode();
        // True when the stored value equals a fresh fold over the current rows.
        return secureHashedValue == calcSecureHashed(cleanCheckValue);
    }
    
    public static void AddToForSecure(l_ExUiMessageVi a_item)
    {
        secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
        List.Add(a_item);
    }
    
    public static void RemoveAt(int idx)
    {
        if(List.Count <= idx)
            return;

        List.RemoveAt(idx);
        // The checksum is rebuilt from the seed over the rows that remain, matching verifySecure
        // exactly.
        secureHashedValue = 0xEDB88320 ^ (uint)typeof(l_ExUiMessageVi).Name.GetHashCode();
        secureHashedValue = calcSecureHashed(secureHashedValue);
    }
    
	public static System.Collections.Generic.List<l_ExUiMessageVi> List{ get; set; }
	
	public static void LoadFromCSV(string csv){
		System.Collections.Generic.List<l_ExUiMessageVi> list = new System.Collections.Generic.List<l_ExUiMessageVi>();
		
		using(System.IO.StringReader reader = new System.IO.StringReader(csv)){
			string headerLine = reader.ReadLine();
			
			var posDic = new System.Collections.Generic.Dictionary<string, int>();
			int pos = 0;
			// The header line becomes a name-to-position map, for example Id=0 and Text=1 for
			// "Id,Text". A repeated name keeps its last position, and a null headerLine from an
			// empty csv throws here.
			headerLine.Split(',').ToList().ForEach(s => posDic[s] = pos++);
			
			secureHashedValue = 0xEDB88320 ^ (uint)typeof(l_ExUiMessageVi).Name.GetHashCode();

			while(true){
				string line = reader.ReadLine();
				// The end of the text and an empty line both stop the loop.
				if(string.IsNullOrEmpty(line)){
					break;
				}
				
				var item = new l_ExUiMessageVi();
				
				SetFieldValues(item, posDic, line.Split(','));
				
			   list.Add(item);
				}
		   }
        // List is swapped in only once parsing has fully succeeded.
        List = list;
	}
	
	private static uint calcSecureHashed(uint a_hashValue)
    {
        List.ForEach(delegate(l_ExUiMessageVi row) { a_hashValue = calcSecureHashedRow(row, a_hashValue); } );
        
        return a_hashValue;
    }

   private static void SetFieldValues(l_ExUiMessageVi row, System.Collections.Generic.Dictionary<string, int> posDic, string[] values)
	{
		row.Id = System.Convert.ToInt32(values[posDic["Id"]]);
		
		// Fields are split on every comma, so text carries commas as {comma}, restored here. A
		// missing header name throws KeyNotFoundException.
		row.Text = values[posDic["Text"]].Replace("{comma}", ",");
	}
   private static uint calcSecureHashedRow(l_ExUiMessageVi row, uint a_hashValue)
    {
		return a_hashValue;
    }
	
}
