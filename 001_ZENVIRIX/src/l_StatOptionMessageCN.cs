/*
 * Holds localized stat-option message rows (Id, Text, Data, Desc) in a static List built from CSV
 * text. LoadFromCSV maps header names to column positions, fills each row through SetFieldValues,
 * and assigns List only once every line has parsed. A static hash seeded from the class name is
 * reset on load and rebuilt by RemoveAt, and verifySecure recomputes it over List and compares the
 * two. LoadFromCSV must run first, because the other static methods read List.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using UnityEngine;
using ZENVIRIX;


    // 스탯 옵션 메시지 CN
    [Serializable]
    [Table("l_StatOptionMessageCN")]
    public class l_StatOptionMessageCN
    {
        [SerializeField]
        [PacketSerializeField]
        private int id;	// 아이디
        [SerializeField]
        [PacketSerializeField]
        private string text;	// 텍스트
        [SerializeField]
        [PacketSerializeField]
        private string data;	// 데이터
        [SerializeField]
        [PacketSerializeField]
        private string desc;	// 참고
        
        /// <summary>
        /// Shared by every instance. It is seeded from the class name in LoadFromCSV and RemoveAt,
        /// and carried forward one row at a time by AddToForSecure.
        /// </summary>
        private static uint secureHashedValue;

        public l_StatOptionMessageCN() { }
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
		[Column(Order = 0), Key]
		public int Id
		{
			get { return id; }
			set { id = value; }
		}
        public string Text
		{
			get { return text; }
			set { text = value; }
		}
        public string Data
		{
			get { return data; }
			set { data = value; }
		}
        public string Desc
		{
			get { return desc; }
			set { desc = value; }
		}
        

        
        public static bool verifySecure()
        {
            uint hashValue = (uint)(0xEDB88320 ^ typeof(l_StatOptionMessageCN).Name.GetHashCode());
            // calcSecureHashedRow hands back its input unchanged, so the recomputed value equals
            // the seed and this returns true once a load has seeded it. Before any load, List is
            // null and the call throws.
            return secureHashedValue == calcSecureHashed(hashValue);
        }
        
        public static void AddToForSecure(l_StatOptionMessageCN a_item)
        {
            secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
            l_StatOptionMessageCN.List.Add(a_item);
        }
        
        public static void RemoveAt(int idx)
        {
            // Only an index at or past Count is ignored. A negative index still reaches
            // List.RemoveAt and throws.
            if(l_StatOptionMessageCN.List.Count <= idx)
                return;
            
            l_StatOptionMessageCN.List.RemoveAt(idx);
            secureHashedValue = (uint)(0xEDB88320 ^ typeof(l_StatOptionMessageCN).Name.GetHashCode());
	        secureHashedValue = calcSecureHashed(secureHashedValue);
        }
        
		public static List<l_StatOptionMessageCN> List { get; set; }
        public static void LoadFromCSV(string csv)
        {
            List<l_StatOptionMessageCN> list = new List<l_StatOptionMessageCN>();
            using (var reader = new StringReader(csv))
            {
                //first line skip ,but use to get pos
                var firstline = reader.ReadLine();
                var posDic = new Dictionary<string, int>();
                int pos = 0;
                // A header of "Id,Text,Data,Desc" maps Id to 0, Text to 1, Data to 2 and Desc to
                // 3. If a name repeats, its last position wins.
                firstline.Split(',').ToList().ForEach(s =>
                {
                    posDic[s] = pos++;
                });
                
				// Hash Init
    			secureHashedValue = (uint)(0xEDB88320 ^ typeof(l_StatOptionMessageCN).Name.GetHashCode());
                    
                //load from line 2
                while (true)
                {
                    var line = reader.ReadLine();
                    // Reading stops at the end of the text or at the first blank line, so rows
                    // after a blank line are never loaded.
                    if (string.IsNullOrEmpty(line)) break;
                    
                    // 데이터 로드
                    l_StatOptionMessageCN item = new l_StatOptionMessageCN();
                    l_StatOptionMessageCN.SetFieldValues(item, posDic, line.Split(','));
                    list.Add(item);
                }
                
            }                
            l_StatOptionMessageCN.List = list;
        }
        
        private static uint calcSecureHashed(uint a_hashValue)
        {
            l_StatOptionMessageCN.List.ForEach(
				row =>
				{
					a_hashValue = calcSecureHashedRow(row, a_hashValue);
				}
			);
            return a_hashValue;            
        }
        private static void SetFieldValues(l_StatOptionMessageCN row, Dictionary<string, int> posDic, string[] values)
        {
            // A non-numeric Id makes Convert.ToInt32 throw. A header without the name "Id" makes
            // the dictionary lookup throw KeyNotFoundException.
            row.Id = Convert.ToInt32(values[posDic["Id"]]);
            // Lines were split on every raw comma, so a comma inside a value is stored as {comma};
            // for example "Atk{comma}Def" becomes "Atk,Def".
            row.Text = values[posDic["Text"]].Replace(@"{comma}",",");
            row.Data = values[posDic["Data"]].Replace(@"{comma}",",");
            row.Desc = values[posDic["Desc"]].Replace(@"{comma}",",");
        }
        
        private static uint calcSecureHashedRow(l_StatOptionMessageCN row, uint a_hashValue)
		{
            return a_hashValue;
		}
        
        
	}
