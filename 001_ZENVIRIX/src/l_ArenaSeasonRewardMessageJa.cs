/*
 * Keeps a table of rows, each an integer Id and two text fields, in a static List filled from CSV
 * text. LoadFromCSV finds the columns from the header line, builds each later line into a row
 * through SetFieldValues, and then swaps the new list in. A static check value is reset to a seed
 * taken from the type name on load and on RemoveAt, and is folded forward by AddToForSecure.
 * verifySecure compares that value with a fresh fold over List, and the per-row fold returns its
 * input unchanged.
 */
using System;

using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Xml.Serialization;
using System.Collections.Generic;
using System;
using System.Linq;
using System.IO;

[Serializable]
[Table("l_ArenaSeasonRewardMessageJa")]
public class l_ArenaSeasonRewardMessageJa
{
    [UnityEngine.SerializeField][ZENVIRIX.PacketSerializeField]
    private int id;
    [Column(Order = 0), Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
    public int Id
    {
        get { return id; }
        set { id = value; }
    }

    [UnityEngine.SerializeField][ZENVIRIX.PacketSerializeField]
    private string desc;
    public string Desc
    {
        get { return desc; }
        set { desc = value; }
    }

    [UnityEngine.SerializeField][ZENVIRIX.PacketSerializeField]
    private string descStatus;
    public string DescStatus
    {
        get { return descStatus; }
        set { descStatus = value; }
    }

    private static uint secureHashedValue;
    public static bool verifySecure()
    {
        uint hashedValue = 0xEDB88320 ^ (uint)typeof(l_ArenaSeasonRewardMessageJa).Name.GetHashCode();
        return secureHashedValue == calcSecureHashed(hashedValue);
    }

    /// <summary>
    /// List must already be assigned, normally by LoadFromCSV. Before that List is null and the Add
    /// throws.
    /// </summary>
    public static void AddToForSecure(l_ArenaSeasonRewardMessageJa a_item)
    {
        secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
        List.Add(a_item);
    }

    /// <summary>
    /// An index at or past Count is ignored silently. A negative index reaches List.RemoveAt and
    /// throws ArgumentOutOfRangeException.
    /// </summary>
    public static void RemoveAt(int idx)
    {
        if (List.Count <= idx) return;
        List.RemoveAt(idx);
        secureHashedValue = 0xEDB88320 ^ (uint)typeof(l_ArenaSeasonRewardMessageJa).Name.GetHashCode();
        secureHashedValue = calcSecureHashed(secureHashedValue);
    }

    #region 実データ
    public static  List< l_ArenaSeasonRewardMessageJa > List {get;set;}
    /// <summary>
    /// If csv is empty, the header ReadLine returns null and the Split throws. Reading stops at the
    /// first empty line, so rows after a blank line are never loaded.
    /// </summary>
    public static void LoadFromCSV(string csv)
    {
        var newList = new List<l_ArenaSeasonRewardMessageJa>();
        using ( var reader = new StringReader( csv ) )
        {
            var line     = reader.ReadLine() ;
            var posDic   = new Dictionary<string,int>() ;
            var index    = 0 ;
            // Maps each header name to its column position. For example, "Id,Desc,DescStatus"
            // gives Id 0, Desc 1 and DescStatus 2, and a repeated name keeps its last position.
            line.Split(',').ToList().ForEach( (s) => posDic[s] = index++ );
            
            secureHashedValue = 0xEDB88320 ^ (uint)typeof(l_ArenaSeasonRewardMessageJa).Name.GetHashCode();
        
            while( true )
            {
                var readLine = reader.ReadLine() ;
                if( string.IsNullOrEmpty(readLine) ) break ;
                var row= new l_ArenaSeasonRewardMessageJa();
                SetFieldValues(row, posDic, readLine.Split(','));
                newList.Add(row);
                
            } 
        }
        List = newList;
    } 

    static uint calcSecureHashed(uint a_hashValue)
    {
            
            List.ForEach(row => {
            a_hashValue = calcSecureHashedRow(row, a_hashValue);
            });
            
        return a_hashValue;
    }

    

    static void SetFieldValues(l_ArenaSeasonRewardMessageJa row, Dictionary<string,int> posDic, string[] values) {
        row.Id = Convert.ToInt32(values[posDic["Id"]]);
        // Lines are split on raw commas, so a comma inside the text is stored as {comma}. For
        // example, "Win{comma} rank" becomes "Win, rank".
        row.Desc = values[posDic["Desc"]]. Replace("{comma}", ",");
        row.DescStatus = values[posDic["DescStatus"]]. Replace("{comma}", ",");
    } 
    #endregion

    #region 旧データ
    static uint calcSecureHashedRow(l_ArenaSeasonRewardMessageJa row, uint a_hashValue)
    {  
        return a_hashValue;
    }
    #endregion
}
