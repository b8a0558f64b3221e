/*
 * Fills the static List with Id and MissionText pairs read from CSV, using the same
 * header-position mapping as l_PvpMission. The integrity value is only the seed set in
 * LoadFromCSV, because SetFieldValues XORs nothing and the calcSecureHashed loop body is empty.
 * verifySecure therefore returns true after a finished load and throws a NullReferenceException if
 * List has never been assigned.
 */
using System.Linq;

[System.Serializable]
[Table("l_PvpMissionJa")]
public class l_PvpMissionJa
{

	[UnityEngine.SerializeField]
	[ZENVIRIX.PacketSerializeField]
	private int id;

	[ZENVIRIX.PacketSerializeField]
	[UnityEngine.SerializeField]
	private string missionText;


	private static uint secureHashedValue = 0x0;
	public l_PvpMissionJa()
	{}

	[System.ComponentModel.DataAnnotations.KeyAttribute]
	[System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedAttribute(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
	[System.ComponentModel.DataAnnotations.Schema.Column(Order = 0)]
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


	public static bool verifySecure()
	{
		uint hashtype = 0xEDB88320 ^ (uint)typeof(l_PvpMissionJa).Name.GetHashCode();
		return secureHashedValue == calcSecureHashed(hashtype);
	}

    public static System.Collections.Generic.List<l_PvpMissionJa> List { get; set; }

    public static void LoadFromCSV(string csv)
    {
        var list = new System.Collections.Generic.List<l_PvpMissionJa>();
        using (var reader = new System.IO.StringReader(csv))
        {
            string headerLine = reader.ReadLine();
            System.Collections.Generic.Dictionary<string, int> posDic = new System.Collections.Generic.Dictionary<string, int>();

            int index = 0;
            headerLine.Split(',').ToList().ForEach(s => posDic[s] = index++);

            string line;
            // The seed is the complete stored value here, because no column is hashed.
            secureHashedValue = 0xEDB88320 ^ (uint)typeof(l_PvpMissionJa).Name.GetHashCode();
            // An empty line or the end of the text stops the row loop.
            while (!string.IsNullOrEmpty(line = reader.ReadLine()))
            {
                
                var row = new l_PvpMissionJa();
                SetFieldValues(row, posDic, line.Split(','));
                
                list.Add(row);
            }
        }
        List = list;
    }
	

	private static void SetFieldValues(l_PvpMissionJa row, System.Collections.Generic.Dictionary<string, int> posDic, string[] values)
	{							
		row.Id = System.Convert.ToInt32(values[posDic["Id"]]);
						// Each line is split on every comma, so {comma} stands for a literal comma
						// inside the text and is restored here.
						row.MissionText = values[posDic["MissionText"]].Replace("{comma}", ",");
	}

	private static uint calcSecureHashed(uint a_hashValue)
	{
		List.ForEach(row => {
});
		return a_hashValue;
	}
}
