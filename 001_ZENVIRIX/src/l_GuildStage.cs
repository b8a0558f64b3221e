/*
 * Holds guild stage rows parsed from CSV text in the static List and keeps a running XOR checksum
 * of each row's Mode beside it. LoadFromCSV seeds the checksum, and SetFieldValues folds each
 * parsed Mode into it. AddToForSecure and RemoveAt keep it in step with List, and verifySecure
 * recomputes it from List to compare. LoadFromCSV must run first, since List is null until it
 * does.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using ZENVIRIX;


[Serializable]
[Table("l_GuildStage")]
public class l_GuildStage
{
	[SerializeField] [PacketSerializeField] private int id;
	[SerializeField] [PacketSerializeField] private string name;
	[SerializeField] [PacketSerializeField] private int mode;
	[SerializeField] [PacketSerializeField]	private string iconAssetUrl;
	[SerializeField] [PacketSerializeField] private string iconAssetName;
	
	[Key]
	[DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
	[Column(Order=0)]
	public int Id {
		get { return id; }
		set { id = value; }
	}
	public string Name {
		get { return name; }
		set { name = value; }
	}
	public int Mode {
		get { return mode; }
		set { mode = value; }
	}
	public string IconAssetUrl {
		get { return iconAssetUrl; }
		set { iconAssetUrl = value; }
	}
	public string IconAssetName {
		get { return iconAssetName; }
		set { iconAssetName = value; }
	}
	
	// 보안 처리 예제 2
	private static uint secureHashedValue;
	/// <summary>
	/// Returns true only when the stored checksum equals the seed XORed with the Mode of every row
	/// now in List; editing a Mode or replacing List outside these methods makes it false.
	/// </summary>
	public static bool verifySecure()
	{	
		uint hashValue = (uint)(-306674912 ^ typeof(l_GuildStage).Name.GetHashCode());
		return secureHashedValue == calcSecureHashed(hashValue);
	}
	public static void AddToForSecure(l_GuildStage a_item)
	{		
		secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
		List.Add(a_item);
	}
	public static void RemoveAt( int idx )
	{
		// Indexes at or past the end are ignored; a negative index still reaches List.RemoveAt,
		// which throws.
		if ( List.Count <= idx )	return;
		
		List.RemoveAt( idx );
		// The checksum is rebuilt from the seed over the remaining rows rather than adjusted in
		// place.
		secureHashedValue = (uint)(-306674912 ^ typeof(l_GuildStage).Name.GetHashCode());
		secureHashedValue = calcSecureHashed(secureHashedValue);
	}

	public static List<l_GuildStage> List { get; set; }

	public static void LoadFromCSV(string csv)
	{
	    List<l_GuildStage> list = new List<l_GuildStage>();

	    using (StringReader reader = new StringReader(csv))
        {
            string header = reader.ReadLine();
            Dictionary<string, int> posDic = new Dictionary<string, int>();
            int pos = 0;
            // Maps each header name to its column index, so columns may come in any order; a
            // repeated name keeps its last index.
            header.Split(',').ToList().ForEach(s => posDic[s] = pos++);

			secureHashedValue = (uint)(-306674912 ^ typeof(l_GuildStage).Name.GetHashCode());

            while (true)
            {
                string line = reader.ReadLine();
                // A blank line ends parsing, so rows after it are dropped.
                if (String.IsNullOrEmpty(line)) break;

                var row = new l_GuildStage();
                l_GuildStage.SetFieldValues(row, posDic, line.Split(','));
                list.Add(row);
            }
        }

	    List = list;
	}
	private static uint calcSecureHashed(uint a_hashValue) {
		List.ForEach(row => { a_hashValue = calcSecureHashedRow(row, a_hashValue); });			
		return a_hashValue;
	}
	
	private static void SetFieldValues(l_GuildStage row, Dictionary<string, int> posDic, string[] values)
    {
    	row.Id = Convert.ToInt32(values[posDic["Id"]]);
    	row.Name = values[posDic["Name"]].Replace("{comma}", ",");
		row.Mode = Convert.ToInt32(values[posDic["Mode"]]);
		secureHashedValue ^= (uint)row.Mode;	// 보안 처리 예제 1  (해시값에 필드값을 XOR)	
		row.IconAssetUrl = values[posDic["IconAssetUrl"]].Replace("{comma}", ",");
		row.IconAssetName = values[posDic["IconAssetName"]].Replace("{comma}", ",");
    }

	private static uint calcSecureHashedRow(l_GuildStage row, uint a_hashValue) {
		a_hashValue ^= (uint)row.Mode;
		return a_hashValue;
	}
}
