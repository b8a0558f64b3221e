/*
 * Loads reward display rows from CSV into a static List, each pairing a reward type and content id
 * with an item id. LoadFromCSV seeds an XOR checksum from the class name, and SetFieldValues folds
 * each row's Type, ContentsId and ItemId into it. AddToForSecure and RemoveAt keep that checksum
 * in step with List, and verifySecure recounts it over List to spot rows edited by any other
 * route. Id stays outside the checksum.
 */
using System;
using System.IO;
using System.Linq;
using ZENVIRIX;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using UnityEngine;

#pragma warning disable 1591
[Serializable]
[Table("l_RewardUI")]
public class l_RewardUI
{
	///<summary>
	///get id
	///
	///set id
	///</summary>
	[PacketSerializeField][SerializeField]
	private int id;

	///<summary>
	///get 報酬の種類
	///登録の見やすさを考慮しているだけであり、低1桁以外の数値は現状固定解釈されていない
	///1000000 = 連続ログイン
	///2000000 = 降臨バトル
	///
	///set 報酬の種類
	///登録の見やすさを考慮しているだけであり、低1桁以外の数値は現状固定解釈されていない
	///1000000 = 連続ログイン
	///2000000 = 降臨バトル
	///</summary>
	[PacketSerializeField][SerializeField]
	private int type;

	///<summary>
	///get 報酬の種類ごとのコンテンツID
	///
	///set 報酬の種類ごとのコンテンツID
	///</summary>
	[PacketSerializeField][SerializeField]
	private int contentsId;

	///<summary>
	///get アイテムID
	///
	///set アイテムID
	///</summary>
	[PacketSerializeField][SerializeField]
	private int itemId;

	public l_RewardUI()
	{
	}

	///<summary>
	///get id
	///
	///set id
	///</summary>
	[Key]
	[DatabaseGenerated(DatabaseGeneratedOption.None)]
	[Column(Order = 0)]
	public int Id { get { return id; } set { id = value; } }

	///<summary>
	///get 報酬の種類
	///登録の見やすさを考慮しているだけであり、低1桁以外の数値は現状固定解釈されていない
	///1000000 = 連続ログイン
	///2000000 = 降臨バトル
	///
	///set 報酬の種類
	///登録の見やすさを考慮しているだけであり、低1桁以外の数値は現状固定解釈されていない
	///1000000 = 連続ログイン
	///2000000 = 降臨バトル
	///</summary>
	public int Type { get { return type; } set { type = value; } }

	///<summary>
	///get 報酬の種類ごとのコンテンツID
	///
	///set 報酬の種類ごとのコンテンツID
	///</summary>
	public int ContentsId { get { return contentsId; } set { contentsId = value; } }

	///<summary>
	///get アイテムID
	///
	///set アイテムID
	///</summary>
	public int ItemId { get { return itemId; } set { itemId = value; } }

	/// <summary>
	/// XOR checksum of Type, ContentsId and ItemId across all rows, seeded per class.
	/// </summary>
	private static uint secureHashedValue = 0;

    public static bool verifySecure()
    {
        uint sum = (uint)(typeof(l_RewardUI).Name.GetHashCode() ^ -306674912);
        // A recount over the current List from the load-time seed. It matches only while every
        // change to List went through AddToForSecure or RemoveAt.
        return secureHashedValue == calcSecureHashed(sum);
    }

    public static void AddToForSecure(l_RewardUI a_item)
    {
        // The row enters the checksum before it enters List. A null List, meaning no load has run
        // yet, makes Add throw.
        secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
        List.Add(a_item);
    }

    public static void RemoveAt(int idx)
    {
        // An index that is too large is ignored. A negative one throws from List.RemoveAt.
        if (List.Count <= idx)
            return;
        List.RemoveAt(idx);

        //ハッシュ値の再計算
        secureHashedValue = (uint)(typeof(l_RewardUI).Name.GetHashCode() ^ -306674912);
        // A full recount after the removal, so the stored value again equals what verifySecure
        // computes.
        secureHashedValue = calcSecureHashed(secureHashedValue);
    }

	static public List<l_RewardUI> List { get; set; }

	static public void LoadFromCSV(string csv)
	{
		List<l_RewardUI> list = new List<l_RewardUI>();

		using (StringReader reader = new StringReader(csv))
		{
			String header = reader.ReadLine();
			Dictionary<string, int> posDic = new Dictionary<string, int>();
			int i = 0;
			// Maps header names to their indexes. An empty csv makes header null and this line
			// throws.
			header.Split(',').ToList().ForEach(s => posDic[s] = i++);

			secureHashedValue = (uint)(typeof(l_RewardUI).Name.GetHashCode() ^ -306674912);

			// Load a line
			while(true)
			{
				var line = reader.ReadLine();
				// The first blank line ends the data. Later lines are ignored.
				if (string.IsNullOrEmpty(line)) {
					break;
				}
				var row = new l_RewardUI();
				SetFieldValues(row, posDic, line.Split(','));
				list.Add(row);
			}
		}
		// The new list replaces the old one only after every row succeeded.
		List = list;
	}

	static uint calcSecureHashed(uint a_hashValue)
	{
		l_RewardUI.List.ForEach(row => {
			a_hashValue = calcSecureHashedRow(row, a_hashValue);
		});

		return a_hashValue;
	}

	static void SetFieldValues(l_RewardUI row, Dictionary<string, int> posDic, string[] values)
	{
		row.Id = Convert.ToInt32(values[posDic["Id"]]);
		// A value outside int range, or a non-number, makes Convert.ToInt32 throw. Negative values
		// wrap when cast to uint.
		row.Type = Convert.ToInt32(values[posDic["Type"]]);
		secureHashedValue ^= (uint)row.Type;
		
		row.ContentsId = Convert.ToInt32(values[posDic["ContentsId"]]);
		secureHashedValue ^= (uint)row.ContentsId;
		
		row.ItemId = Convert.ToInt32(values[posDic["ItemId"]]);
		secureHashedValue ^= (uint)row.ItemId;

	}

	static uint calcSecureHashedRow(l_RewardUI row, uint a_hashValue)
	{
		// XOR can cancel inside one row. For example, Type 3, ContentsId 5 and ItemId 6 give 3 ^ 5
		// ^ 6 = 0, so that row leaves the checksum unchanged.
		a_hashValue ^= (uint)row.Type;
		a_hashValue ^= (uint)row.ContentsId;
		a_hashValue ^= (uint)row.ItemId;
		return a_hashValue;
	}
}
#pragma warning restore 1591
