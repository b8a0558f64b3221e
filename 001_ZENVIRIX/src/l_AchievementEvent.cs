/*
 * Holds the rows of an achievement event table, loaded from CSV text into the static List,
 * together with a running XOR checksum over most of the numeric fields. LoadFromCSV resets the
 * checksum to a seed taken from the type name, and SetFieldValues folds each parsed row into it.
 * AddToForSecure folds in each added row, and RemoveAt rebuilds the checksum from the list.
 * verifySecure recomputes the checksum over List and compares it with the stored value, so
 * LoadFromCSV must run before the other static members are used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

[System.Serializable]
[Table("l_AchievementEvent")]
public class l_AchievementEvent
{

	[ZENVIRIX.PacketSerializeField]
	[UnityEngine.SerializeField]
	long 	evtid;
	[ZENVIRIX.PacketSerializeField]
	[UnityEngine.SerializeField]
	int 	id;
	[UnityEngine.SerializeField]
	[ZENVIRIX.PacketSerializeField]
	int 	beforetId;
	[UnityEngine.SerializeField]
	[ZENVIRIX.PacketSerializeField]
	AchievementCode 	code;
	[UnityEngine.SerializeField]
	[ZENVIRIX.PacketSerializeField]
	bool 	firstCheck;
	[ZENVIRIX.PacketSerializeField]
	[UnityEngine.SerializeField]
	int 	data;
	[UnityEngine.SerializeField]
	[ZENVIRIX.PacketSerializeField]
	int 	intParam;
	[UnityEngine.SerializeField]
	[ZENVIRIX.PacketSerializeField]
	string 	strParam;
	[ZENVIRIX.PacketSerializeField]
	[UnityEngine.SerializeField]
	int 	rewardItemId;
	[UnityEngine.SerializeField]
	[ZENVIRIX.PacketSerializeField]
	int 	rewardItemStack;
	[ZENVIRIX.PacketSerializeField]
	[UnityEngine.SerializeField]
	int 	textid;

	/// <summary>
	/// Evtid and Id together form the composite key, ordered by Column(Order).
	/// </summary>
	[DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)][Column(Order = 0)][Key]
	public long Evtid{ get{ return this.evtid; } set{ this.evtid = value; } }
	[DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)][Column(Order = 1)][Key]
	public int Id{ get{ return this.id; } set{ this.id = value; } }
	public int BeforetId{ get{ return this.beforetId; } set{ this.beforetId = value; } }
	public AchievementCode Code{ get{ return this.code; } set{ this.code = value; } }
	public bool FirstCheck{ get{ return this.firstCheck; } set{ this.firstCheck = value; } }
	public int Data{ get{ return this.data; } set{ this.data = value; } }
	public int IntParam{ get{ return this.intParam; } set{ this.intParam = value; } }
	public string StrParam{ get{ return this.strParam; } set{ this.strParam = value; } }
	public int RewardItemId{ get{ return this.rewardItemId; } set{ this.rewardItemId = value; } }
	public int RewardItemStack{ get{ return this.rewardItemStack; } set{ this.rewardItemStack = value; } }
	public int Textid{ get{ return this.textid; } set{ this.textid = value; } }
	/// <summary>
	/// Running checksum shared by all static members; it stays 0 until LoadFromCSV seeds it.
	/// </summary>
	static uint secureHashedValue 					= 0;
	/// <summary>
	/// Recomputes from the seed through calcSecureHashed and compares the two values. XOR does not
	/// depend on order, so reordering List keeps the result true, but changing a hashed field
	/// through a setter without updating this value makes it false.
	/// </summary>
	public static bool verifySecure()
	{
		uint nameHashedValue 		= 0xEDB88320 ^ (uint)typeof(l_AchievementEvent).Name.GetHashCode();
		return secureHashedValue 	== calcSecureHashed(nameHashedValue);
	}

	/// <summary>
	/// Folds the row into the checksum before appending it; List must already be non-null.
	/// </summary>
	public static void AddToForSecure(l_AchievementEvent a_item){
		secureHashedValue = calcSecureHashedRow(a_item,secureHashedValue);
		l_AchievementEvent.List.Add(a_item);
	}

	/// <summary>
	/// An index at or past Count is ignored, while a negative index reaches List.RemoveAt and
	/// throws. The checksum is then rebuilt from the seed over the remaining rows.
	/// </summary>
	public static void RemoveAt(int idx){
		if (l_AchievementEvent.List.Count <= idx) return;
		l_AchievementEvent.List.RemoveAt(idx);
		secureHashedValue 	= 0xEDB88320 ^ (uint)typeof(l_AchievementEvent).Name.GetHashCode();
		secureHashedValue 	= calcSecureHashed (secureHashedValue);
	}

	public static List<l_AchievementEvent> List{ get; set; }

	public static void LoadFromCSV(string csv)
	{
		List<l_AchievementEvent> list 		= new List<l_AchievementEvent>();
		
		using (StringReader reader 			= new StringReader(csv))
		{
			// The header row maps each column name to its position, so "evtid,Id,Code" gives
			// evtid=0, Id=1, Code=2. Lookups are case-sensitive, and a missing column throws
			// KeyNotFoundException in SetFieldValues.
			string firstLine 				= reader.ReadLine();
			Dictionary<string, int> posDic 	= new Dictionary<string, int>();
			
			int i 							= 0;
			firstLine.Split (',').ToList ().ForEach (s => posDic [s] = i++);
			secureHashedValue 				= 0xEDB88320 ^ (uint)typeof(l_AchievementEvent).Name.GetHashCode();
			while (true)
			{
				string line 				= reader.ReadLine();
				// Reading stops at the end of the text or at the first empty line, so any rows
				// after a blank line are not loaded.
				if (string.IsNullOrEmpty (line)) break;
				
				var row 					= new l_AchievementEvent();
				SetFieldValues(row, posDic, line.Split (','));
				list.Add(row);
			}
		}
		// List is replaced only after every row parses, so an exception leaves the previous List
		// in place.
		List 							= list;
	}

    /// <summary>
    /// Folds every row of List into the given seed; List must not be null.
    /// </summary>
    private static uint calcSecureHashed(uint a_hashValue)
	{
		List.ForEach(row => a_hashValue = calcSecureHashedRow(row,a_hashValue));
		return a_hashValue;
	}

	/// <summary>
	/// Each XOR here must match calcSecureHashedRow term for term, or verifySecure fails right
	/// after loading. Id, firstCheck and strParam are parsed but not hashed.
	/// </summary>
	private static void SetFieldValues(l_AchievementEvent row, Dictionary<string, int> posDic, string[] values)
	{
		row.evtid 						= Convert.ToInt64(values[posDic["evtid"]]);
		secureHashedValue				^= (uint)row.evtid.GetHashCode();
		row.Id 							= Convert.ToInt32(values[posDic["Id"]]);
		{
		row.BeforetId 					= Convert.ToInt32(values[posDic["BeforetId"]]);
		secureHashedValue				^= (uint)row.BeforetId;
		}
		{
		row.Code 						= (AchievementCode)Enum.Parse(typeof(AchievementCode), values[posDic["Code"]]);
		secureHashedValue				^= (uint)row.Code;
		}
		// firstCheck is written as an integer, so "1" gives true and "0" gives false, while "true"
		// throws FormatException.
		row.firstCheck 					= Convert.ToBoolean(Convert.ToInt32(values[posDic["firstCheck"]]));
		{
		row.Data 						= Convert.ToInt32(values[posDic["Data"]]);
		secureHashedValue				^= (uint)row.Data;
		}
		{
		row.intParam 					= Convert.ToInt32(values[posDic["intParam"]]);
		secureHashedValue				^= (uint)row.intParam;
		}
		// Rows are split on commas, so commas inside text are stored as {comma}; for example
		// "a{comma}b" becomes "a,b".
		row.strParam 					= values[posDic["strParam"]].Replace ("{comma}", ",");
		{
		row.RewardItemId 				= Convert.ToInt32(values[posDic["RewardItemId"]]);
		secureHashedValue				^= (uint)row.RewardItemId;
		}
		{
		row.RewardItemStack 			= Convert.ToInt32(values[posDic["RewardItemStack"]]);
		secureHashedValue				^= (uint)row.RewardItemStack;
		}
		{
		row.textid 						= Convert.ToInt32(values[posDic["textid"]]);
		secureHashedValue				^= (uint)row.textid;
		}
	}

    /// <summary>
    /// Adds evtid through its GetHashCode and the other fields by raw cast to uint, so a value of
    /// -1 contributes 0xFFFFFFFF.
    /// </summary>
    private static uint calcSecureHashedRow(l_AchievementEvent row, uint a_hashValue)
	{
		a_hashValue						^= (uint)row.evtid.GetHashCode();
		a_hashValue						^= (uint)row.BeforetId;
		a_hashValue						^= (uint)row.Code;
		a_hashValue						^= (uint)row.Data;
		a_hashValue						^= (uint)row.IntParam;
		a_hashValue						^= (uint)row.RewardItemId;
		a_hashValue						^= (uint)row.RewardItemStack;
		a_hashValue						^= (uint)row.Textid;
		return a_hashValue;
	}
}
