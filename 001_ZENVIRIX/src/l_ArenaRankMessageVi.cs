/*
 * Keeps rows keyed by ArenaRankId, each with two text columns, in the static List, filled by
 * LoadFromCSV from a CSV string with a header line. While it loads, SetFieldValues XORs each row's
 * id into secureHashedValue after a seed derived from the class name. Later, verifySecure repeats
 * that fold over List through calcSecureHashed and compares, while AddToForSecure and RemoveAt
 * adjust the stored value when rows change. Every static method other than LoadFromCSV reads List
 * and needs it loaded.
 */
using UnityEngine;
using System.Linq;
using System.IO;
using System.Collections.Generic;
using System.Xml.Serialization;

using ZENVIRIX;

[System.Serializable]
[Table("l_ArenaRankMessageVi")]
public class l_ArenaRankMessageVi {
	
	[SerializeField][PacketSerializeFieldAttribute()]	private int arenaRankId;
	
	[SerializeField][PacketSerializeFieldAttribute()]	private string arenaName;
	
	[SerializeField][PacketSerializeFieldAttribute()]	private string arenaNameStatus;
	/// <summary>
	/// ArenaRankId is the key column, and its values come from the loaded data, not the store.
	/// </summary>
	[DatabaseGenerated(DatabaseGeneratedOption.None)]

    [Column(Order = 0)]
	[Key]	public int ArenaRankId
	{
		get { return arenaRankId; }
		set { arenaRankId = value; }
	}
	
	public string ArenaName
	{
		get { return arenaName; }
		set { arenaName = value; }
	}
	
	public string ArenaNameStatus
	{
		get { return arenaNameStatus; }
		set { arenaNameStatus = value; }
	}

    /// <summary>
    /// Holds 0 until LoadFromCSV sets the seed, then the XOR of the seed and every loaded
    /// ArenaRankId.
    /// </summary>
    static private uint secureHashedValue = 0;
    static public bool verifySecure() { uint initValue = (uint)(0xEDB88320 ^ typeof(l_ArenaRankMessageVi).Name.GetHashCode()); return secureHashedValue == calcSecureHashed(initValue); }
    static public void AddToForSecure(l_ArenaRankMessageVi a_item) { secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue); List.Add(a_item); }
    /// <summary>
    /// Ignores an idx of Count or more, and otherwise rebuilds the checksum over what is left.
    /// </summary>
    static public void RemoveAt(int idx) { if (List.Count <= idx) return; List.RemoveAt(idx); secureHashedValue = (uint)(0xEDB88320 ^ typeof(l_ArenaRankMessageVi).Name.GetHashCode()); secureHashedValue = calcSecureHashed(secureHashedValue); }
    // Static Variables

    static public List<l_ArenaRankMessageVi> List { get; set; }
    static public void LoadFromCSV( string csv )
    {
        List<l_ArenaRankMessageVi> tempList = new List<l_ArenaRankMessageVi>();
        using ( StringReader sr = new StringReader( csv ) )
        {
            string line = sr.ReadLine();
            Dictionary<string,int> posDic = new Dictionary<string, int>();
            int i = 0;
            // Builds the column-name-to-index map from the first line, so an empty csv string
            // leaves line null and fails here.
            line.Split( new string[]{ "," } , System.StringSplitOptions.None ).ToList().ForEach( s => posDic[ s ] = i++ );

            secureHashedValue = (uint)(0xEDB88320 ^ typeof(l_ArenaRankMessageVi).Name.GetHashCode());
            while( true )
            {
                string csvLine = sr.ReadLine();
                // A blank line ends the data, just as the end of the string does.
                if ( string.IsNullOrEmpty( csvLine ) ) break;

                l_ArenaRankMessageVi row = new l_ArenaRankMessageVi();
                
                SetFieldValues( row , posDic , csvLine.Split( new string[]{ "," } , System.StringSplitOptions.None ) );
                
                tempList.Add( row );
            }
        }
        
        List = tempList;
    }
    
    static private uint calcSecureHashed(uint a_hashValue)
    {
        List.ForEach(row => a_hashValue = calcSecureHashedRow(row, a_hashValue));

        return a_hashValue;
    }

    static private void SetFieldValues( l_ArenaRankMessageVi row , Dictionary<string,int> posDic , string[] values)
    {
        row.ArenaRankId = System.Convert.ToInt32( values[posDic[ "ArenaRankId" ]] );
        // The int is reinterpreted as uint, so an id of -1 contributes 0xFFFFFFFF to the XOR.
        secureHashedValue ^= (uint)(row.ArenaRankId);
        // Both text columns turn {comma} back into a literal comma.
        row.ArenaName = values[posDic[ "ArenaName" ]].Replace( "{comma}" , "," ); ;
        row.ArenaNameStatus = values[posDic[ "ArenaNameStatus" ]].Replace( "{comma}" , "," ); ;
    }

    static private uint calcSecureHashedRow(l_ArenaRankMessageVi row, uint a_hashValue)
    {
        a_hashValue ^= (uint)row.ArenaRankId;
        return a_hashValue;
    }
}
