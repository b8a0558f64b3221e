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
[Table("l_FirstName_UG")]
public class l_FirstName_UG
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
    string text;
	
    public string Text
    {
        get { return text; }
        set { this.text = value; }
    }

    static uint secureHashedValue;

    public static bool verifySecure()
    {
        uint hashValue = (uint)(-306674912 ^ typeof(l_FirstName_UG).Name.GetHashCode());
        return secureHashedValue == calcSecureHashed(hashValue);
    }

    public static void AddToForSecure(l_FirstName_UG a_item)
    {
        secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
        List.Add(a_item);
    }

    public static void RemoveAt(int idx)
    {
        if (List.Count <= idx) return;

        List.RemoveAt(idx);

        secureHashedValue = (uint)(-306674912 ^ typeof(l_FirstName_UG).Name.GetHashCode());
        secureHashedValue = calcSecureHashed(secureHashedValue);
    }

    public static List<l_FirstName_UG> List { get; set; }

    public static void LoadFromCSV(string csv)
    {
        var newList = new List<l_FirstName_UG>();
        using (StringReader reader = new StringReader(csv))
        {
            string first = reader.ReadLine();
            Dictionary<string, int> posDic = new Dictionary<string, int>();
            int cnt = 0;
            first.Split(',').ToList().ForEach(s => posDic[s] = cnt++);

            secureHashedValue = (uint)(-306674912 ^ typeof(l_FirstName_UG).Name.GetHashCode());
            while (true)
            {
                string line = reader.ReadLine();
                if (String.IsNullOrEmpty(line)) 
                    break;

                var newData = new l_FirstName_UG();

                SetFieldValues(newData, posDic, line.Split(','));

                newList.Add(newData);
            }
        }
        l_FirstName_UG.List = newList;
    }

    static uint calcSecureHashed(uint a_hashValue)
    {
        List.ForEach(delegate(l_FirstName_UG row) {
            a_hashValue = calcSecureHashedRow(row, a_hashValue);
        });  

        return a_hashValue;
    }

    static void SetFieldValues(l_FirstName_UG row, Dictionary<string, int> posDic, string[] values)
    {
        row.Id = Convert.ToInt32(values[posDic["Id"]]);
        row.Text = values[posDic["Text"]].Replace("{comma}", ",");
    }

    static uint calcSecureHashedRow(l_FirstName_UG row, uint a_hashValue)
    {
        return a_hashValue;
    }
}
