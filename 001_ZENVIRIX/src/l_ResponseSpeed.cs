/*
 * Loads a table of response-time bands from CSV into a static List, each band with a start and end
 * second and an optional icon. Only ResponseSpeedMin and ResponseSpeedMax enter the XOR checksum,
 * which is seeded from the class name during LoadFromCSV. AddToForSecure and RemoveAt update the
 * checksum along with List, and verifySecure recounts it. Changes to Id, ShowIcon or IconAssetName
 * therefore never make verifySecure fail.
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
[Table("l_ResponseSpeed")]
public class l_ResponseSpeed
{
	///<summary>
	///get ID
	///
	///set ID
	///</summary>
	[PacketSerializeField][SerializeField]
	private int id;

	///<summary>
	///get 開始秒数
	///
	///set 開始秒数
	///</summary>
	[PacketSerializeField][SerializeField]
	private int responseSpeedMin;

	///<summary>
	///get 終了秒数
	///
	///set 終了秒数
	///</summary>
	[PacketSerializeField][SerializeField]
	private int responseSpeedMax;

	///<summary>
	///get アイコンを表示する
	///
	///set アイコンを表示する
	///</summary>
	[PacketSerializeField][SerializeField]
	private bool showIcon;

	///<summary>
	///get アイコン名
	///
	///set アイコン名
	///</summary>
	[PacketSerializeField][SerializeField]
	private string iconAssetName;

	public l_ResponseSpeed()
	{
	}

	///<summary>
	///get ID
	///
	///set ID
	///</summary>
	[Key]
	[DatabaseGenerated(DatabaseGeneratedOption.None)]
	[Column(Order = 0)]
	public int Id { get { return id; } set { id = value; } }

	///<summary>
	///get 開始秒数
	///
	///set 開始秒数
	///</summary>
	public int ResponseSpeedMin { get { return responseSpeedMin; } set { responseSpeedMin = value; } }

	///<summary>
	///get 終了秒数
	///
	///set 終了秒数
	///</summary>
	public int ResponseSpeedMax { get { return responseSpeedMax; } set { responseSpeedMax = value; } }

	///<summary>
	///get アイコンを表示する
	///
	///set アイコンを表示する
	///</summary>
	public bool ShowIcon { get { return showIcon; } set { showIcon = value; } }

	///<summary>
	///get アイコン名
	///
	///set アイコン名
	///</summary>
	public string IconAssetName { get { return iconAssetName; } set { iconAssetName = value; } }

	/// <summary>
	/// Running XOR of the min and max seconds of every row in List, started from a per-class seed.
	/// </summary>
	private static uint secureHashedValue = 0;

    public static bool verifySecure()
    {
        uint sum = (uint)(typeof(l_ResponseSpeed).Name.GetHashCode() ^ -306674912);
        // The check recounts from the same seed LoadFromCSV uses. Any direct edit to List or to a
        // row's min or max makes the two values differ.
        return secureHashedValue == calcSecureHashed(sum);
    }

    public static void AddToForSecure(l_ResponseSpeed a_item)
    {
        // Folding the row in before Add keeps the stored value equal to a recount. List must
        // already come from LoadFromCSV.
        secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
        List.Add(a_item);
    }

    public static void RemoveAt(int idx)
    {
        // An index at or past Count returns without change. A negative index still reaches
        // List.RemoveAt, which throws.
        if (List.Count <= idx)
            return;
        List.RemoveAt(idx);

        //ハッシュ値の再計算
        secureHashedValue = (uint)(typeof(l_ResponseSpeed).Name.GetHashCode() ^ -306674912);
        secureHashedValue = calcSecureHashed(secureHashedValue);
    }

	static public List<l_ResponseSpeed> List { get; set; }

	static public void LoadFromCSV(string csv)
	{
		List<l_ResponseSpeed> list = new List<l_ResponseSpeed>();

		using (StringReader reader = new StringReader(csv))
		{
			String header = reader.ReadLine();
			Dictionary<string, int> posDic = new Dictionary<string, int>();
			int i = 0;
			// Each header name maps to its column index, so SetFieldValues finds fields by name
			// and not by position.
			header.Split(',').ToList().ForEach(s => posDic[s] = i++);

			// Seeded before any row is parsed, so SetFieldValues XORs each row onto this start
			// value.
			secureHashedValue = (uint)(typeof(l_ResponseSpeed).Name.GetHashCode() ^ -306674912);

			// Load a line
			while(true)
			{
				var line = reader.ReadLine();
				// A blank line ends the table the same way the end of the text does.
				if (string.IsNullOrEmpty(line)) {
					break;
				}
				var row = new l_ResponseSpeed();
				SetFieldValues(row, posDic, line.Split(','));
				list.Add(row);
			}
		}
		// List is set only once the whole text has parsed. An exception from any row leaves the
		// previous List.
		List = list;
	}

	static uint calcSecureHashed(uint a_hashValue)
	{
		l_ResponseSpeed.List.ForEach(row => {
			a_hashValue = calcSecureHashedRow(row, a_hashValue);
		});

		return a_hashValue;
	}

	static void SetFieldValues(l_ResponseSpeed row, Dictionary<string, int> posDic, string[] values)
	{
		row.Id = Convert.ToInt32(values[posDic["Id"]]);
		row.ResponseSpeedMin = Convert.ToInt32(values[posDic["ResponseSpeedMin"]]);
		// Example: bands 0–3 and 3–5 contribute 0 ^ 3 = 3 and 3 ^ 5 = 6, so after the seed the
		// total term is 3 ^ 6 = 5.
		secureHashedValue ^= (uint)row.ResponseSpeedMin;
		
		row.ResponseSpeedMax = Convert.ToInt32(values[posDic["ResponseSpeedMax"]]);
		secureHashedValue ^= (uint)row.ResponseSpeedMax;
		
		// The field is read as an integer first: "0" gives false and any other number gives true.
		// Text such as "true" throws FormatException.
		row.ShowIcon = Convert.ToBoolean(Convert.ToInt32(values[posDic["ShowIcon"]]));
		// The CSV is split on every comma, so a comma inside an icon name is stored as {comma} and
		// restored here.
		row.IconAssetName = values[posDic["IconAssetName"]].Replace("{comma}", ",");
	}

	static uint calcSecureHashedRow(l_ResponseSpeed row, uint a_hashValue)
	{
		// Must match the two fields SetFieldValues hashes. Swapping a row's min and max gives the
		// same checksum.
		a_hashValue ^= (uint)row.ResponseSpeedMin;
		a_hashValue ^= (uint)row.ResponseSpeedMax;
		return a_hashValue;
	}
}
#pragma warning restore 1591
