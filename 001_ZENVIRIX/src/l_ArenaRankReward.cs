/*
 * Holds reward rows of six columns, keyed by Id, in the static List, loaded from CSV by
 * LoadFromCSV. Each row gets its fields from SetFieldValues, which also XORs RewardType,
 * RewardValue, RewardItemId and RewardItemCount into secureHashedValue after a class-name seed.
 * calcSecureHashedRow applies the same four XORs, so verifySecure can recompute the value over
 * List and compare. AddToForSecure and RemoveAt keep the stored value in step, and all of them
 * need List set by LoadFromCSV first.
 */
using UnityEngine;
using System.Linq;
using System.IO;
using System.Collections.Generic;
using System.Xml.Serialization;

using ZENVIRIX;

[System.Serializable]
[Table("l_ArenaRankReward")]
public class l_ArenaRankReward {
	
	[SerializeField][PacketSerializeFieldAttribute()]	private int id;
	
	[SerializeField][PacketSerializeFieldAttribute()]	private int rewardType;
	
	[SerializeField][PacketSerializeFieldAttribute()]	private int rewardValue;
	
	[SerializeField][PacketSerializeFieldAttribute()]	private int rewardItemId;
	
	[SerializeField][PacketSerializeFieldAttribute()]	private int rewardItemCount;
	
	[SerializeField][PacketSerializeFieldAttribute()]	private string desc;
	/// <summary>
	/// Id is the key column, and its values come from the data rather than being generated.
	/// </summary>
	[Key]
	[DatabaseGenerated(DatabaseGeneratedOption.None)]

    [Column(Order = 0)]
	public int Id
	{
		get { return id; }
		set { id = value; }
	}
	
	public int RewardType
	{
		get { return rewardType; }
		set { rewardType = value; }
	}
	
	public int RewardValue
	{
		get { return rewardValue; }
		set { rewardValue = value; }
	}
	
	public int RewardItemId
	{
		get { return rewardItemId; }
		set { rewardItemId = value; }
	}
	
	public int RewardItemCount
	{
		get { return rewardItemCount; }
		set { rewardItemCount = value; }
	}
	
	public string Desc
	{
		get { return desc; }
		set { desc = value; }
	}

    static private uint secureHashedValue = 0;
    static public bool verifySecure() { uint initValue = (uint)(0xEDB88320 ^ typeof(l_ArenaRankReward).Name.GetHashCode()); return secureHashedValue == calcSecureHashed(initValue); }
    static public void AddToForSecure(l_ArenaRankReward a_item) { secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue); List.Add(a_item); }
    /// <summary>
    /// Out-of-range indexes at or past Count do nothing. A removal rebuilds the checksum from the
    /// seed over all remaining rows.
    /// </summary>
    static public void RemoveAt(int idx) { if (List.Count <= idx) return; List.RemoveAt(idx); secureHashedValue = (uint)(0xEDB88320 ^ typeof(l_ArenaRankReward).Name.GetHashCode()); secureHashedValue = calcSecureHashed(secureHashedValue); }
    // Static Variables

    static public List<l_ArenaRankReward> List { get; set; }
    static public void LoadFromCSV( string csv )
    {
        List<l_ArenaRankReward> tempList = new List<l_ArenaRankReward>();
        using ( StringReader sr = new StringReader( csv ) )
        {
            string line = sr.ReadLine();
            Dictionary<string,int> posDic = new Dictionary<string, int>();
            int i = 0;
            // Column positions come from the header, so the data may order its columns freely; a
            // repeated name keeps its last position.
            line.Split( new string[]{ "," } , System.StringSplitOptions.None ).ToList().ForEach( s => posDic[ s ] = i++ );

            secureHashedValue = (uint)(0xEDB88320 ^ typeof(l_ArenaRankReward).Name.GetHashCode());
            while( true )
            {
                string csvLine = sr.ReadLine();
                if ( string.IsNullOrEmpty( csvLine ) ) break;

                l_ArenaRankReward row = new l_ArenaRankReward();
                
                // Splitting on raw commas is why text fields carry {comma} instead; a short line
                // throws IndexOutOfRangeException.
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

    static private void SetFieldValues( l_ArenaRankReward row , Dictionary<string,int> posDic , string[] values)
    {
        // Id is parsed but not added to the checksum, so changing it does not affect verifySecure.
        row.Id = System.Convert.ToInt32( values[posDic[ "Id" ]] );
        row.RewardType = System.Convert.ToInt32( values[posDic[ "RewardType" ]] );
        // Example: RewardType 1, RewardValue 100, RewardItemId 0 and RewardItemCount 0 give seed ^
        // 101, because 1 ^ 100 is 101.
        secureHashedValue ^= (uint)(row.RewardType);
        row.RewardValue = System.Convert.ToInt32( values[posDic[ "RewardValue" ]] );
        secureHashedValue ^= (uint)(row.RewardValue);
        row.RewardItemId = System.Convert.ToInt32( values[posDic[ "RewardItemId" ]] );
        secureHashedValue ^= (uint)(row.RewardItemId);
        row.RewardItemCount = System.Convert.ToInt32( values[posDic[ "RewardItemCount" ]] );
        secureHashedValue ^= (uint)(row.RewardItemCount);
        // Desc is text, so it does not enter the checksum either.
        row.Desc = values[posDic[ "Desc" ]].Replace( "{comma}" , "," ); ;
    }

    /// <summary>
    /// This must XOR the same four fields as SetFieldValues, or verifySecure would not match right
    /// after a load.
    /// </summary>
    static private uint calcSecureHashedRow(l_ArenaRankReward row, uint a_hashValue)
    {
        a_hashValue ^= (uint)row.RewardType;
        a_hashValue ^= (uint)row.RewardValue;
        a_hashValue ^= (uint)row.RewardItemId;
        a_hashValue ^= (uint)row.RewardItemCount;
        return a_hashValue;
    }
}
