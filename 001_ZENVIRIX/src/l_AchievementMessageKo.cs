/*
 * Loads Korean achievement messages, each with a code description, a title and a body, from CSV
 * text into a static List. The first CSV line names the columns, and SetFieldValues reads each
 * data line by those names, so the columns may be reordered. A static check value is seeded from
 * the type name. LoadFromCSV resets it, RemoveAt recomputes it over the rows left, and
 * AddToForSecure folds in a row and then appends it. verifySecure rebuilds the value from List and
 * compares it with the stored one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

using ZENVIRIX;

using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;


[System.Serializable]
[Table("l_AchievementMessageKo")]
public class l_AchievementMessageKo
{
    #region Packet변수
    [PacketSerializeField][SerializeField]int id;
    [PacketSerializeField][SerializeField]string codeDesc;
    [PacketSerializeField][SerializeField]string titleText;
    [PacketSerializeField][SerializeField]string text;
    #endregion  //end Packet변수

    #region Proeprty
    [Key]
    [Column(Order = 0)]
    [DatabaseGenerated(DatabaseGeneratedOption.None)]
    public int Id { get { return id; } set { id = value; } } 
    public string CodeDesc { get { return codeDesc; } set { codeDesc = value; } } 
    public string TitleText { get { return titleText; } set { titleText = value; } } 
    public string Text { get { return text; } set { text = value; } } 
    #endregion
    #region Get/Set

    #endregion //end Get/Set

    #region 메모리해킹체크
    static uint secureHashedValue = 0;
    /// <summary>
    /// Folds every row of List, which must be set, into a fresh seed and compares the result with
    /// the stored value.
    /// </summary>
    public static bool verifySecure()
    {
        uint hashValue = (uint)(-306674912 ^ typeof( l_AchievementMessageKo).Name.GetHashCode());
        return secureHashedValue == calcSecureHashed(hashValue);
    }
    /// <summary>
    /// Fails with an exception if List is still null. Load first.
    /// </summary>
    public static void AddToForSecure(l_AchievementMessageKo a_item)
    {
        secureHashedValue =calcSecureHashedRow(a_item, secureHashedValue);
        List.Add(a_item);
    }

    #endregion //end 메모리해킹체크

    #region Function
    /// <summary>
    /// Ignores an idx of Count or more. A negative idx throws from List.RemoveAt.
    /// </summary>
    public static void RemoveAt(int idx)
    {
        if (List.Count <= idx) return;
            List.RemoveAt(idx);

        // hashValue 갱신
        secureHashedValue = (uint)(-306674912 ^ typeof(l_AchievementMessageKo).Name.GetHashCode());
        secureHashedValue = calcSecureHashed(secureHashedValue);
    }
    #endregion// end Function

    #region Resource List
    public static List<l_AchievementMessageKo> List { get;set; }
    #endregion  //end Resource List

    #region CSV Load Code
    /// <summary>
    /// Splits every line on each comma with no quoting, and stops at the first empty line. Empty
    /// input leaves the header null, so Split throws. A parse failure throws before the swap, so
    /// List keeps its previous rows.
    /// </summary>
    public static void LoadFromCSV(string csv)
    {
        List<l_AchievementMessageKo> newList = new List<l_AchievementMessageKo>();
        using (var sr = new StringReader(csv))
        {

            var titleLine = sr.ReadLine();
            //컬럼 이름으로 맞추기

            //딕셔너리에 컬럼 이름을 key 로, 컬럼 순번을 value 로 해서 저장한다
            var posDic = new Dictionary<string, int>();

            int i = 0;
            // A header of Id,CodeDesc,TitleText,Text maps the names to 0, 1, 2 and 3. If a name
            // appears twice, the later index wins.
            titleLine.Split(',').ToList().ForEach(s => posDic[s] = i++);
            secureHashedValue = (uint)(-306674912 ^ typeof(l_AchievementMessageKo).Name.GetHashCode());

            while (true)
            {
                var line = sr.ReadLine();
                if (String.IsNullOrEmpty(line)) break;
                l_AchievementMessageKo row = new l_AchievementMessageKo();
                SetFieldValues(row, posDic, line.Split(','));
                newList.Add(row);
            }
        }

        // 성공하면 새로 읽은 리스트로 교체
        List = newList;
    }
    private static uint calcSecureHashed(uint a_hashValue)
    {
        List.ForEach(row => { a_hashValue = calcSecureHashedRow(row, a_hashValue); });
        return a_hashValue;
    }
    /// <summary>
    /// This table also needs a CodeDesc column. Without it the lookup throws KeyNotFoundException.
    /// Example: 3,x{comma}y,T,B gives CodeDesc "x,y".
    /// </summary>
    private static void SetFieldValues(l_AchievementMessageKo row, Dictionary<string, int> posDic, string[] values)
    {
        row.Id = Convert.ToInt32(values[posDic["Id"]]); //Int32
        row.CodeDesc = values[posDic["CodeDesc"]].Replace("{comma}", ",");
        row.TitleText = values[posDic["TitleText"]].Replace("{comma}", ",");
        row.Text = values[posDic["Text"]].Replace("{comma}", ",");
    }

    /// <summary>
    /// Returns the incoming value unchanged, so the check value stays at the seed.
    /// </summary>
    private static uint calcSecureHashedRow(l_AchievementMessageKo row, uint a_hashValue)
    {

        return a_hashValue;
    }
    #endregion // end CSV Load Code
}
