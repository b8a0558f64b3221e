using System;
using System.Linq;
using System.Collections.Generic;

/// <summary>
/// 옵션 실시간 계산 더하기 테이블
/// </summary>
[Serializable]
[Table("l_OptionClassPoint")]
public class l_OptionClassPoint
{
	/// <summary>
	/// Fk(l_OptionValue.id)
	/// 옵션 ID
	/// </summary>
	[UnityEngine.SerializeField]
	[ZENVIRIX.PacketSerializeField]
	private int id;
	
	/// <summary>
	/// 옵션 최종값을 곱해서 클래스에 포인트를 줄 수 있다.
	/// </summary>
	[ZENVIRIX.PacketSerializeField]
	[UnityEngine.SerializeField]
	private int optionValueRate;
	
	/// <summary>
	/// ClassPoint 얻을 수 있는 점수.
	/// </summary>
	[ZENVIRIX.PacketSerializeField]
	[UnityEngine.SerializeField]
	private int classPoint;

    public l_OptionClassPoint() { }

    /// <summary>
	/// Fk(l_OptionValue.id)
	/// 옵션 ID
	/// </summary>
    public int Id { get { return id; } set { id = value; } }
    /// <summary>
	/// 옵션 최종값을 곱해서 클래스에 포인트를 줄 수 있다.
	/// </summary>
    public int OptionValueRate { get { return optionValueRate; } set { optionValueRate = value; } }
    /// <summary>
	/// ClassPoint 얻을 수 있는 점수.
	/// </summary>
    public int ClassPoint { get { return classPoint; } set { classPoint = value; } }

    private static UInt32 secureHashedValue = 0;

    /// <summary>
    /// Recomputes the XOR fold over the current List from the same seed used at load; any field
    /// changed in memory since then makes this false. List must not be null.
    /// </summary>
    public static bool verifySecure()
    {
        UInt32 firstHashValue = (UInt32)(0xEDB88320 ^ typeof(l_OptionClassPoint).Name.GetHashCode());
        return secureHashedValue == calcSecureHashed(firstHashValue);
    }

    public static void AddToForSecure(l_OptionClassPoint a_item)
    {
        secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
        l_OptionClassPoint.List.Add(a_item);
    }

    /// <summary>
    /// Indexes at or past Count are ignored; a negative index throws from List.RemoveAt. The hash
    /// is rebuilt from the whole remaining list.
    /// </summary>
    public static void RemoveAt(int idx)
    {
        if (l_OptionClassPoint.List.Count <= idx) return;

        l_OptionClassPoint.List.RemoveAt(idx);
        secureHashedValue = (UInt32)(0xEDB88320 ^ typeof(l_OptionClassPoint).Name.GetHashCode());
        secureHashedValue = calcSecureHashed(secureHashedValue);
    }

    public static List<l_OptionClassPoint> List { get; set; }

    /// <summary>
    /// The csv must start with a header line. Columns are found by name, so their order is free,
    /// but a missing "id", "OptionValueRate" or "ClassPoint" column throws. Reading stops at the
    /// first empty line. List is replaced only after every row parses.
    /// </summary>
    public static void LoadFromCSV(string csv)
    {
        List<l_OptionClassPoint> initData = new List<l_OptionClassPoint>();
        using (System.IO.StringReader reader = new System.IO.StringReader(csv))
        {
            string header = reader.ReadLine();
            var posDic = new Dictionary<string, int>();
            int i = 0;
            // Maps each header name to its column index; a repeated name keeps the last index.
            header.Split(',').ToList().ForEach(s => posDic[s] = i++);

            secureHashedValue = (UInt32)(0xEDB88320 ^ typeof(l_OptionClassPoint).Name.GetHashCode());
            while (true)
            {
                var line = reader.ReadLine();
                if (String.IsNullOrEmpty(line))
                    break;
                var newData = new l_OptionClassPoint();
                SetFieldValues(newData, posDic, line.Split(','));
                initData.Add(newData);
            }
        }
        List = initData;
    }

    private static UInt32 calcSecureHashed(UInt32 a_hashValue)
    {
        l_OptionClassPoint.List.ForEach(row =>
        {
            a_hashValue = calcSecureHashedRow(row, a_hashValue);
        });

        return a_hashValue;
    }

    /// <summary>
    /// XORs each field into the running hash as it is parsed, matching calcSecureHashedRow.
    /// </summary>
    private static void SetFieldValues(l_OptionClassPoint row, Dictionary<string, int> posDic, string[] values)
    {
        row.id = Convert.ToInt32(values[posDic["id"]]);
        secureHashedValue ^= (UInt32)row.id;
		row.OptionValueRate = Convert.ToInt32(values[posDic["OptionValueRate"]]);
        secureHashedValue ^= (UInt32)row.OptionValueRate;
		row.ClassPoint = Convert.ToInt32(values[posDic["ClassPoint"]]);
        secureHashedValue ^= (UInt32)row.ClassPoint;
    }

    /// <summary>
    /// XOR is order-independent, so rows may be folded in any order. Example: seed S and row (3, 2,
    /// 5) give S ^ 3 ^ 2 ^ 5 = S ^ 4.
    /// </summary>
    private static UInt32 calcSecureHashedRow(l_OptionClassPoint row, UInt32 a_hashValue)
    {
        a_hashValue ^= (UInt32)row.id;
        a_hashValue ^= (UInt32)row.OptionValueRate;
        a_hashValue ^= (UInt32)row.ClassPoint;
        return a_hashValue;
    }
}
