/*
 * Keeps tutorial speech rows, each with Id, Desc, Text and Image, in the static List, built by
 * LoadFromCSV from text whose first line names the columns. Every later line up to the first empty
 * one becomes a row, with {comma} turned back into a comma. A static check value is seeded from
 * the type name on load and on RemoveAt, advanced by AddToForSecure, and compared by verifySecure
 * against a fresh fold over List.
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
[Table("l_TutorialSpeech")]
public partial class l_TutorialSpeech
{
   [SerializeField]
   [PacketSerializeField]
   private int id;

   [SerializeField]
   [PacketSerializeField]
   private System.String desc;

   [PacketSerializeField]
   [SerializeField]
   private System.String text;

   [PacketSerializeField]
   [SerializeField]
   private System.String image;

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

   public System.String Desc
   {
      get
      {
         return desc;
      }
      set
      {
         desc = value;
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

   public System.String Image
   {
      get
      {
         return image;
      }
      set
      {
         image = value;
      }
   }


   #region runtime data
   /// <summary>
   /// Reset on each load, so no value from before a reload is kept.
   /// </summary>
   private static uint secureHashedValue;

   /// <summary>
   /// 행이 추가되거나 Remove 될 때마다 Secure 해쉬를 리턴한다.
   /// Remove의 경우 Secure 처리가 어려우니, Remove 후에 호출할 목적을 갖는 함수이다.
   /// </summary>
   private static uint calcSecureHashed(uint a_hashValue)
   {		
      List.ForEach(delegate(l_TutorialSpeech row) {
		  a_hashValue = calcSecureHashedRow(row, a_hashValue);
      });
      return a_hashValue;
   }

   public static bool verifySecure()
   {		
      uint hashValue = (uint)(0xEDB88320 ^ typeof(l_TutorialSpeech).Name.GetHashCode());
      // This is true after a plain load, since the load stores the seed and folding any rows from
      // the seed gives the seed back.
      return secureHashedValue == calcSecureHashed(hashValue);
   }

   public static void AddToForSecure(l_TutorialSpeech a_item)
   {
      secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
      // Requires a loaded List; otherwise Add throws NullReferenceException.
      List.Add(a_item);
   }

   public static void RemoveAt(int idx)
   {
      // Indexes at or past Count return without doing anything.
      if (List.Count <= idx)
      {
         return;
      }

      List.RemoveAt(idx);
     
      secureHashedValue = (uint)(0xEDB88320 ^ typeof(l_TutorialSpeech).Name.GetHashCode());
      secureHashedValue = calcSecureHashed(secureHashedValue);
   }
   #endregion

   public static List<l_TutorialSpeech> List { get; set; }

   public static void LoadFromCSV(string csv)
   {
      List<l_TutorialSpeech> newList = new List<l_TutorialSpeech>();

      using (StringReader reader = new StringReader(csv))
      {
         string data = reader.ReadLine();
         Dictionary<string, int> posDic = new Dictionary<string, int>();
         int i = 0;
         (from s in data.Split(',') select s).ToList().ForEach(delegate(string s) { posDic[s] = i++; });

          #region secure by table
          // Only the seed is set here; the parsed rows are not folded in.
          secureHashedValue = (uint)(0xEDB88320 ^ typeof(l_TutorialSpeech).Name.GetHashCode());
          #endregion
      
         while ((data = reader.ReadLine()) != null && !string.IsNullOrEmpty(data))
         {
            l_TutorialSpeech item = new l_TutorialSpeech();
            // Lines are split on every comma, so "3,greet,Hi{comma} there,face01" gives Desc
            // "greet", Text "Hi, there" and Image "face01".
            SetFieldValues(item, posDic, data.Split(','));
            newList.Add(item);
         }
      }

      List = newList;
   
   }

   static void SetFieldValues(l_TutorialSpeech row, Dictionary<string, int> posDic, string[] values)
   {
      row.Id = Convert.ToInt32(values[posDic["Id"]]);
      // Every string column has {comma} replaced; a missing header name throws
      // KeyNotFoundException.
      row.Desc = values[posDic["Desc"]].Replace("{comma}", ",");
      row.Text = values[posDic["Text"]].Replace("{comma}", ",");
      row.Image = values[posDic["Image"]].Replace("{comma}", ",");
   }

   static uint calcSecureHashedRow(l_TutorialSpeech row, uint a_hashValue)
   {
      // Returns its input untouched, so the row does not affect the check value.
      return a_hashValue;
   }
}
