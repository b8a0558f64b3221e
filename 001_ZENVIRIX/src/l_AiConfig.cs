/*
 * Holds configuration rows of Id, Code, Data, Type and Desc, all kept in the static List.
 * LoadFromCSV maps header names to column positions and builds one row per following line through
 * SetFieldValues, which turns the {comma} marker back into a comma in each text field. No field is
 * folded into the hash on either side, so after a load secureHashedValue stays at its seed and
 * verifySecure returns true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using UnityEngine;
using ZENVIRIX;
 [Serializable]
 [Table("l_AiConfig")]
public class l_AiConfig 
{
     /// <summary>
     /// Id is the only key column; DatabaseGenerated None means its values come from the data.
     /// </summary>
     [SerializeField][PacketSerializeField] private int id;
     /// <summary>
     /// 구분자
     /// </summary>
    [KeyAttribute]
    [Column(Order=0)]
    [DatabaseGenerated(DatabaseGeneratedOption.None)]
    public int Id
    {
        get { return id; }
        set { id = value; }
    }
     /// <summary>
     /// Code, Data, Type and Desc are stored as text, and this class does no conversion on them
     /// beyond restoring commas.
     /// </summary>
     [SerializeField][PacketSerializeField] private string code;
     public string Code
    {
        get { return code; }
        set { code = value; }
    }
     [SerializeField][PacketSerializeField] private string data;
     public string Data
    {
        get { return data; }
        set { data = value; }
    }
     [SerializeField][PacketSerializeField] private string type;
     public string Type
    {
        get { return type; }
        set { type = value; }
    }
     [SerializeField][PacketSerializeField] private string desc;
     public string Desc
    {
        get { return desc; }
        set { desc = value; }
    }
    /// <summary>
    /// Only ever set to the seed, since neither SetFieldValues nor calcSecureHashed folds any value
    /// in.
    /// </summary>
    static uint secureHashedValue;
    public static bool verifySecure(){
        uint hashValue = unchecked(0xEDB88320 ^ (uint)(typeof(l_AiConfig).Name.GetHashCode()));
        return secureHashedValue == calcSecureHashed(hashValue);
    }    public static List<l_AiConfig> List { get; set; }
    public static void LoadFromCSV(string csv)
    {
        var newList = new List<l_AiConfig>();
        using (var sr = new System.IO.StringReader(csv))
        {
            var line = sr.ReadLine();
            var posDic = new Dictionary<string, int>();
            var i = 0;
            line.Split(',').ToList().ForEach(s => { posDic[s] = i++; });
            secureHashedValue = unchecked(0xEDB88320 ^ (uint)(typeof(l_AiConfig).Name.GetHashCode()));
            for (;;)
            {
                line = sr.ReadLine();
                if (string.IsNullOrEmpty(line)) break;
                var row = new l_AiConfig();
                SetFieldValues(row, posDic, line.Split(','));
                 newList.Add(row);
            }
        }
        List = newList;
    }
    /// <summary>
    /// Header names here are capitalised (Id, Code, Data, Type, Desc) and values go through the
    /// property setters; a missing column throws KeyNotFoundException.
    /// </summary>
    static void SetFieldValues(l_AiConfig row, Dictionary<string, int> posDic, string[] values)
    {
        row.Id = Convert.ToInt32(values[posDic["Id"]]);
        // Rows are split on commas, so a comma inside text is stored as {comma}; e.g. a cell
        // a{comma}b becomes a,b.
        row.Code = values[posDic["Code"]].Replace("{comma}", ",");
        
        row.Data = values[posDic["Data"]].Replace("{comma}", ",");
        
        row.Type = values[posDic["Type"]].Replace("{comma}", ",");
        
        row.Desc = values[posDic["Desc"]].Replace("{comma}", ",");
        
    }
    /// <summary>
    /// The empty ForEach leaves a_hashValue unchanged, so the result is the seed, but List must
    /// still be non-null.
    /// </summary>
    static uint calcSecureHashed(uint a_hashValue ){
        List.ForEach(row => {
        });
        return a_hashValue;
    }
}
