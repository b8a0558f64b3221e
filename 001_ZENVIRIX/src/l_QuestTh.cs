
/*
 * Holds quest rows, each an integer id plus name, description and goal strings, in the static
 * List. LoadFromCSV reads a header line naming the columns, splits every later line on commas,
 * fills a new row through SetFieldValues and assigns List once the text is consumed. The static
 * secureHashedValue is seeded from a fixed constant and the type name, advanced by AddToForSecure,
 * rebuilt over List by RemoveAt and compared by verifySecure with a fresh fold over List.
 * LoadFromCSV, or another assignment of List, must run before the other static members.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;

using UnityEngine;
using System.IO;

using System.ComponentModel.DataAnnotations;           // [Key]
using System.ComponentModel.DataAnnotations.Schema;    // [Table]

/// <summary>
/// L quest th.
/// </summary>
[System.Serializable]
[Table("l_QuestTh")]
public class l_QuestTh
{

    #region 필드 정의            	
	[UnityEngine.SerializeField]
	[ZENVIRIX.PacketSerializeField]
	private int id;
	[UnityEngine.SerializeField]
	[ZENVIRIX.PacketSerializeField]
	private string questName;
	[UnityEngine.SerializeField]
	[ZENVIRIX.PacketSerializeField]
	private string questDesc;
	[UnityEngine.SerializeField]
	[ZENVIRIX.PacketSerializeField]
	private string questGoal;
    #endregion


    #region 생성자

    public l_QuestTh()
    {        
    }

    #endregion

    #region 프로퍼티
    
    [Key]
    [Column(Order = 0), DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
    public int Id
    {
        get { return this.id; }
        set { this.id = value; }
    }
    
    
    public string QuestName
    {
        get { return this.questName; }
        set { this.questName = value; }
    }
    
    
    public string QuestDesc
    {
        get { return this.questDesc; }
        set { this.questDesc = value; }
    }
    
    
    public string QuestGoal
    {
        get { return this.questGoal; }
        set { this.questGoal = value; }
    }
    


    #endregion
	                             

    
    #region 쿼리                 
    public static List<l_QuestTh> List { get; set; }
    #endregion

    #region 보안관련
    private static uint secureHashedValue = 0;
    public static bool verifySecure()
    {
        // This is the same seed that LoadFromCSV and RemoveAt use, because within one run it
        // depends only on the type name.
        uint hashedValue = (uint)(-306674912 ^ typeof(l_QuestTh).Name.GetHashCode());
        return (secureHashedValue == calcSecureHashed(hashedValue)) ? true : false;
    }
    public static void AddToForSecure(l_QuestTh a_item)
    {
        secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
        List.Add(a_item);
    }
    public static void RemoveAt(int idx)
    {
        // An idx at or past Count returns quietly, while a negative idx is passed on and
        // List.RemoveAt throws.
        if (List.Count <= idx)
            return;

        List.RemoveAt(idx);
        secureHashedValue = (uint)(-306674912 ^ typeof(l_QuestTh).Name.GetHashCode());
        secureHashedValue = calcSecureHashed(secureHashedValue);
    }

    #endregion



    // CSV 파일을 로드할 때에는 아래의 메서드를 사용합니다.

    public static void LoadFromCSV(string csv)
    {
        List<l_QuestTh> iDataList = new List<l_QuestTh>();

        using (var stringReader = new System.IO.StringReader(csv))
        {
            // CSV 파일은 첫 줄에 항상 필드이름이 표시되어 있어야 한다.

            var header = stringReader.ReadLine();

            // CSV 파일 첫줄을 Field Names Dictionary 를 만든다.
            Dictionary<string, int> posDic = new Dictionary<string, int>();
            var posCounter = 0;
            // For example, "Id,QuestName,QuestDesc,QuestGoal" maps to positions 0 to 3, and a
            // duplicated name keeps the later position. A null header from an empty csv throws
            // here.
            header.Split(',').ToList().ForEach(s => posDic[s] = posCounter++);

            secureHashedValue = (uint)(-306674912 ^ typeof(l_QuestTh).Name.GetHashCode());

            while (true)
            {
                string line = stringReader.ReadLine();
                // Stops at the end of the text or at the first blank line, so later lines are
                // never read.
                if (String.IsNullOrEmpty(line))
                    break;

                var iData = new l_QuestTh();

                var values = line.Split(',');

                SetFieldValues(iData, posDic, values);


                iDataList.Add(iData);

            }
        }

        // List is assigned only after every line has parsed, so a throw midway keeps the old List
        // while secureHashedValue has already been reseeded.
        List = iDataList;
    }


    private static uint calcSecureHashed(uint a_hashValue)
    {
        List.ForEach((row) =>
        {
            a_hashValue = calcSecureHashedRow(row, a_hashValue);
        });
        return a_hashValue;
    }
    private static void SetFieldValues(l_QuestTh row, Dictionary<string, int> posDic, string[] values)
    {
        // The line "2,Bridge,Repair it{comma} then cross,Plank" gives Id 2 and QuestDesc "Repair
        // it, then cross". A missing header column throws KeyNotFoundException, and a non-numeric
        // Id throws FormatException, or OverflowException if it is beyond int range.
        row.Id = Convert.ToInt32(values[posDic["Id"]]);
        row.QuestName = values[posDic["QuestName"]].Replace("{comma}", ",");
        row.QuestDesc = values[posDic["QuestDesc"]].Replace("{comma}", ",");
        row.QuestGoal = values[posDic["QuestGoal"]].Replace("{comma}", ",");
    }
    private static uint calcSecureHashedRow(l_QuestTh row, uint a_hashValue)
    {
        return a_hashValue;
    }
}
