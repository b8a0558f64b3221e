/*
 * Holds PvP mission rows parsed from CSV text in the static List, with lookup by Id and an XOR
 * check over seven numeric columns. LoadFromCSV maps header names to column positions, reseeds
 * secureHashedValue and passes each line to SetFieldValues, which fills the row and XORs its
 * numeric fields into that value. verifySecure later recomputes the XOR from the current List
 * through calcSecureHashed and compares the two. LoadFromCSV has to run first, because
 * verifySecure and FindByResId both dereference List.
 */
using System.Linq;

[System.Serializable]
[Table("l_PvpMission")]
public class l_PvpMission
{
	[UnityEngine.SerializeField]
	[ZENVIRIX.PacketSerializeField]
	private int id;

	[UnityEngine.SerializeField]
	[ZENVIRIX.PacketSerializeField]
	private string missionText;

	[UnityEngine.SerializeField]
	[ZENVIRIX.PacketSerializeField]
	private int modeType;

	[UnityEngine.SerializeField]
	[ZENVIRIX.PacketSerializeField]
	private int startMission;

	[UnityEngine.SerializeField]
	[ZENVIRIX.PacketSerializeField]
	private int isContinuous;

	[UnityEngine.SerializeField]
	[ZENVIRIX.PacketSerializeField]
	private BattleMissionCode missionCode;

	[UnityEngine.SerializeField]
	[ZENVIRIX.PacketSerializeField]
	private int missionCount;

	[UnityEngine.SerializeField]
	[ZENVIRIX.PacketSerializeField]
	private int rewardItemIndex;

	[UnityEngine.SerializeField]
	[ZENVIRIX.PacketSerializeField]
	private int rewardCount;


	/// <summary>
	/// Seed XOR every hashed field of every loaded row. In this class only LoadFromCSV and
	/// SetFieldValues write it, so edits made to rows after loading show up in verifySecure.
	/// </summary>
	private static uint secureHashedValue = 0;
	public l_PvpMission()
	{}

