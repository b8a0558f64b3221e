/*
 * Loads guild world rows from CSV text into the static List and guards fifteen integer fields per
 * row with an XOR checksum held in secureHashedValue. LoadFromCSV resets the checksum to a seed
 * built from a constant and the hash of the class name. SetFieldValues then XORs WorldGroup,
 * StageCount, Stage1 to Stage11, GuildRewardGroup and GuildRewardPoint into it as each row is
 * parsed. AddToForSecure and RemoveAt change List and the checksum together, and verifySecure
 * rebuilds the value from List to catch edits made any other way. Id, Name, Desc and MapImagePath
 * are not covered.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using ZENVIRIX;


[Serializable]
[Table("l_GuildWorld")]
public class l_GuildWorld
{
	[SerializeField] [PacketSerializeField] private int id;
	[SerializeField] [PacketSerializeField] private string name;
	[SerializeField] [PacketSerializeField] private string desc;
	[SerializeField] [PacketSerializeField] private int worldGroup;
	[SerializeField] [PacketSerializeField] private int stageCount;
	[SerializeField] [PacketSerializeField] private int stage1;
	[SerializeField] [PacketSerializeField] private int stage2;
	[SerializeField] [PacketSerializeField] private int stage3;
	[SerializeField] [PacketSerializeField] private int stage4;
	[SerializeField] [PacketSerializeField] private int stage5;
	[SerializeField] [PacketSerializeField] private int stage6;
	[SerializeField] [PacketSerializeField] private int stage7;
	[SerializeField] [PacketSerializeField] private int stage8;
	[SerializeField] [PacketSerializeField] private int stage9;
	[SerializeField] [PacketSerializeField] private int stage10;
	[SerializeField] [PacketSerializeField] private int stage11;
	[SerializeField] [PacketSerializeField] private int guildRewardGroup;
	[SerializeField] [PacketSerializeField] private int guildRewardPoint;
	[SerializeField] [PacketSerializeField] private string mapImagePath;
	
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
	public string Desc {
		get { return desc; }
		set { desc = value; }
	}
	public int WorldGroup {
		get { return worldGroup; }
		set { worldGroup = value; }
	}
	public int StageCount {
		get { return stageCount; }
		set { stageCount = value; }
	}
	public int Stage1 {
		get { return stage1; }
		set { stage1 = value; }
	}
	public int Stage2 {
		get { return stage2; }
		set { stage2 = value; }
	}
	public int Stage3 {
		get { return stage3; }
		set { stage3 = value; }
	}
	public int Stage4 {
		get { return stage4; }
		set { stage4 = value; }
	}
	public int Stage5 {
		get { return stage5; }
		set { stage5 = value; }
	}
	public int Stage6 {
		get { return stage6; }
		set { stage6 = value; }
	}
	public int Stage7 {
		get { return stage7; }
		set { stage7 = value; }
	}
	public int Stage8 {
		get { return stage8; }
		set { stage8 = value; }
	}
	public int Stage9 {
		get { return stage9; }
		set { stage9 = value; }
	}
	public int Stage10 {
		get { return stage10; }
		set { stage10 = value; }
	}
	public int Stage11 {
		get { return stage11; }
		set { stage11 = value; }
	}
	public int GuildRewardGroup {
		get { return guildRewardGroup; }
		set { guildRewardGroup = value; }
	}
	public int GuildRewardPoint {
		get { return guildRewardPoint; }
		set { guildRewardPoint = value; }
	}
	public string MapImagePath {
		get { return mapImagePath; }
		set { mapImagePath = value; }
	}
	
	// 보안 처리 예제 2
	private static uint secureHashedValue;
	/// <summary>
	/// Recomputes the checksum from the seed over the current List and compares. XOR ignores order,
	/// so reordering rows keeps the result true, while changing one covered field makes it false.
	/// </summary>
	public static bool verifySecure()
	{	
		// This seed must match the one set in LoadFromCSV and RemoveAt, because all three start
		// from the same expression.
		uint hashValue = (uint)(-306674912 ^ typeof(l_GuildWorld).Name.GetHashCode());
		return secureHashedValue == calcSecureHashed(hashValue);
	}
	public static void AddToForSecure(l_GuildWorld a_item)
	{		
		// Folds the new row into the stored checksum before adding it. The row's covered fields
		// must not change afterward, or verifySecure reports a mismatch. List must already exist,
		// so this call has to follow LoadFromCSV.
		secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
		List.Add(a_item);
	}
	public static void RemoveAt( int idx )
	{
		// Indexes at or past the end return silently; a negative index still reaches
		// List.RemoveAt, which throws ArgumentOutOfRangeException.
		if ( List.Count <= idx )	return;
		
		List.RemoveAt( idx );
		// The checksum is rebuilt from the seed over the rows that remain, rather than XORing the
		// removed row back out.
		secureHashedValue = (uint)(-306674912 ^ typeof(l_GuildWorld).Name.GetHashCode());
		secureHashedValue = calcSecureHashed(secureHashedValue);
	}

	/// <summary>
	/// Stays null until LoadFromCSV assigns it. Assigning a different list here directly leaves
	/// secureHashedValue describing the old rows.
	/// </summary>
	public static List<l_GuildWorld> List { get; set; }

	public static void LoadFromCSV(string csv)
	{
	    List<l_GuildWorld> list = new List<l_GuildWorld>();

	    using (StringReader reader = new StringReader(csv))
        {
            // The first line must be the header; the method expects at least that one line.
            string header = reader.ReadLine();
            Dictionary<string, int> posDic = new Dictionary<string, int>();
            int pos = 0;
            // Maps each header name to its column index, so SetFieldValues can look columns up by
            // name in any order; a repeated name keeps its last index.
            header.Split(',').ToList().ForEach(s => posDic[s] = pos++);

			// Seeding here, before any row is parsed, makes the XORs inside SetFieldValues start
			// from the same value that verifySecure starts from.
			secureHashedValue = (uint)(-306674912 ^ typeof(l_GuildWorld).Name.GetHashCode());

            while (true)
            {
                string line = reader.ReadLine();
                // A blank line or the end of text stops the loop, so rows after a blank line are
                // never read.
                if (String.IsNullOrEmpty(line)) break;

                var row = new l_GuildWorld();
                // Splitting on plain commas is why text cells encode commas as {comma}. A missing
                // column throws KeyNotFoundException, and a non-numeric integer cell throws
                // FormatException.
                l_GuildWorld.SetFieldValues(row, posDic, line.Split(','));
                list.Add(row);
            }
        }

	    // List is replaced only after every line parses, so a throw midway keeps the previous List
	    // while secureHashedValue already holds a partial sum.
	    List = list;
	}
	private static uint calcSecureHashed(uint a_hashValue) {
		// The lambda captures a_hashValue, so each row's XOR accumulates into the value returned.
		List.ForEach(row => { a_hashValue = calcSecureHashedRow(row, a_hashValue); });			
		return a_hashValue;
	}
	
	private static void SetFieldValues(l_GuildWorld row, Dictionary<string, int> posDic, string[] values)
    {
    	row.Id = Convert.ToInt32(values[posDic["Id"]]);
    	row.Name = values[posDic["Name"]].Replace("{comma}", ",");
    	row.Desc = values[posDic["Desc"]].Replace("{comma}", ",");
		// A negative int cast to uint keeps its bit pattern (for example, -1 becomes 0xFFFFFFFF),
		// so the XOR works the same on negative values.
		row.WorldGroup = Convert.ToInt32(values[posDic["WorldGroup"]]);
		secureHashedValue ^= (uint)row.WorldGroup;	// 보안 처리 예제 1  (해시값에 필드값을 XOR)	
		row.StageCount = Convert.ToInt32(values[posDic["StageCount"]]);
		secureHashedValue ^= (uint)row.StageCount;	// 보안 처리 예제 1  (해시값에 필드값을 XOR)	
		row.Stage1 = Convert.ToInt32(values[posDic["Stage1"]]);
		secureHashedValue ^= (uint)row.Stage1;	// 보안 처리 예제 1  (해시값에 필드값을 XOR)	
		row.Stage2 = Convert.ToInt32(values[posDic["Stage2"]]);
		secureHashedValue ^= (uint)row.Stage2;	// 보안 처리 예제 1  (해시값에 필드값을 XOR)	
		row.Stage3 = Convert.ToInt32(values[posDic["Stage3"]]);
		secureHashedValue ^= (uint)row.Stage3;	// 보안 처리 예제 1  (해시값에 필드값을 XOR)	
		row.Stage4 = Convert.ToInt32(values[posDic["Stage4"]]);
		secureHashedValue ^= (uint)row.Stage4;	// 보안 처리 예제 1  (해시값에 필드값을 XOR)	
		row.Stage5 = Convert.ToInt32(values[posDic["Stage5"]]);
		secureHashedValue ^= (uint)row.Stage5;	// 보안 처리 예제 1  (해시값에 필드값을 XOR)	
		row.Stage6 = Convert.ToInt32(values[posDic["Stage6"]]);
		secureHashedValue ^= (uint)row.Stage6;	// 보안 처리 예제 1  (해시값에 필드값을 XOR)	
		row.Stage7 = Convert.ToInt32(values[posDic["Stage7"]]);
		secureHashedValue ^= (uint)row.Stage7;	// 보안 처리 예제 1  (해시값에 필드값을 XOR)	
		row.Stage8 = Convert.ToInt32(values[posDic["Stage8"]]);
		secureHashedValue ^= (uint)row.Stage8;	// 보안 처리 예제 1  (해시값에 필드값을 XOR)	
		row.Stage9 = Convert.ToInt32(values[posDic["Stage9"]]);
		secureHashedValue ^= (uint)row.Stage9;	// 보안 처리 예제 1  (해시값에 필드값을 XOR)	
		row.Stage10 = Convert.ToInt32(values[posDic["Stage10"]]);
		secureHashedValue ^= (uint)row.Stage10;	// 보안 처리 예제 1  (해시값에 필드값을 XOR)	
		row.Stage11 = Convert.ToInt32(values[posDic["Stage11"]]);
		secureHashedValue ^= (uint)row.Stage11;	// 보안 처리 예제 1  (해시값에 필드값을 XOR)	
		row.GuildRewardGroup = Convert.ToInt32(values[posDic["GuildRewardGroup"]]);
		secureHashedValue ^= (uint)row.GuildRewardGroup;	// 보안 처리 예제 1  (해시값에 필드값을 XOR)	
		row.GuildRewardPoint = Convert.ToInt32(values[posDic["GuildRewardPoint"]]);
		secureHashedValue ^= (uint)row.GuildRewardPoint;	// 보안 처리 예제 1  (해시값에 필드값을 XOR)	
		row.MapImagePath = values[posDic["MapImagePath"]].Replace("{comma}", ",");
    }

	private static uint calcSecureHashedRow(l_GuildWorld row, uint a_hashValue) {
		// With seed s, a row whose WorldGroup is 2, StageCount is 3 and other covered fields are 0
		// yields s ^ 2 ^ 3 = s ^ 1. This method must XOR exactly the fields that SetFieldValues
		// does, or a freshly loaded table fails verifySecure.
		a_hashValue ^= (uint)row.WorldGroup;
		a_hashValue ^= (uint)row.StageCount;
		a_hashValue ^= (uint)row.Stage1;
		a_hashValue ^= (uint)row.Stage2;
		a_hashValue ^= (uint)row.Stage3;
		a_hashValue ^= (uint)row.Stage4;
		a_hashValue ^= (uint)row.Stage5;
		a_hashValue ^= (uint)row.Stage6;
		a_hashValue ^= (uint)row.Stage7;
		a_hashValue ^= (uint)row.Stage8;
		a_hashValue ^= (uint)row.Stage9;
		a_hashValue ^= (uint)row.Stage10;
		a_hashValue ^= (uint)row.Stage11;
		a_hashValue ^= (uint)row.GuildRewardGroup;
		a_hashValue ^= (uint)row.GuildRewardPoint;
		return a_hashValue;
	}
}
