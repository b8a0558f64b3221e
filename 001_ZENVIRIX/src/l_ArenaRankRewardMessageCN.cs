/*
 * Loads rows keyed by Id, each with two text columns, from a CSV string with a header into the
 * static List. It has the same checksum methods as the other tables, but calcSecureHashedRow adds
 * nothing. After LoadFromCSV, secureHashedValue is just the class-name seed, and AddToForSecure
 * and RemoveAt leave it there. verifySecure therefore returns true once a load has run, whatever
 * the rows hold. Before any load, List is null, and the static methods that read it throw.
 */
using UnityEngine;
using System.Linq;
using System.IO;
using System.Collections.Generic;
using System.Xml.Serialization;

using ZENVIRIX;

[System.Serializable]
[Table("l_ArenaRankRewardMessageCN")]
public class l_ArenaRankRewardMessageCN {
	
	[SerializeField][PacketSerializeFieldAttribute()]	private int id;
	
	[SerializeField][PacketSerializeFieldAttribute()]	private string desc;
	
	[SerializeField][PacketSerializeFieldAttribute()]	private string descStatus;
	/// <summary>
	/// Id is the key column, with values supplied by the data.
	/// </summary>
	[DatabaseGenerated(DatabaseGeneratedOption.None)]

    [Column(Order = 0)]
	[Key]	public int Id
	{
		get { return id; }
		set { id = value; }
	}
	
	public string Desc
	{
		get { return desc; }
		set { desc = value; }
	}
	
	public string DescStatus
	{
		get { return descStatus; }
		set { descStatus = value; }
	}

    static private uint secureHashedValue = 0;
    static public bool verifySecure() { uint initValue = (uint)(0xEDB88320 ^ typeof(l_ArenaRankRewardMessageCN).Name.GetHashCode()); return secureHashedValue == calcSecureHashed(initValue); }
    static public void AddToForSecure(l_ArenaRankRewardMessageCN a_item) { secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue); List.Add(a_item); }
    /// <summary>
    /// Ignores indexes at or past Count. The recompute yields the seed again, since no field is
    /// hashed.
    /// </summary>
    static public void RemoveAt(int idx) { if (List.Count <= idx) return; List.RemoveAt(idx); secureHashedValue = (uint)(0xEDB88320 ^ typeof(l_ArenaRankRewardMessageCN).Name.GetHashCode()); secureHashedValue = calcSecureHashed(secureHashedValue); }
    // Static Variables

    static public List<l_ArenaRankRewardMessageCN> List { get; set; }
    static public void LoadFromCSV( string csv )
    {
        List<l_ArenaRankRewardMessageCN> tempList = new List<l_ArenaRankRewardMessageCN>();
        using ( StringReader sr = new StringReader( csv ) )
        {
            string line = sr.ReadLine();
            Dictionary<string,int> posDic = new Dictionary<string, int>();
            int i = 0;
            // Maps each header name to its column index; if a name repeats, the later index wins.
            line.Split( new string[]{ "," } , System.StringSplitOptions.None ).ToList().ForEach( s => posDic[ s ] = i++ );

            secureHashedValue = (uint)(0xEDB88320 ^ typeof(l_ArenaRankRewardMessageCN).Name.GetHashCode());
            while( true )
            {
                string csvLine = sr.ReadLine();
                // Stops at the end of input or at the first empty line.
                if ( string.IsNullOrEmpty( csvLine ) ) break;

                l_ArenaRankRewardMessageCN row = new l_ArenaRankRewardMessageCN();
                
                SetFieldValues( row , posDic , csvLine.Split( new string[]{ "," } , System.StringSplitOptions.None ) );
                
                tempList.Add( row );
            }
        }
        
        // The new list replaces List only after the whole string has parsed.
        List = tempList;
    }
    
    static private uint calcSecureHashed(uint a_hashValue)
    {
        List.ForEach(row => a_hashValue = calcSecureHashedRow(row, a_hashValue));

        return a_hashValue;
    }

    static private void SetFieldValues( l_ArenaRankRewardMessageCN row , Dictionary<string,int> posDic , string[] values)
    {
        row.Id = System.Convert.ToInt32( values[posDic[ "Id" ]] );
        // {comma} in the text fields becomes a literal comma.
        row.Desc = values[posDic[ "Desc" ]].Replace( "{comma}" , "," ); ;
        row.DescStatus = values[posDic[ "DescStatus" ]].Replace( "{comma}" , "," ); ;
    }

    /// <summary>
    /// Returns the input unchanged, so no row affects the checksum.
    /// </summary>
    static private uint calcSecureHashedRow(l_ArenaRankRewardMessageCN row, uint a_hashValue)
    {
        return a_hashValue;
    }
}
