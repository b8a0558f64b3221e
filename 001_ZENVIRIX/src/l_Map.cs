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
[Table("l_Map")]
public class l_Map
{
    [PacketSerializeField, SerializeField] private int id;
    [PacketSerializeField, SerializeField] private string name;
    [PacketSerializeField, SerializeField] private string assetUrl;
    /// <summary>
    /// MapAssetName
    ///
    /// 그리기 맵
    /// </summary>
    [PacketSerializeField, SerializeField] private string mapAssetName;
    /// <summary>
    /// AudioItemId
    ///
    /// 배경음악 (ref)
    /// </summary>
    [PacketSerializeField, SerializeField] private string audioItemId;
    /// <summary>
    /// EnvironmentMax
    ///
    ///  타입보다 큰값
    /// </summary>
    [PacketSerializeField, SerializeField] private int environmentMax;
    [PacketSerializeField, SerializeField] private string environmentAudio;
    /// <summary>
    /// StartPointCount
    ///
    /// 캐릭터 스폰 지점수
    /// </summary>
    [PacketSerializeField, SerializeField] private int startPointCount;
    /// <summary>
    /// PVPDuration
    ///
    /// pvp 시간
    /// </summary>
    [PacketSerializeField, SerializeField] private int pVPDuration;
    /// <summary>
    /// PVEDuration
    ///
    /// pve 시간
    /// </summary>
    [PacketSerializeField, SerializeField] private int pVEDuration;
    /// <summary>
    /// PvpLoadingGroup
    ///
    /// PVP 로딩그룹
    /// </summary>
    [PacketSerializeField, SerializeField] private int pvpLoadingGroup;
    /// <summary>
    /// PveLoadingGroup
    ///
    /// PVE 로딩그룹
    /// </summary>
    [PacketSerializeField, SerializeField] private int pveLoadingGroup;

    public l_Map()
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

    public string Name
    {
        get
        {
            return name;
        }
        set
        {
            name = value;
        }
    }

    public string AssetUrl
    {
        get
        {
            return assetUrl;
        }
        set
        {
            assetUrl = value;
        }
    }

    /// <summary>
    /// MapAssetName
    ///
    /// 그리기 맵
    /// </summary>
    public string MapAssetName
    {
        get
        {
            return mapAssetName;
        }
        set
        {
            mapAssetName = value;
        }
    }

    /// <summary>
    /// AudioItemId
    ///
    /// 배경음악 (ref)
    /// </summary>
    public string AudioItemId
    {
        get
        {
            return audioItemId;
        }
        set
        {
            audioItemId = value;
        }
    }

    /// <summary>
    /// EnvironmentMax
    ///
    ///  타입보다 큰값
    /// </summary>
    public int EnvironmentMax
    {
        get
        {
            return environmentMax;
        }
        set
        {
            environmentMax = value;
        }
    }

    public string EnvironmentAudio
    {
        get
        {
            return environmentAudio;
        }
        set
        {
            environmentAudio = value;
        }
    }

    /// <summary>
    /// StartPointCount
    ///
    /// 캐릭터 스폰 지점수
    /// </summary>
    public int StartPointCount
    {
        get
        {
            return startPointCount;
        }
        set
        {
            startPointCount = value;
        }
    }

    /// <summary>
    /// PVPDuration
    ///
    /// pvp 시간
    /// </summary>
    public int PVPDuration
    {
        get
        {
            return pVPDuration;
        }
        set
        {
            pVPDuration = value;
        }
    }

    /// <summary>
    /// PVEDuration
    ///
    /// pve 시간
    /// </summary>
    public int PVEDuration
    {
        get
        {
            return pVEDuration;
        }
        set
        {
            pVEDuration = value;
        }
    }

    /// <summary>
    /// PvpLoadingGroup
    ///
    /// PVP 로딩그룹
    /// </summary>
    public int PvpLoadingGroup
    {
        get
        {
            return pvpLoadingGroup;
        }
        set
        {
            pvpLoadingGroup = value;
        }
    }

