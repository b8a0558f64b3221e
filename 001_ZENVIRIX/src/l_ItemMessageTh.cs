/*
 * Keeps a static table of message rows, each an integer Id with Name and Desc text, loaded from
 * CSV into List and then indexed by Id in DicTable. LoadFromCSV must run before the other static
 * members. LoadDictionary must be rerun after each load, since nothing else here rebuilds DicTable
 * from List. The checksum members are kept in step with List, but the per-row fold here returns
 * its input, so the checked value reduces to a seed taken from the type name.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using ZENVIRIX;


[System.Serializable]
[Table("l_ItemMessageTh")]
public class l_ItemMessageTh  {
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

      public l_ItemMessageTh () {
      }
      public static System.Collections.Generic.Dictionary<int, l_ItemMessageTh> DicTable { get; set; }

      /// <summary>
      /// Returns false while DicTable is still null, which holds until LoadDictionary runs on a
      /// non-empty List.
      /// </summary>
      public static bool ContainsKey(int key) {
       return DicTable != null && DicTable.ContainsKey(key);
      }
      public static void LoadDictionary() {
          // On an empty List the method returns before touching DicTable, so any previous table
          // stays; a null List throws here.
          if (List.Count == 0) return;
            var dic = new System.Collections.Generic.Dictionary<int, l_ItemMessageTh>(new ItemMessageKeyEqualityComparer());
            for (int i = 0; i < List.Count; i++) {
                // A repeated Id, as judged by the comparer, makes Add throw, and DicTable keeps
                // its old value because it is assigned only after the loop.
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
          // Rebuilds the checksum from the same seed over every row of List and compares; it is
          // true right after LoadFromCSV or RemoveAt, and it throws if List is null.
          var hashValue = (uint)(-306674912 ^ typeof(l_ItemMessageTh).Name.GetHashCode());
          return secureHashedValue == calcSecureHashed(hashValue);
      }
      public static void AddToForSecure(l_ItemMessageTh a_item) {
        secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
        List.Add(a_item);
      }
      public static void RemoveAt(int idx) {
        if (List.Count <= idx) return;
        List.RemoveAt(idx);
        secureHashedValue = (uint)(-306674912 ^ typeof(l_ItemMessageTh).Name.GetHashCode());
        secureHashedValue = calcSecureHashed(secureHashedValue);
      }
      public static List<l_ItemMessageTh> List { get; set; }
      public static void LoadFromCSV(string csv) {
        var lineList = new List<l_ItemMessageTh>();
        using (var reader = new StringReader(csv)) {
          var head = reader.ReadLine();
          var posDic = new Dictionary<string, int>();
          var i = 0;
          head.Split(',').ToList().ForEach(s => posDic[s] = i++);
          secureHashedValue = (uint)(-306674912 ^ typeof(l_ItemMessageTh).Name.GetHashCode());
          while (true) {
          var line = reader.ReadLine();
          if (string.IsNullOrEmpty(line)) break;
          var row = new l_ItemMessageTh();
          SetFieldValues(row, posDic, line.Split(','));
          lineList.Add(row);
          }
        }
        List = lineList;
       }
        private static uint calcSecureHashed (uint a_hashValue) {
          List.ForEach(row => {
            a_hashValue = calcSecureHashedRow(row, a_hashValue);
          });
          return a_hashValue;
        }
      private static void SetFieldValues(l_ItemMessageTh row, Dictionary<string, int> posDic, string[] values) {
      row.Id = Convert.ToInt32(values[posDic["Id"]]);
      row.Name = values[posDic["Name"]].Replace("{comma}", ",");
      row.Desc = values[posDic["Desc"]].Replace("{comma}", ",");
      }
      private static uint calcSecureHashedRow(l_ItemMessageTh row, uint a_hashValue) {
        return a_hashValue;
      }
}
