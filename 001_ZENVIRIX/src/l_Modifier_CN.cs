using System;
using System.Collections.Generic;
using System.Linq;
#if !CONCEAL_TABLE
#endif
using System.IO;
using ZENVIRIX;
using UnityEngine;
using System.ComponentModel.DataAnnotations;

[Serializable()]
[Table("l_Modifier_CN")]
public class l_Modifier_CN
{
    [PacketSerializeField, SerializeField] private int id;
    [PacketSerializeField, SerializeField] private string text;

    public l_Modifier_CN()
    {
    }

    [Key]
    [DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
    [Column(Order = 0)]
    public int Id
    {
        get
        {
            return id;
        }
        set
        {
            id = value;
        }
    }

    public string Text
    {
        get
        {
            return text;
        }
        set
        {
            text = value;
        }
    }

    public static bool verifySecure()
    {
        var hashValue = (uint)(0xEDB88320 ^ typeof(l_Modifier_CN).Name.GetHashCode());
        return secureHashedValue == calcSecureHashed(hashValue);
    }

    public static void AddToForSecure(l_Modifier_CN a_item)
    {
        secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
        List.Add(a_item);
    }

    public static void RemoveAt(int idx)
    {
        if (List.Count <= idx) return;

		List.RemoveAt(idx);
        secureHashedValue = (uint)(0xEDB88320 ^ typeof(l_Modifier_CN).Name.GetHashCode());
        secureHashedValue = calcSecureHashed(secureHashedValue);
    }

    public static List<l_Modifier_CN> List { get; set; }
    public static void LoadFromCSV(string csv)
    {
        var retVal = new List<l_Modifier_CN>();
        using (StringReader reader = new StringReader(csv))
        {
            var line = reader.ReadLine();
            var posDic = new Dictionary<string, int>();
            var pos = 0;
            line.Split(',').ToList().ForEach(s => posDic[s] = pos++);

            secureHashedValue = (uint)(0xEDB88320 ^ typeof(l_Modifier_CN).Name.GetHashCode()); // Init Hash Value
            for (; ; )
            {
                line = reader.ReadLine();
                if (string.IsNullOrEmpty(line)) break;
                var row = new l_Modifier_CN();
                SetFieldValues(row, posDic, line.Split(','));
                retVal.Add(row);
            }
        }

        List = retVal;
    }

    static private uint calcSecureHashed(uint a_hashValue)
    {
        List.ForEach(row =>
        {
            a_hashValue = calcSecureHashedRow(row, a_hashValue);
        });

        return a_hashValue;
    }

    static private void SetFieldValues(l_Modifier_CN row, Dictionary<string, int> posDic, string[] values)
    {
        row.Id = Convert.ToInt32(values[posDic["Id"]]);
        row.Text = values[posDic["Text"]].Replace("{comma}", ",");
    }

    static private uint calcSecureHashedRow(l_Modifier_CN row, uint a_hashValue)
    {
        return a_hashValue;
    }

    static private uint secureHashedValue;
}
