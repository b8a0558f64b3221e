using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using ZENVIRIX;
#if UNITY_EDITOR
#endif

[Serializable]
[Table("l_GuideMessageCN")]
public class l_GuideMessageCN
{
    [SerializeField] [PacketSerializeField]
    int id;
	
    [Column(Order = 0), Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
    public int Id
    {
        get { return id; }
        set { this.id = value; }
    }

    [SerializeField] [PacketSerializeField]
    string guideTitle;
	
    public string GuideTitle
    {
        get { return guideTitle; }
        set { this.guideTitle = value; }
    }

    [SerializeField] [PacketSerializeField]
    string desc;
	
    public string Desc
    {
        get { return desc; }
        set { this.desc = value; }
    }

    static uint secureHashedValue;

    public static bool verifySecure()
    {
        uint hashValue = (uint)(-306674912 ^ typeof(l_GuideMessageCN).Name.GetHashCode());
        return secureHashedValue == calcSecureHashed(hashValue);
    }

    public static void AddToForSecure(l_GuideMessageCN a_item)
    {
        secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
        List.Add(a_item);
    }

    public static void RemoveAt(int idx)
    {
        if (List.Count <= idx) return;

        List.RemoveAt(idx);

        secureHashedValue = (uint)(-306674912 ^ typeof(l_GuideMessageCN).Name.GetHashCode());
        secureHashedValue = calcSecureHashed(secureHashedValue);
    }

    public static List<l_GuideMessageCN> List { get; set; }

    public static void LoadFromCSV(string csv)
    {
        var newList = new List<l_GuideMessageCN>();
        using (StringReader reader = new StringReader(csv))
        {
            string first = reader.ReadLine();
            Dictionary<string, int> posDic = new Dictionary<string, int>();
            int cnt = 0;
            first.Split(',').ToList().ForEach(s => posDic[s] = cnt++);

            secureHashedValue = (uint)(-306674912 ^ typeof(l_GuideMessageCN).Name.GetHashCode());
            while (true)
            {
                string line = reader.ReadLine();
                if (String.IsNullOrEmpty(line)) 
                    break;

                var newData = new l_GuideMessageCN();

                SetFieldValues(newData, posDic, line.Split(','));

                newList.Add(newData);
            }
        }
        l_GuideMessageCN.List = newList;
    }

    static uint calcSecureHashed(uint a_hashValue)
    {
        List.ForEach(delegate(l_GuideMessageCN row) {
            a_hashValue = calcSecureHashedRow(row, a_hashValue);
        });  

        return a_hashValue;
    }

    static void SetFieldValues(l_GuideMessageCN row, Dictionary<string, int> posDic, string[] values)
    {
        row.Id = Convert.ToInt32(values[posDic["Id"]]);
        row.GuideTitle = values[posDic["GuideTitle"]].Replace("{comma}", ",");
        row.Desc = values[posDic["Desc"]].Replace("{comma}", ",");
    }

    static uint calcSecureHashedRow(l_GuideMessageCN row, uint a_hashValue)
    {
        return a_hashValue;
    }
}
