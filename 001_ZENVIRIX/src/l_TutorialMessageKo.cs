/*
 * Keeps a tutorial message table in the static List, built by LoadFromCSV from a header line plus
 * one line per row of Id, CodeDesc and Text. A static check value is reset to a seed derived from
 * the type name on load and on RemoveAt, advanced by AddToForSecure, and recomputed over List by
 * verifySecure.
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
[Table("l_TutorialMessageKo")]
public partial class l_TutorialMessageKo
{
   [SerializeField]
   [PacketSerializeField]
   private int id;

   [SerializeField]
   [PacketSerializeField]
   private System.String codeDesc;

   [SerializeField]
   [PacketSerializeField]
   private System.String text;

   [Key]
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

   public System.String CodeDesc
   {
      get
      {
         return codeDesc;
      }
      set
      {
         codeDesc = value;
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
      List.ForEach(delegate(l_TutorialMessageKo row) {
		  a_hashValue = calcSecureHashedRow(row, a_hashValue);
      });
      return a_hashValue;
   }

   public static bool verifySecure()
   {		
      // The seed is a constant XORed with the class name's hash; LoadFromCSV and RemoveAt use the
      // same expression, so their stored value compares equal here.
      uint hashValue = (uint)(0xEDB88320 ^ typeof(l_TutorialMessageKo).Name.GetHashCode());
      return secureHashedValue == calcSecureHashed(hashValue);
   }

   public static void AddToForSecure(l_TutorialMessageKo a_item)
   {
      // If LoadFromCSV has not set List yet, Add throws NullReferenceException.
      secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
      List.Add(a_item);
   }

   public static void RemoveAt(int idx)
   {
      // Indexes at or past Count are ignored; a negative index reaches List.RemoveAt and throws.
      if (List.Count <= idx)
      {
         return;
      }

      List.RemoveAt(idx);
     
      // A chained value cannot drop a single row, so it is rebuilt from the seed over the
      // remaining rows.
      secureHashedValue = (uint)(0xEDB88320 ^ typeof(l_TutorialMessageKo).Name.GetHashCode());
      secureHashedValue = calcSecureHashed(secureHashedValue);
   }
   #endregion

   public static List<l_TutorialMessageKo> List { get; set; }

   public static void LoadFromCSV(string csv)
   {
      List<l_TutorialMessageKo> newList = new List<l_TutorialMessageKo>();

      using (StringReader reader = new StringReader(csv))
      {
         string data = reader.ReadLine();
         Dictionary<string, int> posDic = new Dictionary<string, int>();
         // Header names are mapped to column positions, so columns may come in any order; a
         // repeated name keeps its last position.
         int i = 0;
         (from s in data.Split(',') select s).ToList().ForEach(delegate(string s) { posDic[s] = i++; });

          #region secure by table
          secureHashedValue = (uint)(0xEDB88320 ^ typeof(l_TutorialMessageKo).Name.GetHashCode());
          #endregion
      
         // Reading stops at the first empty line, and rows after it are not read.
         while ((data = reader.ReadLine()) != null && !string.IsNullOrEmpty(data))
         {
            l_TutorialMessageKo item = new l_TutorialMessageKo();
            SetFieldValues(item, posDic, data.Split(','));
            newList.Add(item);
         }
      }

      List = newList;
   
   }

   static void SetFieldValues(l_TutorialMessageKo row, Dictionary<string, int> posDic, string[] values)
   {
      // Values are split on bare commas, so "7,intro,Tap{comma} go" gives Id 7, CodeDesc "intro"
      // and Text "Tap, go".
      row.Id = Convert.ToInt32(values[posDic["Id"]]);
      row.CodeDesc = values[posDic["CodeDesc"]].Replace("{comma}", ",");
      row.Text = values[posDic["Text"]].Replace("{comma}", ",");
   }

   static uint calcSecureHashedRow(l_TutorialMessageKo row, uint a_hashValue)
   {
      return a_hashValue;
   }
}
