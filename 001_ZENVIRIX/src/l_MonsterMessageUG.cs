/*
 * Holds one CSV-loaded table of Id/Name rows in the static List, together with a static value that
 * verifySecure recomputes and compares. LoadFromCSV seeds the value from the type name and parses
 * every line up to the first empty one. AddToForSecure and RemoveAt keep the value in step as rows
 * are added or dropped.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using ZENVIRIX;

[Table("l_MonsterMessageUG"), System.Serializable]public class l_MonsterMessageUG {
	[PacketSerializeField, SerializeField] private int id;
	[PacketSerializeField, SerializeField] private string name;

	static private uint secureHashedValue;

	public l_MonsterMessageUG(){
	}

	[Column(Order = 0), Key, DatabaseGenerated (DatabaseGeneratedOption.None)] public int Id { set { id = value; } get { return id; } }

	public string Name { set { name = value; } get { return name; } }

	public static bool verifySecure(){
		uint baseHashValue = (uint)(-306674912 ^ typeof(l_MonsterMessageUG).Name.GetHashCode ());
		// Because calcSecureHashedRow returns its input, this compares secureHashedValue against
		// the seed alone, whatever List holds.
		return secureHashedValue == calcSecureHashed (baseHashValue);
	}

	public static void AddToForSecure(l_MonsterMessageUG a_item){
		secureHashedValue = calcSecureHashedRow (a_item, secureHashedValue);
		List.Add (a_item);
	}

	public static void RemoveAt(int idx){
		if (List.Count <= idx) {
			return;
		}
		List.RemoveAt (idx);
		secureHashedValue = (uint)(-306674912 ^ typeof(l_MonsterMessageUG).Name.GetHashCode());
		// Rebuilt from the seed over the rows left, rather than undoing the removed row's part.
		secureHashedValue = calcSecureHashed (secureHashedValue);
	}

    public static List<l_MonsterMessageUG> List { set; get; }

    public static void LoadFromCSV(string csv)
	{
		var tempList = new List<l_MonsterMessageUG> ();
        using (var reader = new StringReader(csv))
        {
            var title = reader.ReadLine();
            Dictionary<string, int> posDic = new Dictionary<string, int>();
            int i = 0;
            // A header that repeats a name keeps the position of its last occurrence, because each
            // entry overwrites the earlier one.
            title.Split(',').ToList().ForEach(s => posDic[s] = i++);

			secureHashedValue = (uint)(-306674912 ^ typeof(l_MonsterMessageUG).Name.GetHashCode());
            while (true)
            {
				var line = reader.ReadLine();
                if (string.IsNullOrEmpty(line))
                {
                    break;
                }
				l_MonsterMessageUG l_MonsterMessageUG = new l_MonsterMessageUG();
				SetFieldValues(l_MonsterMessageUG, posDic, line.Split(','));
				tempList.Add(l_MonsterMessageUG);
			}
		}
		List = tempList;
	}

	static uint calcSecureHashed(uint a_hashValue){
		List.ForEach (row => {
			a_hashValue = calcSecureHashedRow(row, a_hashValue);
		});
		return a_hashValue;
	}

	static void SetFieldValues(l_MonsterMessageUG row, Dictionary<string, int> posDic, string[] values){
		row.Id = Convert.ToInt32 (values [posDic ["Id"]]);
		// {comma} stands for a literal comma, since splitting on ',' would otherwise cut the
		// field.
		row.Name = values [posDic ["Name"]].Replace("{comma}", ",");
	}

	static uint calcSecureHashedRow(l_MonsterMessageUG row, uint a_hashValue){
		return a_hashValue;
	}
}
