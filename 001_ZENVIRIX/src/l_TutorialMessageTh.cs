/*
 * Loads the Id and Text rows of a tutorial message table into the static List from CSV text whose
 * first line names the columns. AddToForSecure and RemoveAt keep a static check value in step with
 * List, and verifySecure rebuilds it from a seed based on the type name and compares the two.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.IO;
using ZENVIRIX;
using UnityEngine;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

[System.Serializable]
[Table("l_TutorialMessageTh")]
public partial class l_TutorialMessageTh
{
   [SerializeField]
   [PacketSerializeField]
   private int id;

   [PacketSerializeField]
   [SerializeField]
   private System.String text;

   [KeyAttribute]
   [DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
   [Column(Order=0)]
   public int Id
   {
      get
      {
         return id;
      }
      set
      {
         id = value;
      }
   }

   public System.String Text
   {
      get
      {
         return text;
      }
      set
      {
         text = value;
      }
   }


   #region runtime data
   private static uint secureHashedValue;

   /// <summary>
   /// 행이 추가되거나 Remove 될 때마다 Secure 해쉬를 리턴한다.
   /// Remove의 경우 Secure 처리가 어려우니, Remove 후에 호출할 목적을 갖는 함수이다.
   /// </summary>
   private static uint calcSecureHashed(uint a_hashValue)
   {		
      // Each row's result feeds the next call, starting from the given seed.
      List.ForEach(delegate(l_TutorialMessageTh row) {
		  a_hashValue = calcSecureHashedRow(row, a_hashValue);
      });
      return a_hashValue;
   }

   public static bool verifySecure()
   {		
      // This is the same seed expression that LoadFromCSV and RemoveAt use, so a list rebuilt by
      // either compares equal.
      uint hashValue = (uint)(0xEDB88320 ^ typeof(l_TutorialMessageTh).Name.GetHashCode());
      return secureHashedValue == calcSecureHashed(hashValue);
   }

   public static void AddToForSecure(l_TutorialMessageTh a_item)
   {
      // List must already be loaded; if it is null, Add throws after the check value has already
      // changed.
      secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
      List.Add(a_item);
   }

   public static void RemoveAt(int idx)
   {
      // An index past the end returns without touching List or the check value.
      if (List.Count <= idx)
      {
         return;
      }

      List.RemoveAt(idx);
     
      // A removal cannot be undone in a chain, so the whole remaining list is refolded from the
      // seed.
      secureHashedValue = (uint)(0xEDB88320 ^ typeof(l_TutorialMessageTh).Name.GetHashCode());
      secureHashedValue = calcSecureHashed(secureHashedValue);
   }
   #endregion

   public static List<l_TutorialMessageTh> List { get; set; }

   public static void LoadFromCSV(string csv)
   {
      List<l_TutorialMessageTh> newList = new List<l_TutorialMessageTh>();

      using (StringReader reader = new StringReader(csv))
      {
         string data = reader.ReadLine();
         Dictionary<string, int> posDic = new Dictionary<string, int>();
         // This counter assigns header positions: "Id,Text" maps Id to 0 and Text to 1, and a
         // repeated name keeps the later index.
         int i = 0;
         (from s in data.Split(',') select s).ToList().ForEach(delegate(string s) { posDic[s] = i++; });

          #region secure by table
          secureHashedValue = (uint)(0xEDB88320 ^ typeof(l_TutorialMessageTh).Name.GetHashCode());
          #endregion
      
         // A blank line ends the data even if more rows follow.
         while ((data = reader.ReadLine()) != null && !string.IsNullOrEmpty(data))
         {
            l_TutorialMessageTh item = new l_TutorialMessageTh();
            SetFieldValues(item, posDic, data.Split(','));
            newList.Add(item);
         }
      }

      List = newList;
   
   }

   static void SetFieldValues(l_TutorialMessageTh row, Dictionary<string, int> posDic, string[] values)
   {
      row.Id = Convert.ToInt32(values[posDic["Id"]]);
      // {comma} marks a comma inside a value, since every line is split on each comma.
      row.Text = values[posDic["Text"]].Replace("{comma}", ",");
   }

   static uint calcSecureHashedRow(l_TutorialMessageTh row, uint a_hashValue)
   {
      // Returns the running value without reading the row.
      return a_hashValue;
   }
}