	[System.ComponentModel.DataAnnotations.KeyAttribute]
	[System.ComponentModel.DataAnnotations.Schema.Column(Order = 0)]
	[System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedAttribute(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
	public int Id
	{
		get
		{
			return this.id;
		}
		set
		{
			this.id = value;
		}
	}

	public string MissionText
	{
		get
		{
			return this.missionText;
		}
		set
		{
			this.missionText = value;
		}
	}

	public int ModeType
	{
		get
		{
			return this.modeType;
		}
		set
		{
			this.modeType = value;
		}
	}

	public int StartMission
	{
		get
		{
			return this.startMission;
		}
		set
		{
			this.startMission = value;
		}
	}

	public int IsContinuous
	{
		get
		{
			return this.isContinuous;
		}
		set
		{
			this.isContinuous = value;
		}
	}

	public BattleMissionCode MissionCode
	{
		get
		{
			return this.missionCode;
		}
		set
		{
			this.missionCode = value;
		}
	}

	public int MissionCount
	{
		get
		{
			return this.missionCount;
		}
		set
		{
			this.missionCount = value;
		}
	}

	public int RewardItemIndex
	{
		get
		{
			return this.rewardItemIndex;
		}
		set
		{
			this.rewardItemIndex = value;
		}
	}

	public int RewardCount
	{
		get
		{
			return this.rewardCount;
		}
		set
		{
			this.rewardCount = value;
		}
	}


	/// <summary>
	/// Builds the seed exactly as LoadFromCSV does and folds the current List into it. Id and
	/// MissionText are not hashed, so changing them never affects the result.
	/// </summary>
	public static bool verifySecure()
	{
		uint hashtype = 0xEDB88320 ^ (uint)typeof(l_PvpMission).Name.GetHashCode();
		return secureHashedValue == calcSecureHashed(hashtype);
	}

    public static System.Collections.Generic.List<l_PvpMission> List { get; set; }

	public string Description { get { return MissionText; } }
	public int RequireCount { get { return MissionCount; } }
	/// <summary>
	/// Returns the first row with a matching Id, or null if there is none; LoadFromCSV keeps
	/// duplicate Ids, so only the earliest of them can be found.
	/// </summary>
	public static l_PvpMission FindByResId(int id) { return List.Find(x => x.Id == id); }

    public static void LoadFromCSV(string csv)
    {
        var list = new System.Collections.Generic.List<l_PvpMission>();
        using (var reader = new System.IO.StringReader(csv))
        {
            string headerLine = reader.ReadLine();
            System.Collections.Generic.Dictionary<string, int> posDic = new System.Collections.Generic.Dictionary<string, int>();

            int index = 0;
            // A header name that appears twice keeps its last position, since each assignment
            // overwrites the previous entry.
            headerLine.Split(',').ToList().ForEach(s => posDic[s] = index++);
            secureHashedValue = 0xEDB88320 ^ (uint)typeof(l_PvpMission).Name.GetHashCode();
            string line;
            // Reading ends at the end of the text or at the first empty line, so rows after a
            // blank line are not loaded.
            while (!string.IsNullOrEmpty(line = reader.ReadLine()))
            {
                
                var row = new l_PvpMission();
                SetFieldValues(row, posDic, line.Split(','));
                
                list.Add(row);
            }
        }
        // List is swapped in only after every line has parsed, so a row that throws leaves the
        // previous List in place.
        List = list;
    }
	

	private static void SetFieldValues(l_PvpMission row, System.Collections.Generic.Dictionary<string, int> posDic, string[] values)
	{							
		row.Id = System.Convert.ToInt32(values[posDic["Id"]]);
						// Each line is split on every comma, so text columns store commas as
						// {comma}, and they are restored here.
						row.MissionText = values[posDic["MissionText"]].Replace("{comma}", ",");
						row.ModeType = System.Convert.ToInt32(values[posDic["ModeType"]]);
// Each hashed field is XORed in right after it is parsed. In an unchecked context a negative value
// converts bit for bit, so -1 contributes 0xFFFFFFFF.
secureHashedValue ^= (uint)row.ModeType;
						row.StartMission = System.Convert.ToInt32(values[posDic["StartMission"]]);
secureHashedValue ^= (uint)row.StartMission;
						row.IsContinuous = System.Convert.ToInt32(values[posDic["IsContinuous"]]);
secureHashedValue ^= (uint)row.IsContinuous;
						// Enum.Parse accepts a member name or numeric text and throws on anything
						// else; the hash uses the underlying number.
						row.MissionCode = (BattleMissionCode) System.Enum.Parse(typeof(BattleMissionCode), values[posDic["MissionCode"]]);
secureHashedValue ^= (uint)row.MissionCode;
						row.MissionCount = System.Convert.ToInt32(values[posDic["MissionCount"]]);
secureHashedValue ^= (uint)row.MissionCount;
						row.RewardItemIndex = System.Convert.ToInt32(values[posDic["RewardItemIndex"]]);
secureHashedValue ^= (uint)row.RewardItemIndex;
						row.RewardCount = System.Convert.ToInt32(values[posDic["RewardCount"]]);
secureHashedValue ^= (uint)row.RewardCount;
	}

	/// <summary>
	/// Must XOR the same seven fields as SetFieldValues. XOR ignores order, so reordering rows
	/// keeps the result. For example, one row with MissionCount 3 and its other hashed fields 0
	/// stores seed^3; raising MissionCount to 7 makes this return seed^7, and verifySecure fails.
	/// </summary>
	private static uint calcSecureHashed(uint a_hashValue)
	{
		List.ForEach(row => {
a_hashValue ^= (uint)row.ModeType;
a_hashValue ^= (uint)row.StartMission;
a_hashValue ^= (uint)row.IsContinuous;
a_hashValue ^= (uint)row.MissionCode;
a_hashValue ^= (uint)row.MissionCount;
a_hashValue ^= (uint)row.RewardItemIndex;
a_hashValue ^= (uint)row.RewardCount;
});
		return a_hashValue;
	}
}