    /// <summary>
    /// PveLoadingGroup
    ///
    /// PVE 로딩그룹
    /// </summary>
    public int PveLoadingGroup
    {
        get
        {
            return pveLoadingGroup;
        }
        set
        {
            pveLoadingGroup = value;
        }
    }

    public static bool verifySecure()
    {
        var hashValue = (uint)(0xEDB88320 ^ typeof(l_Map).Name.GetHashCode());
        return secureHashedValue == calcSecureHashed(hashValue);
    }

    public static void AddToForSecure(l_Map a_item)
    {
        secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
        List.Add(a_item);
    }

    public static void RemoveAt(int idx)
    {
        if (List.Count <= idx) return;

		List.RemoveAt(idx);
        secureHashedValue = (uint)(0xEDB88320 ^ typeof(l_Map).Name.GetHashCode());
        secureHashedValue = calcSecureHashed(secureHashedValue);
    }

    public static List<l_Map> List { get; set; }
    public static void LoadFromCSV(string csv)
    {
        var retVal = new List<l_Map>();
        using (StringReader reader = new StringReader(csv))
        {
            var line = reader.ReadLine();
            var posDic = new Dictionary<string, int>();
            var pos = 0;
            line.Split(',').ToList().ForEach(s => posDic[s] = pos++);

            secureHashedValue = (uint)(0xEDB88320 ^ typeof(l_Map).Name.GetHashCode()); // Init Hash Value
            for (; ; )
            {
                line = reader.ReadLine();
                if (string.IsNullOrEmpty(line)) break;
                var row = new l_Map();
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

    static private void SetFieldValues(l_Map row, Dictionary<string, int> posDic, string[] values)
    {
        row.Id = Convert.ToInt32(values[posDic["Id"]]);
        row.Name = values[posDic["Name"]].Replace("{comma}", ",");
        row.AssetUrl = values[posDic["AssetUrl"]].Replace("{comma}", ",");
        row.MapAssetName = values[posDic["MapAssetName"]].Replace("{comma}", ",");
        row.AudioItemId = values[posDic["AudioItemId"]].Replace("{comma}", ",");
        row.EnvironmentMax = Convert.ToInt32(values[posDic["EnvironmentMax"]]);
        secureHashedValue ^= (uint)row.EnvironmentMax;
        row.EnvironmentAudio = values[posDic["EnvironmentAudio"]].Replace("{comma}", ",");
        row.StartPointCount = Convert.ToInt32(values[posDic["StartPointCount"]]);
        secureHashedValue ^= (uint)row.StartPointCount;
        row.PVPDuration = Convert.ToInt32(values[posDic["PVPDuration"]]);
        secureHashedValue ^= (uint)row.PVPDuration;
        row.PVEDuration = Convert.ToInt32(values[posDic["PVEDuration"]]);
        secureHashedValue ^= (uint)row.PVEDuration;
        row.PvpLoadingGroup = Convert.ToInt32(values[posDic["PvpLoadingGroup"]]);
        secureHashedValue ^= (uint)row.PvpLoadingGroup;
        row.PveLoadingGroup = Convert.ToInt32(values[posDic["PveLoadingGroup"]]);
        secureHashedValue ^= (uint)row.PveLoadingGroup;
    }

    static private uint calcSecureHashedRow(l_Map row, uint a_hashValue)
    {
        a_hashValue ^= (uint)row.EnvironmentMax;
        a_hashValue ^= (uint)row.StartPointCount;
        a_hashValue ^= (uint)row.PVPDuration;
        a_hashValue ^= (uint)row.PVEDuration;
        a_hashValue ^= (uint)row.PvpLoadingGroup;
        a_hashValue ^= (uint)row.PveLoadingGroup;
        return a_hashValue;
    }

    static private uint secureHashedValue;
}
