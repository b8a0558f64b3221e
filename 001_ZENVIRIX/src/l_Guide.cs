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
[Table("l_Guide")]
public class l_Guide
{
    [SerializeField] [PacketSerializeField]
    string buttonKey;
	
    [Column(Order = 0), Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
    public string ButtonKey
    {
        get { return buttonKey; }
        set { this.buttonKey = value; }
    }

    [SerializeField] [PacketSerializeField]
    string name;
	
    public string Name
    {
        get { return name; }
        set { this.name = value; }
    }

    [SerializeField] [PacketSerializeField]
    string text;
	
    public string Text
    {
        get { return text; }
        set { this.text = value; }
    }

    static uint secureHashedValue;

    public static bool verifySecure()
    {
        uint hashValue = (uint)(-306674912 ^ typeof(l_Guide).Name.GetHashCode());
        return secureHashedValue == calcSecureHashed(hashValue);
    }

    public static void AddToForSecure(l_Guide a_item)
    {
        secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
        List.Add(a_item);
    }

    public static void RemoveAt(int idx)
    {
        if (List.Count <= idx) return;

        List.RemoveAt(idx);

        secureHashedValue = (uint)(-306674912 ^ typeof(l_Guide).Name.GetHashCode());
        secureHashedValue = calcSecureHashed(secureHashedValue);
    }

    public static List<l_Guide> List { get; set; }

    public static void LoadFromCSV(string csv)
    {
        var newList = new List<l_Guide>();
        using (StringReader reader = new StringReader(csv))
        {
            string first = reader.ReadLine();
            Dictionary<string, int> posDic = new Dictionary<string, int>();
            int cnt = 0;
            first.Split(',').ToList().ForEach(s => posDic[s] = cnt++);

            secureHashedValue = (uint)(-306674912 ^ typeof(l_Guide).Name.GetHashCode());
            while (true)
            {
                string line = reader.ReadLine();
                if (String.IsNullOrEmpty(line)) 
                    break;

                var newData = new l_Guide();

                SetFieldValues(newData, posDic, line.Split(','));

                newList.Add(newData);
            }
        }
        l_Guide.List = newList;
    }

    static uint calcSecureHashed(uint a_hashValue)
    {
        List.ForEach(delegate(l_Guide row) {
            a_hashValue = calcSecureHashedRow(row, a_hashValue);
        });  

        return a_hashValue;
    }

    static void SetFieldValues(l_Guide row, Dictionary<string, int> posDic, string[] values)
    {
        row.ButtonKey = values[posDic["ButtonKey"]].Replace("{comma}", ",");
        row.Name = values[posDic["Name"]].Replace("{comma}", ",");
        row.Text = values[posDic["Text"]].Replace("{comma}", ",");
    }

    static uint calcSecureHashedRow(l_Guide row, uint a_hashValue)
    {
        return a_hashValue;
    }
}
