/*
 * Loads skill message rows of Id, Text and TextStatus from CSV text into the static List,
 * restoring commas escaped as "{comma}". It carries the same checksum members as the numeric
 * tables. However, its row function folds in no fields, so the stored value stays at the
 * class-name seed and verifySecure matches whenever List is set. LoadFromCSV must run before the
 * other static members use List.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZENVIRIX;
using UnityEngine;

/// <summary>
/// 스킬메세지
/// </summary>
[Serializable]
[Table("l_SkillMessageCN")]
public class l_SkillMessageCN
{
    #region PROPERTY

    [SerializeField][PacketSerializeField]
    int id;
    [SerializeField][PacketSerializeField]
    string text;
    [SerializeField][PacketSerializeField]
    string textStatus;
#endregion PROPERTY

    /// <summary>
    /// ID
    /// </summary>
    [Key, Column(Order = 0), DatabaseGenerated(DatabaseGeneratedOption.None)]
    public int Id
    {
        get { return this.id; }
        set { this.id = value; }
    }

    /// <summary>
    /// TEXT
    /// </summary>
    public string Text
    {
        get { return this.text; }
        set { this.text = value; }
    }

    /// <summary>
    /// TEXT_STATUS
    /// </summary>
    public string TextStatus
    {
        get { return this.textStatus; }
        set { this.textStatus = value; }
    }

    #region secure

    static uint secureHashedValue = 0;

    public static bool verifySecure()
    {
        uint new_hash_value = (uint)(-306674912 ^ typeof(l_SkillMessageCN).Name.GetHashCode());
        // The comparison is seed against seed, because calcSecureHashedRow adds nothing for any
        // row.
        return secureHashedValue == calcSecureHashed(new_hash_value);
    }

    public static void AddToForSecure(l_SkillMessageCN a_item)
    {
        secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
        List.Add(a_item);
    }

    public static void RemoveAt(int idx)
    {
        // An index past the end returns silently, while a negative index throws.
        if (List.Count <= idx) return;

        List.RemoveAt(idx);
        secureHashedValue = (uint)(-306674912 ^ typeof(l_SkillMessageCN).Name.GetHashCode());
        secureHashedValue = calcSecureHashed(secureHashedValue);
    }

    #endregion secure

    public static List<l_SkillMessageCN> List { get; set; }

    /// <summary> LoadFromCSV </summary>
    public static void LoadFromCSV(string csv)
    {
        List<l_SkillMessageCN> list = new List<l_SkillMessageCN>();
        using (System.IO.StringReader reader = new System.IO.StringReader(csv))
        {
            string header = reader.ReadLine();
            var posDic = new Dictionary<string, int>();
            int i = 0;
            // A repeated header name keeps the index of its last occurrence.
            header.Split(',').ToList().ForEach(s => posDic[s] = i++);

            secureHashedValue = (uint)(-306674912 ^ typeof(l_SkillMessageCN).Name.GetHashCode());

            while (true)
            {
                string line = reader.ReadLine();
                // The first empty line ends the data, even if more rows follow.
                if (string.IsNullOrEmpty(line)) break;

                l_SkillMessageCN data = new l_SkillMessageCN();
                SetFieldValues(data, posDic, line.Split(','));
                list.Add(data);
            }
        }

        // List changes only after all lines parse. A non-numeric Id throws earlier and leaves the
        // old List in place.
        List = list;
    }

    static uint calcSecureHashed(uint a_hashValue)
    {
        List.ForEach(row =>
        {
            a_hashValue = calcSecureHashedRow(row, a_hashValue);
        });

        return a_hashValue;
    }

    static void SetFieldValues(l_SkillMessageCN row, Dictionary<string, int> posDic, string[] values)
    {
        row.Id = System.Convert.ToInt32(values[posDic["Id"]]);
        // Lines are split on every comma with no quoting, so a comma inside text must be written
        // as "{comma}". For example, "a{comma} b" becomes "a, b".
        row.Text = values[posDic["Text"]].Replace("{comma}", ",");
        row.TextStatus = values[posDic["TextStatus"]].Replace("{comma}", ",");
    }

    static uint calcSecureHashedRow(l_SkillMessageCN row, uint a_hashValue)
    {

        // Id, Text and TextStatus all stay out of the checksum, so the value passes through
        // unchanged.
        return a_hashValue;
    }
}
