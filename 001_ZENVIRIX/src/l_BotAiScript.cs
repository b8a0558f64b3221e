/*
 * Loads rows of id, type and script name from CSV text into the static List and keeps an XOR
 * checksum over them. LoadFromCSV maps header names to column indexes, seeds the checksum from the
 * class name and lets SetFieldValues fold each row's Type into it. verifySecure recomputes that
 * XOR over List through calcSecureHashed and compares it with the stored value.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Linq;
using UnityEngine;
using System.IO;

using ZENVIRIX;


[Serializable]
[Table("l_BotAiScript")]
public class l_BotAiScript
{
    [PacketSerializeField]
#pragma warning disable 0414
    [SerializeField] private int id = new int();
#pragma warning restore 0414
    [PacketSerializeField]
#pragma warning disable 0414
    [SerializeField] private int type = new int();
#pragma warning restore 0414
    [PacketSerializeField]
#pragma warning disable 0414
    [SerializeField] private string botAIScriptName;
#pragma warning restore 0414

    private static uint secureHashedValue;

    /// <summary>
    /// Id carries the key attributes but, like BotAIScriptName, is outside the checksum. Only Type
    /// is covered, so verifySecure ignores changes to the other two.
    /// </summary>
    [Column(Order=0), Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
    public int Id { get{ return id; } set{ id = value; } }
    public int Type { get{ return type; } set{ type = value; } }
    public string BotAIScriptName { get{ return botAIScriptName; } set{ botAIScriptName = value; } }

    public static bool verifySecure()
    {
        uint hashVal = (uint)(-306674912 ^ typeof(l_BotAiScript).Name.GetHashCode());
        return secureHashedValue == calcSecureHashed(hashVal);
    }



    // static fields
    public static List<l_BotAiScript> List { get; set; }
    public static void LoadFromCSV( string csv )
    {
        var list = new List<l_BotAiScript>();
        
        using ( StringReader sr = new StringReader( csv ) )
        {
            string lineStr = sr.ReadLine();
            Dictionary<string, int> posDic = new Dictionary<string, int>();
            int i = 0;
            // Header names become zero-based column indexes; a repeated name keeps its last index.
            lineStr.Split(',').ToList().ForEach(s => posDic[s] = i++);

            l_BotAiScript.secureHashedValue = (uint)(-306674912 ^ typeof(l_BotAiScript).Name.GetHashCode());
            while( true ) {
                string s = sr.ReadLine();
                if ( string.IsNullOrEmpty( s ) )
                    break;

                var row = new l_BotAiScript();
                SetFieldValues( row, posDic, s.Split(',') );
                list.Add( row );
            }
        }
        
        l_BotAiScript.List = list;
    }

	/// <summary>
	/// Example: two rows with Type 2 and Type 3 leave the checksum at seed ^ 2 ^ 3 = seed ^ 1.
	/// calcSecureHashed reproduces exactly that value while both Types are unchanged.
	/// </summary>
	private static void SetFieldValues( l_BotAiScript row, Dictionary<string, int> posDic, string[] values )
    {
        row.Id = Convert.ToInt32(values[posDic["Id"]]);
        row.Type = Convert.ToInt32(values[posDic["Type"]]);
        secureHashedValue ^= (uint)(row.Type);
        row.BotAIScriptName = values[posDic["BotAIScriptName"]].Replace("{comma}", ",");
    }



    // hash
    private static uint calcSecureHashed(uint a_hashValue)
    {
        // Throws NullReferenceException if List has never been loaded; with an empty List it
        // returns the seed as is.
        l_BotAiScript.List.ForEach(row =>
        {
            a_hashValue = a_hashValue ^ (uint)(row.Type);
        });
        return a_hashValue;
    }
}
