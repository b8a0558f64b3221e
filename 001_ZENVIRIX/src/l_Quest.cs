/*
 * Holds quest rows parsed from CSV in the static List and keeps secureHashedValue, an XOR of a
 * seed and ten numeric fields per row, in step with that List. LoadFromCSV seeds the value and
 * SetFieldValues XORs each parsed row into it. AddToForSecure and RemoveAt change the List after
 * loading and update the value, so verifySecure, which recomputes it through calcSecureHashed and
 * calcSecureHashedRow, still matches. Id and the string columns are not hashed. Changing List
 * directly, rather than through those two methods, leaves the stored value stale.
 */
using System.Linq;

[System.Serializable]
[Table("l_Quest")]
public class l_Quest
{
	[UnityEngine.SerializeField]
	[ZENVIRIX.PacketSerializeField]
	private int id;

	[UnityEngine.SerializeField]
	[ZENVIRIX.PacketSerializeField]
	private int beforeId;

	[UnityEngine.SerializeField]
	[ZENVIRIX.PacketSerializeField]
	private int questGroupId;

	[UnityEngine.SerializeField]
	[ZENVIRIX.PacketSerializeField]
	private string questName;

	[UnityEngine.SerializeField]
	[ZENVIRIX.PacketSerializeField]
	private string questDesc;

	[UnityEngine.SerializeField]
	[ZENVIRIX.PacketSerializeField]
	private string questGoal;

	[UnityEngine.SerializeField]
	[ZENVIRIX.PacketSerializeField]
	private int startDialogGroup;

	[UnityEngine.SerializeField]
	[ZENVIRIX.PacketSerializeField]
	private int endDialogGroup;

	[UnityEngine.SerializeField]
	[ZENVIRIX.PacketSerializeField]
	private int questCode;

	[UnityEngine.SerializeField]
	[ZENVIRIX.PacketSerializeField]
	private string codeDesc;

	[UnityEngine.SerializeField]
	[ZENVIRIX.PacketSerializeField]
	private int data;

	[UnityEngine.SerializeField]
	[ZENVIRIX.PacketSerializeField]
	private int rewardItem;

	[UnityEngine.SerializeField]
	[ZENVIRIX.PacketSerializeField]
	private int rewardCount;

	[UnityEngine.SerializeField]
	[ZENVIRIX.PacketSerializeField]
	private int specialRewardItem;

	[UnityEngine.SerializeField]
	[ZENVIRIX.PacketSerializeField]
	private int specialRewardCount;

	[UnityEngine.SerializeField]
	[ZENVIRIX.PacketSerializeField]
	private string tutorialPrefabName;


	/// <summary>
	/// Starts at 0 and is written by LoadFromCSV, SetFieldValues, AddToForSecure and RemoveAt. It
	/// only has meaning once LoadFromCSV has assigned List.
	/// </summary>
	private static uint secureHashedValue = 0;
	public l_Quest()
	{}

	/// <summary>
	/// The key is not database-generated: Id comes straight from the CSV data.
	/// </summary>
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

	public int BeforeId
	{
		get
		{
			return this.beforeId;
		}
		set
		{
			this.beforeId = value;
		}
	}

	public int QuestGroupId
	{
		get
		{
			return this.questGroupId;
		}
		set
		{
			this.questGroupId = value;
		}
	}

	public string QuestName
	{
		get
		{
			return this.questName;
		}
		set
		{
			this.questName = value;
		}
	}

	public string QuestDesc
	{
		get
		{
			return this.questDesc;
		}
		set
		{
			this.questDesc = value;
		}
	}

	public string QuestGoal
	{
		get
		{
			return this.questGoal;
		}
		set
		{
			this.questGoal = value;
		}
	}

	public int StartDialogGroup
	{
		get
		{
			return this.startDialogGroup;
		}
		set
		{
			this.startDialogGroup = value;
		}
	}

	public int EndDialogGroup
	{
		get
		{
			return this.endDialogGroup;
		}
		set
		{
			this.endDialogGroup = value;
		}
	}

	public int QuestCode
	{
		get
		{
			return this.questCode;
		}
		set
		{
			this.questCode = value;
		}
	}

	public string CodeDesc
	{
		get
		{
			return this.codeDesc;
		}
		set
		{
			this.codeDesc = value;
		}
	}

	public int Data
	{
		get
		{
			return this.data;
		}
		set
		{
			this.data = value;
		}
	}

