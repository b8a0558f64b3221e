/*
 * Loads rows of a table keyed by Id from CSV text into the static List. It also keeps a running
 * XOR checksum over each row's Wins, BroadcastingTo and MessageForm, and verifySecure compares
 * that checksum against the rows now in List. LoadFromCSV builds the checksum while parsing,
 * AddToForSecure folds a new row in, and RemoveAt rebuilds it from the rows that remain. XOR
 * ignores order, so the checksum depends only on which rows are present. List is null until
 * LoadFromCSV or an assignment sets it, so that must happen before the other static methods are
 * called.
 */
using UnityEngine;

using System;
using System.Collections.Generic;

using System.IO;
using System.Linq;

using ZENVIRIX;

[System.Serializable]
[Table("l_WinStreakBroadcasting")]
public class l_WinStreakBroadcasting	{
	[ZENVIRIX.PacketSerializeField][UnityEngine.SerializeField]private int id;
	[ZENVIRIX.PacketSerializeField][UnityEngine.SerializeField]private int wins;
	[ZENVIRIX.PacketSerializeField][UnityEngine.SerializeField]private int broadcastingTo;
	[ZENVIRIX.PacketSerializeField][UnityEngine.SerializeField]private int messageForm;

    //for secure hash value.
    private static uint secureHashedValue = 0x0;

	[Column(Order=0), Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
	public int Id	{
		get { return this.id; }
		set { this.id = value; }
	}
	
	public int Wins	{
		get { return this.wins; }
		set { this.wins = value; }
	}
	
	public int BroadcastingTo	{
		get { return this.broadcastingTo; }
		set { this.broadcastingTo = value; }
	}
	
	public int MessageForm	{
		get { return this.messageForm; }
		set { this.messageForm = value; }
	}
	
	#region Query method 'l_WinStreakBroadcasting'
    public static bool verifySecure()
    {
        // Recomputes from scratch with the same seed that LoadFromCSV and RemoveAt use. Example:
        // one row with Wins 5, BroadcastingTo 1 and MessageForm 2 gives seed ^ 5 ^ 1 ^ 2 = seed ^
        // 6.
        uint hashValue = (uint)(-306674912 ^ typeof(l_WinStreakBroadcasting).Name.GetHashCode());

        return secureHashedValue == calcSecureHashed(hashValue);
    }

    public static void AddToForSecure(l_WinStreakBroadcasting a_item)
    {
        // Folding the row in as it is added keeps the stored value equal to what calcSecureHashed
        // would produce over the new List.
        secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);

        List.Add(a_item);
    }

    public static void RemoveAt(int idx)
    {
        // An index past the end is ignored, and the checksum is left unchanged.
        if (idx >= List.Count)
        {
            return;
        }

        List.RemoveAt(idx);
        
        // Rather than XOR the removed row back out, the checksum is rebuilt from the seed over the
        // remaining rows.
        secureHashedValue = (uint)(-306674912 ^ typeof(l_WinStreakBroadcasting).Name.GetHashCode());
        secureHashedValue = calcSecureHashed(secureHashedValue);
    }


    public static List<l_WinStreakBroadcasting> List { get; set; }

    public static void LoadFromCSV(string csv)
    {
		List<l_WinStreakBroadcasting> temp_list = new List<l_WinStreakBroadcasting> ();

        using(StringReader sr = new StringReader(csv))	{
            string line = sr.ReadLine();
			
            Dictionary<string, int> posDic = new Dictionary<string, int>();
            int i = 0;

            // Maps each header name to its column index, so data columns may come in any order; a
            // repeated name keeps its last index.
            line.Split(',').ToList().ForEach(x=>posDic[x] = i++);
			
			//add secureHashedValue
			secureHashedValue = (uint)(-306674912 ^ typeof(l_WinStreakBroadcasting).Name.GetHashCode());
			
            while (true)	{
				string thisLine = sr.ReadLine();
                // The first empty or missing line ends the load, so rows after a blank line are
                // never read.
                if (string.IsNullOrEmpty(thisLine)) break;

				l_WinStreakBroadcasting record = new l_WinStreakBroadcasting();
				SetFieldValues (record, posDic, thisLine.Split (','));
				
				temp_list.Add(record);
            }
        }
		
		// List is replaced only after every line has parsed, so an exception midway leaves the
		// previous List in place.
		List = temp_list;
    }

    //for secure hash value
	private static uint calcSecureHashed(uint a_hashValue)
	{
        List.ForEach(
        row =>
        {
            a_hashValue = calcSecureHashedRow(row, a_hashValue);
        }
        );
		
		return a_hashValue;		
	}

	private static void SetFieldValues(l_WinStreakBroadcasting row, Dictionary<string, int> posDic, string[] values)
	{
		// A header without Id, Wins, BroadcastingTo or MessageForm throws KeyNotFoundException,
		// and a non-numeric cell throws FormatException.
		row.Id = Convert.ToInt32 (values[posDic["Id"]]);
		row.Wins = Convert.ToInt32 (values[posDic["Wins"]]);
        // Each XOR here matches one in calcSecureHashedRow; a negative value is cast to its
        // two's-complement uint and still XORs consistently.
        secureHashedValue ^= (uint)row.Wins;

		row.BroadcastingTo = Convert.ToInt32 (values[posDic["BroadcastingTo"]]);
        secureHashedValue ^= (uint)row.BroadcastingTo;

		row.MessageForm = Convert.ToInt32 (values[posDic["MessageForm"]]);
        secureHashedValue ^= (uint)row.MessageForm;

	}

    private static uint calcSecureHashedRow(l_WinStreakBroadcasting row, uint a_hashValue)
    {
        a_hashValue ^= (uint)row.Wins;
        a_hashValue ^= (uint)row.BroadcastingTo;
        a_hashValue ^= (uint)row.MessageForm;

        return a_hashValue;
    }
	#endregion
}
