/*
 * Holds an id-to-text message table in static members. LoadFromCSV produces a new List from CSV
 * text, using the header to find each column and one row per following line. LoadDictionary has to
 * run next to build DicTable keyed by Id. AddToForSecure and RemoveAt alter List and keep
 * secureHashedValue updated, which verifySecure tests against a recomputation from the seed over
 * the present rows; neither refreshes DicTable.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

using UnityEngine;

using ZENVIRIX;

[Serializable]
[Table("l_UiMessageVi")]
public class l_UiMessageVi
{
    [ZENVIRIX.PacketSerializeField][SerializeField]private int id; 
    [ZENVIRIX.PacketSerializeField][SerializeField]private string text; 
#region DB Initialier
    static uint secureHashedValue;
    public l_UiMessageVi() { }
    public static Dictionary<int, l_UiMessageVi> DicTable { get; set; }
    public static void LoadDictionary()
    {
    	// An empty List exits early with the old DicTable kept. Because rows fill a temporary
    	// dictionary, a duplicate Id throws ArgumentException from Add and DicTable remains as
    	// before.
    	if (List.Count == 0) return;

        var tempDicTable = new Dictionary<int, l_UiMessageVi>(new UiMessageKeyEqualityComparer());
        for (int i = 0; i < List.Count; i++)
        {
            tempDicTable.Add(List[i].Id, List[i]);
        }
        DicTable = tempDicTable;
    }
[Key, DatabaseGeneratedAttribute(DatabaseGeneratedOption.None), Column(Order = 0)]
        public int Id
        {
            get { return this.id; }
            set { this.id = value; }
        }
public string Text
        {
            get { return this.text; }
            set { this.text = value; }
        }
    public static bool verifySecure()
    {
        uint a = (uint)(-306674912 ^ typeof(l_UiMessageVi).Name.GetHashCode());
        return secureHashedValue == calcSecureHashed(a);
    }
    public static void AddToForSecure(l_UiMessageVi a_item)
    {
        secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
        List.Add(a_item);
    }
    
    public static void RemoveAt(int idx)
    {
        // Indexes at or past the end do nothing. A removal is followed by recomputing the stored
        // value from the seed over the rows still in List.
        if (List.Count <= idx) return;

        List.RemoveAt(idx);
        secureHashedValue = (uint)(-306674912 ^ typeof(l_UiMessageVi).Name.GetHashCode());
        secureHashedValue = calcSecureHashed(secureHashedValue);
    }

    public static List<l_UiMessageVi> List { get; set; }
    public static void LoadFromCSV(string csv)
    {
        List<l_UiMessageVi> list = new List<l_UiMessageVi>();
        using (var reader = new StringReader(csv))
        {
            string strLine = reader.ReadLine();
            Dictionary<string, int> posDic = new Dictionary<string, int>();
            var i = 0;
            // Records each header name's column index, so a header Id,Text maps Id to 0 and Text
            // to 1. A name that appears twice keeps the later index.
            strLine.Split(',').ToList().ForEach((s)=> posDic[s] = i++);
            secureHashedValue = (uint)(-306674912 ^ typeof(l_UiMessageVi).Name.GetHashCode());
            while (true)
            {
                strLine = reader.ReadLine();
                // The first empty line or the end of input stops parsing, so rows after a blank
                // line are lost.
                if (string.IsNullOrEmpty(strLine)) break;
                var splitted = strLine.Split(',');
                var row = new l_UiMessageVi();
                SetFieldValues(row, posDic, splitted);
                list.Add(row);
            }
        }

        List = list;
    }
    private static uint calcSecureHashed(uint a_hashValue)
    {
        List.ForEach((row) =>
        {
            a_hashValue = calcSecureHashedRow(row, a_hashValue);
        });
        return a_hashValue;
    }
    static private void SetFieldValues(l_UiMessageVi row, Dictionary<string,int> posDic, string[] values)
    {
        row.Id =Convert.ToInt32(values[posDic["Id"]]);
        // Every comma splits a field, so text commas are stored as {comma}. For example,
        // 7,Hi{comma} there becomes Id 7 and Text "Hi, there". A non-numeric Id throws
        // FormatException.
        row.Text = values[posDic["Text"]].Replace("{comma}", ",");
    }

    static private uint calcSecureHashedRow(l_UiMessageVi row, uint a_hashValue)
    {
        return a_hashValue;
    }
#endregion

}