	public int RewardItem
	{
		get
		{
			return this.rewardItem;
		}
		set
		{
			this.rewardItem = value;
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

	public int SpecialRewardItem
	{
		get
		{
			return this.specialRewardItem;
		}
		set
		{
			this.specialRewardItem = value;
		}
	}

	public int SpecialRewardCount
	{
		get
		{
			return this.specialRewardCount;
		}
		set
		{
			this.specialRewardCount = value;
		}
	}

	public string TutorialPrefabName
	{
		get
		{
			return this.tutorialPrefabName;
		}
		set
		{
			this.tutorialPrefabName = value;
		}
	}


	/// <summary>
	/// Rebuilds the seed as LoadFromCSV does and folds every current row into it; changes to Id or
	/// to any text field never change the outcome.
	/// </summary>
	public static bool verifySecure()
	{
		uint hashtype = 0xEDB88320 ^ (uint)typeof(l_Quest).Name.GetHashCode();
		return secureHashedValue == calcSecureHashed(hashtype);
	}

    /// <summary>
    /// XORs the new row into the stored value and then appends it. Because XOR ignores order, this
    /// gives the same value a full rebuild over the longer List would.
    /// </summary>
    public static void AddToForSecure(l_Quest a_item)
    {
        secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
        List.Add(a_item);
    }

    public static void RemoveAt(int idx)
    {
        // An index at or past Count returns with nothing changed; a negative index reaches
        // List.RemoveAt, which throws ArgumentOutOfRangeException.
        if(List.Count <= idx)
        {
            return;
        }

        // After removal, the value is rebuilt from the seed over the remaining rows. For example,
        // with three rows RemoveAt(3) does nothing, while RemoveAt(1) drops the middle row and
        // rehashes the other two.
        List.RemoveAt(idx);
        secureHashedValue = 0xEDB88320 ^ (uint)typeof(l_Quest).Name.GetHashCode();
        secureHashedValue = calcSecureHashed(secureHashedValue);
    }

    public static System.Collections.Generic.List<l_Quest> List { get; set; }

    public static void LoadFromCSV(string csv)
    {
        var list = new System.Collections.Generic.List<l_Quest>();
        using (var reader = new System.IO.StringReader(csv))
        {
            string headerLine = reader.ReadLine();
            System.Collections.Generic.Dictionary<string, int> posDic = new System.Collections.Generic.Dictionary<string, int>();

            int index = 0;
            // A repeated header name keeps its last column position.
            headerLine.Split(',').ToList().ForEach(s => posDic[s] = index++);
            // The seed is set before any row is read, so a reload discards whatever AddToForSecure
            // or RemoveAt had accumulated.
            secureHashedValue = 0xEDB88320 ^ (uint)typeof(l_Quest).Name.GetHashCode();
            string line;
            // Reading stops at the end of the text or at the first empty line.
            while (!string.IsNullOrEmpty(line = reader.ReadLine()))
            {
                
                var row = new l_Quest();
                SetFieldValues(row, posDic, line.Split(','));
                
                list.Add(row);
            }
        }
        // List is replaced only when every row has parsed; a row that throws leaves the previous
        // List in place.
        List = list;
    }
	

	/// <summary>
	/// Folds each row through calcSecureHashedRow; starting from the seed, this reproduces what
	/// LoadFromCSV stored.
	/// </summary>
	private static uint calcSecureHashed(uint a_hashValue)
	{
		List.ForEach(row => {
			a_hashValue = calcSecureHashedRow(row, a_hashValue);
		});
		return a_hashValue;
	}

	private static void SetFieldValues(l_Quest row, System.Collections.Generic.Dictionary<string, int> posDic, string[] values)
	{							
		row.Id = System.Convert.ToInt32(values[posDic["Id"]]);
						row.BeforeId = System.Convert.ToInt32(values[posDic["BeforeId"]]);
// The fields XORed here must stay the same ten that calcSecureHashedRow uses, or verifySecure
// fails right after a clean load.
secureHashedValue ^= (uint)row.BeforeId;
						row.QuestGroupId = System.Convert.ToInt32(values[posDic["QuestGroupId"]]);
secureHashedValue ^= (uint)row.QuestGroupId;
						// Lines are split on every comma, so text columns carry commas as {comma}
						// and they are restored here.
						row.QuestName = values[posDic["QuestName"]].Replace("{comma}", ",");
						row.QuestDesc = values[posDic["QuestDesc"]].Replace("{comma}", ",");
						row.QuestGoal = values[posDic["QuestGoal"]].Replace("{comma}", ",");
						row.StartDialogGroup = System.Convert.ToInt32(values[posDic["StartDialogGroup"]]);
secureHashedValue ^= (uint)row.StartDialogGroup;
						row.EndDialogGroup = System.Convert.ToInt32(values[posDic["EndDialogGroup"]]);
secureHashedValue ^= (uint)row.EndDialogGroup;
						row.QuestCode = System.Convert.ToInt32(values[posDic["QuestCode"]]);
secureHashedValue ^= (uint)row.QuestCode;
						row.CodeDesc = values[posDic["CodeDesc"]].Replace("{comma}", ",");
						row.Data = System.Convert.ToInt32(values[posDic["Data"]]);
secureHashedValue ^= (uint)row.Data;
						row.RewardItem = System.Convert.ToInt32(values[posDic["RewardItem"]]);
secureHashedValue ^= (uint)row.RewardItem;
						row.RewardCount = System.Convert.ToInt32(values[posDic["RewardCount"]]);
secureHashedValue ^= (uint)row.RewardCount;
						row.SpecialRewardItem = System.Convert.ToInt32(values[posDic["SpecialRewardItem"]]);
secureHashedValue ^= (uint)row.SpecialRewardItem;
						row.SpecialRewardCount = System.Convert.ToInt32(values[posDic["SpecialRewardCount"]]);
secureHashedValue ^= (uint)row.SpecialRewardCount;
						row.TutorialPrefabName = values[posDic["TutorialPrefabName"]].Replace("{comma}", ",");
	}

    /// <summary>
    /// Hashes the same ten fields as SetFieldValues, and any order works. For example, a row with
    /// Data 8, RewardCount 2 and its other hashed fields 0 turns h into h^10.
    /// </summary>
    private static uint calcSecureHashedRow(l_Quest row, uint a_hashValue)
    {
        a_hashValue ^= (uint)row.BeforeId;
        a_hashValue ^= (uint)row.QuestGroupId;
        a_hashValue ^= (uint)row.StartDialogGroup;
        a_hashValue ^= (uint)row.EndDialogGroup;
        a_hashValue ^= (uint)row.QuestCode;
        a_hashValue ^= (uint)row.Data;
        a_hashValue ^= (uint)row.RewardItem;
        a_hashValue ^= (uint)row.RewardCount;
        a_hashValue ^= (uint)row.SpecialRewardItem;
        a_hashValue ^= (uint)row.SpecialRewardCount;

                return a_hashValue;
    }
}
