/*
 * Stores a static table of message rows, each with an integer Id and Name and Desc text.
 * LoadFromCSV fills the table from CSV, and it is indexed by Id in DicTable once LoadDictionary
 * runs. AddToForSecure and RemoveAt change List while keeping secureHashedValue in step, and
 * verifySecure recomputes that value over List to compare. With a row fold that returns its input,
 * the compared value is the type-name seed.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using ZENVIRIX;


[System.Serializable]
[Table("l_ItemMessageVi")]
public class l_ItemMessageVi  {
[PacketSerializeField]
[SerializeField]
private int id;
[PacketSerializeField]
[SerializeField]
private string name;
[PacketSerializeField]
[SerializeField]
private string desc;
private static uint secureHashedValue = 0;

      public l_ItemMessageVi () {
      }
      public static System.Collections.Generic.Dictionary<int, l_ItemMessageVi> DicTable { get; set; }

      public static bool ContainsKey(int key) {
       return DicTable != null && DicTable.ContainsKey(key);
      }
      public static void LoadDictionary() {
          if (List.Count == 0) return;
            var dic = new System.Collections.Generic.Dictionary<int, l_ItemMessageVi>(new ItemMessageKeyEqualityComparer());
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
          var hashValue = (uint)(-306674912 ^ typeof(l_ItemMessageVi).Name.GetHashCode());
          return secureHashedValue == calcSecureHashed(hashValue);
      }
      public static void AddToForSecure(l_ItemMessageVi a_item) {
        // Folds the new row into the running value before appending. List must already exist, so
        // LoadFromCSV has to run first, and DicTable does not see the row until LoadDictionary
        // runs again.
        secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
        List.Add(a_item);
      }
      public static void RemoveAt(int idx) {
        // An index at or past Count is ignored, while a negative one makes List.RemoveAt throw.
        if (List.Count <= idx) return;
        List.RemoveAt(idx);
        // Rather than undoing one row, the checksum is rebuilt from the seed over the rows that
        // are left.
        secureHashedValue = (uint)(-306674912 ^ typeof(l_ItemMessageVi).Name.GetHashCode());
        secureHashedValue = calcSecureHashed(secureHashedValue);
      }
      public static List<l_ItemMessageVi> List { get; set; }
      public static void LoadFromCSV(string csv) {
        var lineList = new List<l_ItemMessageVi>();
        using (var reader = new StringReader(csv)) {
          // ReadLine returns null for empty text, so the Split below throws NullReferenceException
          // when csv holds no header.
          var head = reader.ReadLine();
          var posDic = new Dictionary<string, int>();
          var i = 0;
          head.Split(',').ToList().ForEach(s => posDic[s] = i++);
          // The seed mixes a constant with the hash code of the type name; verifySecure and
          // RemoveAt build their starting value the same way.
          secureHashedValue = (uint)(-306674912 ^ typeof(l_ItemMessageVi).Name.GetHashCode());
          while (true) {
          var line = reader.ReadLine();
          if (string.IsNullOrEmpty(line)) break;
          var row = new l_ItemMessageVi();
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
      private static void SetFieldValues(l_ItemMessageVi row, Dictionary<string, int> posDic, string[] values) {
      row.Id = Convert.ToInt32(values[posDic["Id"]]);
      row.Name = values[posDic["Name"]].Replace("{comma}", ",");
      row.Desc = values[posDic["Desc"]].Replace("{comma}", ",");
      }
      private static uint calcSecureHashedRow(l_ItemMessageVi row, uint a_hashValue) {
        return a_hashValue;
      }
}
