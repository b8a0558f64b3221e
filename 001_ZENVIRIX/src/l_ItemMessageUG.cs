/*
 * Loads message rows, each an Id with Name and Desc text, from comma-separated text into the
 * static List. LoadDictionary then indexes them by Id in DicTable using a
 * UiMessageKeyEqualityComparer. The checksum in secureHashedValue is seeded from the type name on
 * load and refreshed by RemoveAt. Because the row fold returns its input, verifySecure only
 * compares against that seed.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using ZENVIRIX;


[System.Serializable]
[Table("l_ItemMessageUG")]
public class l_ItemMessageUG  {
[SerializeField]
[PacketSerializeField]
private int id;
[PacketSerializeField]
[SerializeField]
private string name;
[SerializeField]
[PacketSerializeField]
private string desc;
private static uint secureHashedValue = 0;

      public l_ItemMessageUG () {
      }
      public static System.Collections.Generic.Dictionary<int, l_ItemMessageUG> DicTable { get; set; }

      public static void LoadDictionary() {
          // Returns with DicTable untouched when List is null or empty, so calling this before
          // LoadFromCSV does not throw.
          if (List==null || List.Count == 0) return;
            var dic = new System.Collections.Generic.Dictionary<int, l_ItemMessageUG>(new UiMessageKeyEqualityComparer());
            for (int i = 0; i < List.Count; i++) {
                dic.Add(List[i].Id, List[i]);
            }
            DicTable = dic;
      }
          
      [KeyAttribute()]
      [DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
      [Column(Order=0)]
      public int Id { 
          get {
              return this.id;
          }
          set {
              this.id = value;
          }
      }
      public string Name { 
          get {
              return this.name;
          }
          set {
              this.name = value;
          }
      }
      public string Desc { 
          get {
              return this.desc;
          }
          set {
              this.desc = value;
          }
      }
      public static bool verifySecure() {
          var hashValue = (uint)(-306674912 ^ typeof(l_ItemMessageUG).Name.GetHashCode());
          return secureHashedValue == calcSecureHashed(hashValue);
      }
      public static void AddToForSecure(l_ItemMessageUG a_item) {
        secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
        List.Add(a_item);
      }
      public static void RemoveAt(int idx) {
        if (List.Count <= idx) return;
        List.RemoveAt(idx);
        secureHashedValue = (uint)(-306674912 ^ typeof(l_ItemMessageUG).Name.GetHashCode());
        secureHashedValue = calcSecureHashed(secureHashedValue);
      }
      public static List<l_ItemMessageUG> List { get; set; }
      public static void LoadFromCSV(string csv) {
        var lineList = new List<l_ItemMessageUG>();
        using (var reader = new StringReader(csv)) {
          var head = reader.ReadLine();
          var posDic = new Dictionary<string, int>();
          var i = 0;
          // Maps each header name to its column index. For a header Id,Name,Desc this gives Id=0,
          // Name=1, Desc=2, and a repeated name keeps its last index.
          head.Split(',').ToList().ForEach(s => posDic[s] = i++);
          secureHashedValue = (uint)(-306674912 ^ typeof(l_ItemMessageUG).Name.GetHashCode());
          while (true) {
          var line = reader.ReadLine();
          // Reading stops at the end of the text or at the first blank line, so any rows after a
          // blank line are dropped.
          if (string.IsNullOrEmpty(line)) break;
          var row = new l_ItemMessageUG();
          SetFieldValues(row, posDic, line.Split(','));
          lineList.Add(row);
          }
        }
        // List is replaced only after every row has parsed, so an exception in SetFieldValues
        // leaves the previous List in place.
        List = lineList;
       }
        private static uint calcSecureHashed (uint a_hashValue) {
          List.ForEach(row => {
            a_hashValue = calcSecureHashedRow(row, a_hashValue);
          });
          return a_hashValue;
        }
      private static void SetFieldValues(l_ItemMessageUG row, Dictionary<string, int> posDic, string[] values) {
      // Each line is split on every comma, so a field cannot hold a literal comma; text fields
      // carry {comma} instead, which is turned back here. A missing column throws
      // KeyNotFoundException, and a non-numeric Id throws FormatException.
      row.Id = Convert.ToInt32(values[posDic["Id"]]);
      row.Name = values[posDic["Name"]].Replace("{comma}", ",");
      row.Desc = values[posDic["Desc"]].Replace("{comma}", ",");
      }
      private static uint calcSecureHashedRow(l_ItemMessageUG row, uint a_hashValue) {
        return a_hashValue;
      }
}
