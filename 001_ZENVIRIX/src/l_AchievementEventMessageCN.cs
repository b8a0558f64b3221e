/*
 * Holds the rows of an achievement event message table, each an id with title and body text,
 * loaded from CSV text into the static List. It has the same checksum members as the other tables.
 * calcSecureHashedRow folds in nothing, so after loading the checksum equals the type-name seed,
 * and verifySecure compares that seed with itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

[System.Serializable]
[Table("l_AchievementEventMessageCN")]
public class l_AchievementEventMessageCN
{

	[UnityEngine.SerializeField]
	[ZENVIRIX.PacketSerializeField]
	int 	id;
	[UnityEngine.SerializeField]
	[ZENVIRIX.PacketSerializeField]
	string 	titleText;
	[UnityEngine.SerializeField]
	[ZENVIRIX.PacketSerializeField]
	string 	text;

	[KeyAttribute][DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)][Column(Order = 0)]
	public int Id{ get{ return this.id; } set{ this.id = value; } }
	public string TitleText{ get{ return this.titleText; } set{ this.titleText = value; } }
	public string Text{ get{ return this.text; } set{ this.text = value; } }
	/// <summary>
	/// Set to the seed by LoadFromCSV and RemoveAt; rows never change it, because
	/// calcSecureHashedRow returns its input.
	/// </summary>
	static uint secureHashedValue 					= 0;
	/// <summary>
	/// Returns true once LoadFromCSV has run, since both sides reduce to the seed; it throws while
	/// List is null.
	/// </summary>
	public static bool verifySecure()
	{
		uint nameHashedValue 		= 0xEDB88320 ^ (uint)typeof(l_AchievementEventMessageCN).Name.GetHashCode();
		return secureHashedValue 	== calcSecureHashed(nameHashedValue);
	}

	public static void AddToForSecure(l_AchievementEventMessageCN a_item){
		secureHashedValue = calcSecureHashedRow(a_item,secureHashedValue);
		l_AchievementEventMessageCN.List.Add(a_item);
	}

	/// <summary>
	/// An index at or past Count is ignored, a negative one throws, and the checksum is reset to
	/// the seed.
	/// </summary>
	public static void RemoveAt(int idx){
		if (l_AchievementEventMessageCN.List.Count <= idx) return;
		l_AchievementEventMessageCN.List.RemoveAt(idx);
		secureHashedValue 	= 0xEDB88320 ^ (uint)typeof(l_AchievementEventMessageCN).Name.GetHashCode();
		secureHashedValue 	= calcSecureHashed (secureHashedValue);
	}

	public static List<l_AchievementEventMessageCN> List{ get; set; }

	public static void LoadFromCSV(string csv)
	{
		List<l_AchievementEventMessageCN> list 		= new List<l_AchievementEventMessageCN>();
		
		using (StringReader reader 			= new StringReader(csv))
		{
			// Header names must match exactly: "Id", "TitleText" and "Text".
			string firstLine 				= reader.ReadLine();
			Dictionary<string, int> posDic 	= new Dictionary<string, int>();
			
			int i 							= 0;
			firstLine.Split (',').ToList ().ForEach (s => posDic [s] = i++);
			secureHashedValue 				= 0xEDB88320 ^ (uint)typeof(l_AchievementEventMessageCN).Name.GetHashCode();
			while (true)
			{
				string line 				= reader.ReadLine();
				// An empty line ends the table, and later lines are not read.
				if (string.IsNullOrEmpty (line)) break;
				
				var row 					= new l_AchievementEventMessageCN();
				SetFieldValues(row, posDic, line.Split (','));
				list.Add(row);
			}
		}
		List 							= list;
	}

    private static uint calcSecureHashed(uint a_hashValue)
	{
		List.ForEach(row => a_hashValue = calcSecureHashedRow(row,a_hashValue));
		return a_hashValue;
	}

	/// <summary>
	/// Only the two text columns restore {comma} placeholders; Id must be an integer string, or
	/// Convert throws.
	/// </summary>
	private static void SetFieldValues(l_AchievementEventMessageCN row, Dictionary<string, int> posDic, string[] values)
	{
		row.Id 							= Convert.ToInt32(values[posDic["Id"]]);
		row.TitleText 					= values[posDic["TitleText"]].Replace ("{comma}", ",");
		row.Text 						= values[posDic["Text"]].Replace ("{comma}", ",");
	}

    /// <summary>
    /// Returns the input unchanged, so text rows add nothing to the checksum.
    /// </summary>
    private static uint calcSecureHashedRow(l_AchievementEventMessageCN row, uint a_hashValue)
	{
		return a_hashValue;
	}
}
