/*
 * Keeps advertising settings rows, each with a kind code, a market code and two identifier
 * strings, in a static List that LoadFromCSV fills from CSV text with a header line. A static
 * check value starts from a seed derived from the type name, and the adsKind and marketCode of
 * each row are XORed into it. During loading, SetFieldValues does the XOR directly on the static
 * value. Afterwards, calcSecureHashedRow folds rows in the same way for AddToForSecure, RemoveAt
 * and verifySecure. Because XOR ignores order and two equal values cancel, a rebuild over List
 * matches the value built while loading.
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
[Table("l_Advertise")]
public class l_Advertise
{
    #region Packet변수
    [PacketSerializeField][SerializeField]int id;
    [PacketSerializeField][SerializeField]int adsKind;
    [PacketSerializeField][SerializeField]int marketCode;
    [PacketSerializeField][SerializeField]string appId;
    [PacketSerializeField][SerializeField]string unitId;
    #endregion  //end Packet변수

    #region Proeprty
    [Key]
    [Column(Order = 0)]
    public int Id { get { return id; } set { id = value; } } 
    public int AdsKind { get { return adsKind; } set { adsKind = value; } } 
    public int MarketCode { get { return marketCode; } set { marketCode = value; } } 
    public string AppId { get { return appId; } set { appId = value; } } 
    public string UnitId { get { return unitId; } set { unitId = value; } } 
    #endregion
    #region Get/Set

    #endregion //end Get/Set

    #region 메모리해킹체크
    static uint secureHashedValue = 0;
    /// <summary>
    /// Folds the kind and market codes of every row of List into a fresh seed and compares the
    /// result with the stored value. Example: after loading rows (1,2) and (3,2), the stored value
    /// is seed^1^2^3^2 = seed^1^3, and the rebuild gives the same result.
    /// </summary>
    public static bool verifySecure()
    {
        uint hashValue = (uint)(-306674912 ^ typeof( l_Advertise).Name.GetHashCode());
        return secureHashedValue == calcSecureHashed(hashValue);
    }
    /// <summary>
    /// XORs the two codes of the new row into the value before appending, so verifySecure still
    /// matches. List must already be loaded.
    /// </summary>
    public static void AddToForSecure(l_Advertise a_item)
    {
        secureHashedValue =calcSecureHashedRow(a_item, secureHashedValue);
        List.Add(a_item);
    }

    #endregion //end 메모리해킹체크

    #region Function
    /// <summary>
    /// Skips an idx at or past Count. Otherwise it rebuilds from the seed over the remaining rows,
    /// which drops the codes of the removed row.
    /// </summary>
    public static void RemoveAt(int idx)
    {
        if (List.Count <= idx) return;
            List.RemoveAt(idx);

        // hashValue 갱신
        secureHashedValue = (uint)(-306674912 ^ typeof(l_Advertise).Name.GetHashCode());
        secureHashedValue = calcSecureHashed(secureHashedValue);
    }
    #endregion// end Function

    #region Resource List
    public static List<l_Advertise> List { get;set; }
    #endregion  //end Resource List

    #region CSV Load Code
    /// <summary>
    /// Splits on every comma and stops at the first empty line. The static value is reset here, and
    /// SetFieldValues then folds each parsed row into it, so loading and hashing happen in one
    /// pass.
    /// </summary>
    public static void LoadFromCSV(string csv)
    {
        List<l_Advertise> newList = new List<l_Advertise>();
        using (var sr = new StringReader(csv))
        {

            var titleLine = sr.ReadLine();
            //컬럼 이름으로 맞추기

            //딕셔너리에 컬럼 이름을 key 로, 컬럼 순번을 value 로 해서 저장한다
            var posDic = new Dictionary<string, int>();

            int i = 0;
            // Header names must match exactly: Id, adsKind, marketCode, appId and unitId, with
            // case as written, because the dictionary uses the default comparer.
            titleLine.Split(',').ToList().ForEach(s => posDic[s] = i++);
            secureHashedValue = (uint)(-306674912 ^ typeof(l_Advertise).Name.GetHashCode());

            while (true)
            {
                var line = sr.ReadLine();
                if (String.IsNullOrEmpty(line)) break;
                l_Advertise row = new l_Advertise();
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
    /// The XOR after each parse keeps the static value in step with calcSecureHashedRow. With
    /// adsKind 4 and marketCode 1, a seed S becomes S^4^1.
    /// </summary>
    private static void SetFieldValues(l_Advertise row, Dictionary<string, int> posDic, string[] values)
    {
        row.Id = Convert.ToInt32(values[posDic["Id"]]); //Int32
        row.adsKind = Convert.ToInt32(values[posDic["adsKind"]]); //Int32
        secureHashedValue ^= (uint)row.adsKind;
        row.marketCode = Convert.ToInt32(values[posDic["marketCode"]]); //Int32
        secureHashedValue ^= (uint)row.marketCode;
        row.appId = values[posDic["appId"]].Replace("{comma}", ",");
        row.unitId = values[posDic["unitId"]].Replace("{comma}", ",");
    }

    /// <summary>
    /// Only adsKind and marketCode take part. Id, appId and unitId do not affect the value.
    /// </summary>
    private static uint calcSecureHashedRow(l_Advertise row, uint a_hashValue)
    {
        a_hashValue ^= (uint)row.adsKind;
        a_hashValue ^= (uint)row.marketCode;

        return a_hashValue;
    }
    #endregion // end CSV Load Code
}
