/*
 * Loads national flag rows (Index, Name, IsoCode, FlagImg) from CSV text into the static List. It
 * keeps a static check value made by XOR-ing each row's Index into a seed from the type name.
 * LoadFromCSV folds Index in as it parses, AddToForSecure folds in new rows, RemoveAt rebuilds
 * from the seed, and verifySecure rebuilds from List and compares, so an Index changed in place
 * makes it fail. Name, IsoCode and FlagImg are not covered.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using ZENVIRIX;

[Table("l_NationalFlag"), System.Serializable]public class l_NationalFlag {
	[SerializeField, PacketSerializeField] private int index;
	[SerializeField, PacketSerializeField] private string name;
	[SerializeField, PacketSerializeField] private string isoCode;
	[PacketSerializeField, SerializeField] private string flagImg;

	static private uint secureHashedValue;

	public l_NationalFlag(){
	}

	[Column(Order = 0), Key, DatabaseGenerated (DatabaseGeneratedOption.None)] public int Index { set { index = value; } get { return index; } }

	public string Name { set { name = value; } get { return name; } }

	public string IsoCode { set { isoCode = value; } get { return isoCode; } }

	public string FlagImg { set { flagImg = value; } get { return flagImg; } }

	public static bool verifySecure(){
		uint baseHashValue = (uint)(-306674912 ^ typeof(l_NationalFlag).Name.GetHashCode ());
		return secureHashedValue == calcSecureHashed (baseHashValue);
	}

	public static void AddToForSecure(l_NationalFlag a_item){
		secureHashedValue = calcSecureHashedRow (a_item, secureHashedValue);
		List.Add (a_item);
	}

	public static void RemoveAt(int idx){
		if (List.Count <= idx) {
			return;
		}
		List.RemoveAt (idx);
		secureHashedValue = (uint)(-306674912 ^ typeof(l_NationalFlag).Name.GetHashCode());
		secureHashedValue = calcSecureHashed (secureHashedValue);
	}

    public static List<l_NationalFlag> List { set; get; }

    public static void LoadFromCSV(string csv)
	{
		var tempList = new List<l_NationalFlag> ();
        using (var reader = new StringReader(csv))
        {
            var title = reader.ReadLine();
            Dictionary<string, int> posDic = new Dictionary<string, int>();
            int i = 0;
            // Maps header names to positions, so SetFieldValues can look up Index, Name, IsoCode
            // and FlagImg in any column order.
            title.Split(',').ToList().ForEach(s => posDic[s] = i++);

			secureHashedValue = (uint)(-306674912 ^ typeof(l_NationalFlag).Name.GetHashCode());
            while (true)
            {
				var line = reader.ReadLine();
                if (string.IsNullOrEmpty(line))
                {
                    break;
                }
				l_NationalFlag l_NationalFlag = new l_NationalFlag();
				SetFieldValues(l_NationalFlag, posDic, line.Split(','));
				tempList.Add(l_NationalFlag);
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

	static void SetFieldValues(l_NationalFlag row, Dictionary<string, int> posDic, string[] values){
		row.Index = Convert.ToInt32 (values [posDic ["Index"]]);
		// Folds Index in during load, matching calcSecureHashedRow, so after loading Indexes 3 and
		// 5 the value is seed ^ 3 ^ 5, i.e. seed ^ 6.
		secureHashedValue ^= (uint)row.Index;
		row.Name = values [posDic ["Name"]].Replace("{comma}", ",");
		row.IsoCode = values [posDic ["IsoCode"]].Replace("{comma}", ",");
		row.FlagImg = values [posDic ["FlagImg"]].Replace("{comma}", ",");
	}

	static uint calcSecureHashedRow(l_NationalFlag row, uint a_hashValue){
		// XOR ignores order and cancels pairs: two rows with Index 4 add nothing, and a negative
		// Index contributes its two's-complement bits.
		a_hashValue ^= (uint)row.Index;
		return a_hashValue;
	}
}
