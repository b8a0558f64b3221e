/*
 * Keeps rows of a label id, a message id and an asset name, read from headed CSV text into the
 * static List, plus a static XOR checksum seeded from the type name. SetFieldValues folds the two
 * int columns into the checksum as it parses, and calcSecureHashedRow does the same per row.
 * verifySecure, AddToForSecure and RemoveAt rely on that match. AssetName is outside the checksum.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using ZENVIRIX;
using System;


[System.Serializable]
[Table("l_EventLabel")]
public class l_EventLabel
{
	[PacketSerializeField][SerializeField]int eventLabelId;
	[PacketSerializeField][SerializeField]int uiMsgId;
	[PacketSerializeField][SerializeField]string assetName;
	static uint secureHashedValue;
	[Column(Order=0)][DatabaseGenerated(DatabaseGeneratedOption.None)][KeyAttribute]public int EventLabelId { get { return eventLabelId; } set { eventLabelId = value; } }
	public int UiMsgId { get { return uiMsgId; } set { uiMsgId = value; } }
	public string AssetName { get { return assetName; } set { assetName = value; } }

	public static bool verifySecure()
	{
		uint hashValue = (uint)(-306674912 ^ typeof(l_EventLabel).Name.GetHashCode());
		return secureHashedValue == calcSecureHashed(hashValue);
	}

	public static void AddToForSecure(l_EventLabel a_item)
	{
		secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
		l_EventLabel.List.Add(a_item);
	}

	public static void RemoveAt(int idx)
	{
		if (l_EventLabel.List.Count <= idx) return;
		l_EventLabel.List.RemoveAt(idx);
		secureHashedValue = (uint)(-306674912 ^ typeof(l_EventLabel).Name.GetHashCode());
		// The checksum is rebuilt from the seed over the rows left, since the removed row's XORs
		// must drop out.
		secureHashedValue = calcSecureHashed(secureHashedValue);
	}

	public static List<l_EventLabel> List { get; set; }
	public static void LoadFromCSV(string csv)
	{
		List<l_EventLabel> list = new List<l_EventLabel>();
		using(StringReader reader = new StringReader(csv))
		{
			string line = reader.ReadLine();

			Dictionary<string,int> posDic = new Dictionary<string, int>();
			int i = 0;
			line.Split(',').ToList().ForEach( s => posDic[s] = i++);
			
			secureHashedValue = (uint)(-306674912 ^ typeof(l_EventLabel).Name.GetHashCode());
			
			while((line = reader.ReadLine()) != null)
			{
				if(string.IsNullOrEmpty(line))break;

				l_EventLabel row = new l_EventLabel();
				SetFieldValues(row, posDic, line.Split(','));

				list.Add(row);
			}
		}

		l_EventLabel.List = list;
	}

	static uint calcSecureHashed(uint a_hashValue)
	{
		List.ForEach (row => {
			a_hashValue = calcSecureHashedRow(row, a_hashValue);
		});
		return a_hashValue;
	}
	
	static void SetFieldValues(l_EventLabel row, Dictionary<string, int> posDic, string[] values)
	{
		row.EventLabelId = Convert.ToInt32(values[posDic["EventLabelId"]]);
		// Here the key column itself is in the checksum. Changing EventLabelId on a listed row
		// later makes verifySecure return false, since the stored value still holds the old id.
		secureHashedValue ^= (uint)row.EventLabelId;
		row.UiMsgId = Convert.ToInt32(values[posDic["UiMsgId"]]);
		secureHashedValue ^= (uint)row.UiMsgId;
		// AssetName gets the same {comma} decoding as text columns but adds nothing to the
		// checksum.
		row.AssetName = values[posDic["AssetName"]].Replace("{comma}", ",");

	}

	static uint calcSecureHashedRow(l_EventLabel row, uint a_hashValue)
	{
	 
	        // With label id 3 and message id 5, a running value v becomes v ^ 6. This must match
	        // the two XORs in SetFieldValues.
	        a_hashValue ^= (uint)row.EventLabelId;
	        a_hashValue ^= (uint)row.UiMsgId;
	    return a_hashValue;
	}
	
}
