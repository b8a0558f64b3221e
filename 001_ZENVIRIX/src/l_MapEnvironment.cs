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
[Table("l_MapEnvironment")]
public class l_MapEnvironment
{
    [PacketSerializeField, SerializeField] private int id;
    /// <summary>
    /// MapType
    ///
    /// 맵인덱스
    /// </summary>
    [PacketSerializeField, SerializeField] private int mapType;
    /// <summary>
    /// SkyBoxName
    ///
    /// 달라질수 있음. 맵인덱스로 만 구분이 어려울수 있다.
    /// </summary>
    [PacketSerializeField, SerializeField] private string skyBoxName;
    [PacketSerializeField, SerializeField] private string weatherName;
    /// <summary>
    /// FogDistanceMin
    ///
    /// 안개시작
    /// </summary>
    [PacketSerializeField, SerializeField] private int fogDistanceMin;
    /// <summary>
    /// FogDistanceMax
    ///
    /// 안개 끝
    /// </summary>
    [PacketSerializeField, SerializeField] private int fogDistanceMax;
    /// <summary>
    /// FogRGB
    ///
    /// 안개 RGB값
    /// </summary>
    [PacketSerializeField, SerializeField] private string fogRGB;
    [PacketSerializeField, SerializeField] private int isDirectionalLight;
    [PacketSerializeField, SerializeField] private int directionalLightBright;
    [PacketSerializeField, SerializeField] private string directionalLightRGB;
    [PacketSerializeField, SerializeField] private string ambientRGB;
    /// <summary>
    /// FootprintEffectName
    ///
    /// 캐릭터발자국 이펙트
    /// </summary>
    [PacketSerializeField, SerializeField] private string footprintEffectName;

    public l_MapEnvironment()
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

    /// <summary>
    /// MapType
    ///
    /// 맵인덱스
    /// </summary>
    public int MapType
    {
        get
        {
            return mapType;
        }
        set
        {
            mapType = value;
        }
    }

    /// <summary>
    /// SkyBoxName
    ///
    /// 달라질수 있음. 맵인덱스로 만 구분이 어려울수 있다.
    /// </summary>
    public string SkyBoxName
    {
        get
        {
            return skyBoxName;
        }
        set
        {
            skyBoxName = value;
        }
    }

    public string WeatherName
    {
        get
        {
            return weatherName;
        }
        set
        {
            weatherName = value;
        }
    }

    /// <summary>
    /// FogDistanceMin
    ///
    /// 안개시작
    /// </summary>
    public int FogDistanceMin
    {
        get
        {
            return fogDistanceMin;
        }
        set
        {
            fogDistanceMin = value;
        }
    }

    /// <summary>
    /// FogDistanceMax
    ///
    /// 안개 끝
    /// </summary>
    public int FogDistanceMax
    {
        get
        {
            return fogDistanceMax;
        }
        set
        {
            fogDistanceMax = value;
        }
    }

    /// <summary>
    /// FogRGB
    ///
    /// 안개 RGB값
    /// </summary>
    public string FogRGB
    {
        get
        {
            return fogRGB;
        }
        set
        {
            fogRGB = value;
        }
    }

    public int IsDirectionalLight
    {
        get
        {
            return isDirectionalLight;
        }
        set
        {
            isDirectionalLight = value;
        }
    }

    public int DirectionalLightBright
    {
        get
        {
            return directionalLightBright;
        }
        set
        {
            directionalLightBright = value;
        }
    }

    public string DirectionalLightRGB
    {
        get
        {
            return directionalLightRGB;
        }
        set
        {
            directionalLightRGB = value;
        }
    }

    public string AmbientRGB
    {
        get
        {
            return ambientRGB;
        }
        set
        {
            ambientRGB = value;
        }
    }

    /// <summary>
    /// FootprintEffectName
    ///
    /// 캐릭터발자국 이펙트
    /// </summary>
    public string FootprintEffectName
    {
        get
        {
            return footprintEffectName;
        }
        set
        {
            footprintEffectName = value;
        }
    }

    public static bool verifySecure()
    {
        var hashValue = (uint)(0xEDB88320 ^ typeof(l_MapEnvironment).Name.GetHashCode());
        return secureHashedValue == calcSecureHashed(hashValue);
    }

    public static void AddToForSecure(l_MapEnvironment a_item)
    {
        secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
        List.Add(a_item);
    }

    public static void RemoveAt(int idx)
    {
        if (List.Count <= idx) return;

		List.RemoveAt(idx);
        secureHashedValue = (uint)(0xEDB88320 ^ typeof(l_MapEnvironment).Name.GetHashCode());
        secureHashedValue = calcSecureHashed(secureHashedValue);
    }

    public static List<l_MapEnvironment> List { get; set; }
    public static void LoadFromCSV(string csv)
    {
        var retVal = new List<l_MapEnvironment>();
        using (StringReader reader = new StringReader(csv))
        {
            var line = reader.ReadLine();
            var posDic = new Dictionary<string, int>();
            var pos = 0;
            line.Split(',').ToList().ForEach(s => posDic[s] = pos++);

            secureHashedValue = (uint)(0xEDB88320 ^ typeof(l_MapEnvironment).Name.GetHashCode()); // Init Hash Value
            for (; ; )
            {
                line = reader.ReadLine();
                if (string.IsNullOrEmpty(line)) break;
                var row = new l_MapEnvironment();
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

    static private void SetFieldValues(l_MapEnvironment row, Dictionary<string, int> posDic, string[] values)
    {
        row.Id = Convert.ToInt32(values[posDic["Id"]]);
        row.MapType = Convert.ToInt32(values[posDic["MapType"]]);
        secureHashedValue ^= (uint)row.MapType;
        row.SkyBoxName = values[posDic["SkyBoxName"]].Replace("{comma}", ",");
        row.WeatherName = values[posDic["WeatherName"]].Replace("{comma}", ",");
        row.FogDistanceMin = Convert.ToInt32(values[posDic["FogDistanceMin"]]);
        secureHashedValue ^= (uint)row.FogDistanceMin;
        row.FogDistanceMax = Convert.ToInt32(values[posDic["FogDistanceMax"]]);
        secureHashedValue ^= (uint)row.FogDistanceMax;
        row.FogRGB = values[posDic["FogRGB"]].Replace("{comma}", ",");
        row.IsDirectionalLight = Convert.ToInt32(values[posDic["IsDirectionalLight"]]);
        secureHashedValue ^= (uint)row.IsDirectionalLight;
        row.DirectionalLightBright = Convert.ToInt32(values[posDic["DirectionalLightBright"]]);
        secureHashedValue ^= (uint)row.DirectionalLightBright;
        row.DirectionalLightRGB = values[posDic["DirectionalLightRGB"]].Replace("{comma}", ",");
        row.AmbientRGB = values[posDic["AmbientRGB"]].Replace("{comma}", ",");
        row.FootprintEffectName = values[posDic["FootprintEffectName"]].Replace("{comma}", ",");
    }

    static private uint calcSecureHashedRow(l_MapEnvironment row, uint a_hashValue)
    {
        a_hashValue ^= (uint)row.MapType;
        a_hashValue ^= (uint)row.FogDistanceMin;
        a_hashValue ^= (uint)row.FogDistanceMax;
        a_hashValue ^= (uint)row.IsDirectionalLight;
        a_hashValue ^= (uint)row.DirectionalLightBright;
        return a_hashValue;
    }

    static private uint secureHashedValue;
}
