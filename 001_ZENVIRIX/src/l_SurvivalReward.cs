/*
 * Keeps the survival reward table as a static List of rows parsed from comma-separated text, with
 * a running XOR checksum beside it. LoadFromCSV seeds secureHashedValue from a fixed constant and
 * the class name's hash code. While parsing, SetFieldValues folds each row's integer fields except
 * Id into that checksum. AddToForSecure and RemoveAt keep the checksum in step with List, and
 * verifySecure recomputes it from List and compares the two. LoadFromCSV must run first, since the
 * other static methods read List.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System;

[Serializable]
[Table("l_SurvivalReward")]
public class l_SurvivalReward
{
	public l_SurvivalReward() { }


	
	[SerializeField]
	[ZENVIRIX.PacketSerializeField]
	private int	 		id; 
	/// <summary>
	/// Id is the only integer field left out of the checksum, so changing it never affects
	/// verifySecure.
	/// </summary>
	[Key]
	[Column(Order = 0)]
	[DatabaseGenerated(DatabaseGeneratedOption.None)]
	public int	 		Id
	{
		get { return id; }
		set
		{
			id = value;
		}
	}

	[SerializeField]
	[ZENVIRIX.PacketSerializeField]
	private int	 		rewardType; 
	public int	 		RewardType
	{
		get { return rewardType; }
		set
		{
			rewardType = value;
		}
	}

	[SerializeField]
	[ZENVIRIX.PacketSerializeField]
	private int	 		rewardValue; 
	public int	 		RewardValue
	{
		get { return rewardValue; }
		set
		{
			rewardValue = value;
		}
	}

	[SerializeField]
	[ZENVIRIX.PacketSerializeField]
	private int	 		rewardItemId; 
	public int	 		RewardItemId
	{
		get { return rewardItemId; }
		set
		{
			rewardItemId = value;
		}
	}

	[SerializeField]
	[ZENVIRIX.PacketSerializeField]
	private int	 		rewardItemCount; 
	public int	 		RewardItemCount
	{
		get { return rewardItemCount; }
		set
		{
			rewardItemCount = value;
		}
	}

	[SerializeField]
	[ZENVIRIX.PacketSerializeField]
	private int	 		rewardlimitCount; 
	public int	 		RewardlimitCount
	{
		get { return rewardlimitCount; }
		set
		{
			rewardlimitCount = value;
		}
	}

	[SerializeField]
	[ZENVIRIX.PacketSerializeField]
	private int	 		alterRewardItemId; 
	public int	 		AlterRewardItemId
	{
		get { return alterRewardItemId; }
		set
		{
			alterRewardItemId = value;
		}
	}

	[SerializeField]
	[ZENVIRIX.PacketSerializeField]
	private int	 		alterRewardItemCount; 
	public int	 		AlterRewardItemCount
	{
		get { return alterRewardItemCount; }
		set
		{
			alterRewardItemCount = value;
		}
	}

	[SerializeField]
	[ZENVIRIX.PacketSerializeField]
	private int	 		rewardMessageId; 
	public int	 		RewardMessageId
	{
		get { return rewardMessageId; }
		set
		{
			rewardMessageId = value;
		}
	}



	/// <summary>
	/// Shared by all the static methods. Editing a hashed field of a row in place makes
	/// verifySecure return false unless the XOR happens to come out the same.
	/// </summary>
	static uint secureHashedValue = 0;

	/// <summary>
	/// XOR ignores order, so a reordered List still verifies.
	/// </summary>
	static public bool verifySecure() {
		uint oghash = unchecked((uint)(-306674912)) ^ (uint)System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.GetHashCode();
		return secureHashedValue == calcSecureHashed(oghash);
	}

	/// <summary>
	/// Example: a stored value of 0x10 and a row with RewardType 1, RewardValue 2 and every other
	/// field 0 gives 0x10 ^ 1 ^ 2 = 0x13.
	/// </summary>
	static public void AddToForSecure(l_SurvivalReward a_item) {
		secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
		List.Add(a_item);
	}

	/// <summary>
	/// An index at or past Count is ignored. After a removal the checksum is rebuilt from the seed
	/// over the remaining rows.
	/// </summary>
	static public void RemoveAt(int idx) {
		if (List.Count <= idx)
			return;
		List.RemoveAt(idx);
		secureHashedValue = unchecked((uint)(-306674912)) ^ (uint)System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.GetHashCode();
		secureHashedValue = calcSecureHashed(secureHashedValue);
	}

	

	public static List<l_SurvivalReward> List { get; set; }

	/// <summary>
	/// Header names map to column positions, so columns may come in any order. A repeated name
	/// keeps its last position.
	/// </summary>
	public static void LoadFromCSV(string csv)
	{
		List<l_SurvivalReward> ret = new List<l_SurvivalReward>();
		using(StringReader sr = new StringReader(csv))
		{
			string header = sr.ReadLine();
			Dictionary<string, int> 
				posDic = new Dictionary<string, int>();
			int posIdx = 0;
			header.Split(',').ToList().ForEach(delegate(string s) { posDic[s] = posIdx++; });                   

			// 아래에서 부터 Contents 입니다.
			secureHashedValue = unchecked((uint)(-306674912)) ^ (uint)System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.GetHashCode();

			// Reading stops at the end of the text or at the first empty line, so rows after a
			// blank line are not loaded.
			while(true)
			{
				// 1줄을 읽어들임
				string line = sr.ReadLine();
				if(string.IsNullOrEmpty(line))
					break;
                
				l_SurvivalReward row = new l_SurvivalReward();
				SetFieldValues(row, posDic, line.Split(','));

				ret.Add(row);
			}


		}
		// List is assigned only after every row parses, so a row that throws leaves the old List
		// in place.
		List = ret;
	}

	static uint calcSecureHashed(uint a_hashValue) {
		List.ForEach(delegate(l_SurvivalReward row) {
			a_hashValue = calcSecureHashedRow(row, a_hashValue);
		});
		return a_hashValue;
	}

	/// <summary>
	/// Hashes the same fields as calcSecureHashedRow, so a fresh load matches what verifySecure
	/// recomputes. A missing column, a short line or a non-numeric value throws.
	/// </summary>
	static void SetFieldValues(l_SurvivalReward row, Dictionary<string, int> posDic, string[] values)
	{
		
		row.Id		= Convert.ToInt32(values[posDic["Id"]]);
		
		row.RewardType		= Convert.ToInt32(values[posDic["RewardType"]]);
		secureHashedValue ^= (uint)row.RewardType;
		
		row.RewardValue		= Convert.ToInt32(values[posDic["RewardValue"]]);
		secureHashedValue ^= (uint)row.RewardValue;
		
		row.RewardItemId		= Convert.ToInt32(values[posDic["RewardItemId"]]);
		secureHashedValue ^= (uint)row.RewardItemId;
		
		row.RewardItemCount		= Convert.ToInt32(values[posDic["RewardItemCount"]]);
		secureHashedValue ^= (uint)row.RewardItemCount;
		
		row.RewardlimitCount		= Convert.ToInt32(values[posDic["RewardlimitCount"]]);
		secureHashedValue ^= (uint)row.RewardlimitCount;
		
		row.AlterRewardItemId		= Convert.ToInt32(values[posDic["AlterRewardItemId"]]);
		secureHashedValue ^= (uint)row.AlterRewardItemId;
		
		row.AlterRewardItemCount		= Convert.ToInt32(values[posDic["AlterRewardItemCount"]]);
		secureHashedValue ^= (uint)row.AlterRewardItemCount;
		
		row.RewardMessageId		= Convert.ToInt32(values[posDic["RewardMessageId"]]);
		secureHashedValue ^= (uint)row.RewardMessageId;

	}
	/// <summary>
	/// The casts keep the bits as they are, so -1 adds 0xFFFFFFFF. A zero field changes nothing,
	/// and equal values in two fields cancel each other out.
	/// </summary>
	static uint calcSecureHashedRow(l_SurvivalReward row, uint a_hashValue) {
		a_hashValue ^= (uint)row.RewardType;
		a_hashValue ^= (uint)row.RewardValue;
		a_hashValue ^= (uint)row.RewardItemId;
		a_hashValue ^= (uint)row.RewardItemCount;
		a_hashValue ^= (uint)row.RewardlimitCount;
		a_hashValue ^= (uint)row.AlterRewardItemId;
		a_hashValue ^= (uint)row.AlterRewardItemCount;
		a_hashValue ^= (uint)row.RewardMessageId;
		return a_hashValue;
	}

}
