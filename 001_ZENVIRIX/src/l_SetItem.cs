/*
 * Holds set-item option rows as typed int properties, loads them from comma-separated text into
 * the shared static List, and keeps a running XOR value over the loaded numbers so verifySecure
 * can later detect changed rows. LoadFromCSV must run first. It seeds secureHashedValue from the
 * type name, folds every field except Id into it while parsing, and then publishes the list.
 * AddToForSecure and RemoveAt keep the value in step as rows are added or removed, and
 * verifySecure refolds the current List from the same seed and compares. All state is static, so
 * the process holds one table.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;
using ZENVIRIX;
using UnityEngine;

using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

/// <summary>
/// 아이템 세트 옵션 
/// </summary>
[System.Serializable]
[Table("l_SetItem")]
public class l_SetItem // 아이템 세트 옵션 
{
    /// <summary>
    /// Private backing fields are serialized by Unity through SerializeField, and the public
    /// properties below only forward to them; assigning a property after loading changes the row
    /// without updating secureHashedValue, so verifySecure will then report a mismatch.
    /// </summary>
    [PacketSerializeField]
    [SerializeField]
    private int id;
    [PacketSerializeField]
    [SerializeField]
    private int isSetHelmet;
    [PacketSerializeField]
    [SerializeField]
    private int isSetChest;
    [PacketSerializeField]
    [SerializeField]
    private int isSetVambrace;
    [PacketSerializeField]
    [SerializeField]
    private int isSetBoots;
    [PacketSerializeField]
    [SerializeField]
    private int isSetAccessory;
    /// <summary>
    /// Fields ending in 1, 2 and 3 form three parallel groups of four values (active count, effect
    /// type, option, value), which are parsed and folded the same way.
    /// </summary>
    [PacketSerializeField]
    [SerializeField]
    private int setActiveCount1;
    [PacketSerializeField]
    [SerializeField]
    private int setEffectType1;
    [PacketSerializeField]
    [SerializeField]
    private int setEffectOption1;
    [PacketSerializeField]
    [SerializeField]
    private int setEffectValue1;
    [PacketSerializeField]
    [SerializeField]
    private int setActiveCount2;
    [PacketSerializeField]
    [SerializeField]
    private int setEffectType2;
    [PacketSerializeField]
    [SerializeField]
    private int setEffectOption2;
    [PacketSerializeField]
    [SerializeField]
    private int setEffectValue2;
    [PacketSerializeField]
    [SerializeField]
    private int setActiveCount3;
    [PacketSerializeField]
    [SerializeField]
    private int setEffectType3;
    [PacketSerializeField]
    [SerializeField]
    private int setEffectOption3;
    [PacketSerializeField]
    [SerializeField]
    private int setEffectValue3;



    /// <summary>
    /// Id is the table key, with values taken from the data rather than generated by the database;
    /// it is the only field left out of the integrity value.
    /// </summary>
    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.None)]
    [Column(Order=0)]
    public int Id { get { return id; } set { id = value; } }
    public int IsSetHelmet { get { return isSetHelmet; } set { isSetHelmet = value; } }
    public int IsSetChest { get { return isSetChest; } set { isSetChest = value; } }
    public int IsSetVambrace { get { return isSetVambrace; } set { isSetVambrace = value; } }
    public int IsSetBoots { get { return isSetBoots; } set { isSetBoots = value; } }
    public int IsSetAccessory { get { return isSetAccessory; } set { isSetAccessory = value; } }
    public int SetActiveCount1 { get { return setActiveCount1; } set { setActiveCount1 = value; } }
    public int SetEffectType1 { get { return setEffectType1; } set { setEffectType1 = value; } }
    public int SetEffectOption1 { get { return setEffectOption1; } set { setEffectOption1 = value; } }
    public int SetEffectValue1 { get { return setEffectValue1; } set { setEffectValue1 = value; } }
    public int SetActiveCount2 { get { return setActiveCount2; } set { setActiveCount2 = value; } }
    public int SetEffectType2 { get { return setEffectType2; } set { setEffectType2 = value; } }
    public int SetEffectOption2 { get { return setEffectOption2; } set { setEffectOption2 = value; } }
    public int SetEffectValue2 { get { return setEffectValue2; } set { setEffectValue2 = value; } }
    public int SetActiveCount3 { get { return setActiveCount3; } set { setActiveCount3 = value; } }
    public int SetEffectType3 { get { return setEffectType3; } set { setEffectType3 = value; } }
    public int SetEffectOption3 { get { return setEffectOption3; } set { setEffectOption3 = value; } }
    public int SetEffectValue3 { get { return setEffectValue3; } set { setEffectValue3 = value; } }

	/// <summary>
	/// DB 캐싱정보 변조에 대한 체크를 수행한다.
	/// </summary>
	/// <returns>유효성 체크 성공/실패</returns>
	public static bool verifySecure() //SECURE_CHECK_METHOD
	{
		// The seed is the hash code of the class name XORed with a fixed constant, the same start
		// value that LoadFromCSV and RemoveAt use; a value built from a different seed would not
		// match.
		uint startValue = (uint)(typeof(l_SetItem).Name.GetHashCode() ^ 0xEDB88320);
		startValue = calcSecureHashed(startValue);

		// Returns true only when the refolded value equals the one kept since loading; because XOR
		// ignores order, the same rows in any order still match.
		return secureHashedValue == startValue;
	}

	/// <summary>
	/// Appends a row and folds its fields into the running value, so a later verifySecure still
	/// passes; List must already be set by LoadFromCSV, or the Add call fails on a null list after
	/// the value has already changed.
	/// </summary>
	public static void AddToForSecure(l_SetItem a_item)
	{
		secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
		l_SetItem.List.Add(a_item);
	}

	public static void RemoveAt(int idx)
	{
		List<l_SetItem> list = l_SetItem.List;

		// An index at or past Count is ignored silently; a negative index reaches List.RemoveAt,
		// which throws ArgumentOutOfRangeException.
		if (list.Count <= idx)
			return;

		list.RemoveAt(idx);

		// Instead of XORing the removed row back out, the value is rebuilt from the seed over the
		// remaining rows, which gives the same result verifySecure computes.
		secureHashedValue = (uint)(typeof(l_SetItem).Name.GetHashCode() ^ 0xEDB88320);
		secureHashedValue = calcSecureHashed(secureHashedValue);
	}

    /// <summary>
    /// 아이템 세트 옵션 list
    /// </summary>
	public static List<l_SetItem> List { get; set; }

	/// <summary>
	/// CSV 파일을 읽어서 리스트를 구성한다.
	/// </summary>
	public static void LoadFromCSV(string csv)
	{
		// Rows collect in a local list that is published only at the end, so List keeps the
		// previous table if parsing throws, though secureHashedValue has by then been reset and
		// partly refolded.
		List<l_SetItem> list = new List<l_SetItem>();

		using (StringReader br = new StringReader(csv))
		{
			string headerLine = br.ReadLine();

			Dictionary<string, int> posDic = new Dictionary<string, int>();

			var descValue = headerLine.Split(new char[] { ',' }).ToList();
			int i = 0;

			// Maps each header name to its column position; for example "Id,IsSetHelmet" gives
			// Id→0 and IsSetHelmet→1, so column order in the file is free. A repeated name keeps
			// its last position.
			descValue.ForEach(s => posDic[s] = i++);


			// secureHash 초기화
			secureHashedValue = (uint)(typeof(l_SetItem).Name.GetHashCode() ^ 0xEDB88320);

			while (true)
			{
				string line = br.ReadLine();
				// Reading stops at the end of the text or at the first empty line, and any rows
				// after a blank line are not loaded.
				if(line == null || line == string.Empty)
					break;

				l_SetItem row = new l_SetItem();
				// This is a plain split on commas with no quoting, so every cell must be a bare
				// number.
				SetFieldValues(row, posDic, line.Split(new char[] { ',' }));

				list.Add(row);
			}
		}

		l_SetItem.List = list;
	}
    /// <summary>
    /// 데이터의 무결성을 체크하여 변조여부 체크 
    /// </summary>
	private static uint calcSecureHashed(uint a_hashValue)
	{
		// Folds every row of List into the given start value; List must be non-null, so
		// verifySecure and RemoveAt work only after LoadFromCSV.
		List.ForEach(row =>
		{
			a_hashValue = calcSecureHashedRow(row, a_hashValue);
		});

		return a_hashValue;
	}

	/// <summary>
	/// Each column is looked up by header name, so a missing column throws KeyNotFoundException, a
	/// short line throws IndexOutOfRangeException, and a non-numeric or out-of-range cell makes
	/// Convert.ToInt32 throw.
	/// </summary>
	private static void SetFieldValues(l_SetItem row, Dictionary<string, int> posDic, string[] values)
	{

		row.Id = System.Convert.ToInt32(values[posDic["Id"]]);
		row.IsSetHelmet = System.Convert.ToInt32(values[posDic["IsSetHelmet"]]);
		// Each parsed value is XORed into the shared running value right after it is set, using
		// the same fields as calcSecureHashedRow; in the default unchecked context the cast keeps
		// the bits, so -1 folds in as 0xFFFFFFFF.
		secureHashedValue ^= (uint)row.IsSetHelmet;
		row.IsSetChest = System.Convert.ToInt32(values[posDic["IsSetChest"]]);
		secureHashedValue ^= (uint)row.IsSetChest;
		row.IsSetVambrace = System.Convert.ToInt32(values[posDic["IsSetVambrace"]]);
		secureHashedValue ^= (uint)row.IsSetVambrace;
		row.IsSetBoots = System.Convert.ToInt32(values[posDic["IsSetBoots"]]);
		secureHashedValue ^= (uint)row.IsSetBoots;
		row.IsSetAccessory = System.Convert.ToInt32(values[posDic["IsSetAccessory"]]);
		secureHashedValue ^= (uint)row.IsSetAccessory;
		row.SetActiveCount1 = System.Convert.ToInt32(values[posDic["SetActiveCount1"]]);
		secureHashedValue ^= (uint)row.SetActiveCount1;
		row.SetEffectType1 = System.Convert.ToInt32(values[posDic["SetEffectType1"]]);
		secureHashedValue ^= (uint)row.SetEffectType1;
		row.SetEffectOption1 = System.Convert.ToInt32(values[posDic["SetEffectOption1"]]);
		secureHashedValue ^= (uint)row.SetEffectOption1;
		row.SetEffectValue1 = System.Convert.ToInt32(values[posDic["SetEffectValue1"]]);
		secureHashedValue ^= (uint)row.SetEffectValue1;
		row.SetActiveCount2 = System.Convert.ToInt32(values[posDic["SetActiveCount2"]]);
		secureHashedValue ^= (uint)row.SetActiveCount2;
		row.SetEffectType2 = System.Convert.ToInt32(values[posDic["SetEffectType2"]]);
		secureHashedValue ^= (uint)row.SetEffectType2;
		row.SetEffectOption2 = System.Convert.ToInt32(values[posDic["SetEffectOption2"]]);
		secureHashedValue ^= (uint)row.SetEffectOption2;
		row.SetEffectValue2 = System.Convert.ToInt32(values[posDic["SetEffectValue2"]]);
		secureHashedValue ^= (uint)row.SetEffectValue2;
		row.SetActiveCount3 = System.Convert.ToInt32(values[posDic["SetActiveCount3"]]);
		secureHashedValue ^= (uint)row.SetActiveCount3;
		row.SetEffectType3 = System.Convert.ToInt32(values[posDic["SetEffectType3"]]);
		secureHashedValue ^= (uint)row.SetEffectType3;
		row.SetEffectOption3 = System.Convert.ToInt32(values[posDic["SetEffectOption3"]]);
		secureHashedValue ^= (uint)row.SetEffectOption3;
		row.SetEffectValue3 = System.Convert.ToInt32(values[posDic["SetEffectValue3"]]);
		secureHashedValue ^= (uint)row.SetEffectValue3;
	}

	/// <summary>
	/// Folds one row's 17 non-Id fields into a_hashValue by XOR. Because XOR is order-free, folding
	/// field by field while parsing gives the same total as folding whole rows here: with seed S
	/// and a row whose only nonzero field is IsSetHelmet=3, both give S^3.
	/// </summary>
	private static uint calcSecureHashedRow(l_SetItem row, uint a_hashValue)
	{
		a_hashValue ^= (uint)row.IsSetHelmet;
		a_hashValue ^= (uint)row.IsSetChest;
		a_hashValue ^= (uint)row.IsSetVambrace;
		a_hashValue ^= (uint)row.IsSetBoots;
		a_hashValue ^= (uint)row.IsSetAccessory;
		a_hashValue ^= (uint)row.SetActiveCount1;
		a_hashValue ^= (uint)row.SetEffectType1;
		a_hashValue ^= (uint)row.SetEffectOption1;
		a_hashValue ^= (uint)row.SetEffectValue1;
		a_hashValue ^= (uint)row.SetActiveCount2;
		a_hashValue ^= (uint)row.SetEffectType2;
		a_hashValue ^= (uint)row.SetEffectOption2;
		a_hashValue ^= (uint)row.SetEffectValue2;
		a_hashValue ^= (uint)row.SetActiveCount3;
		a_hashValue ^= (uint)row.SetEffectType3;
		a_hashValue ^= (uint)row.SetEffectOption3;
		a_hashValue ^= (uint)row.SetEffectValue3;

		return a_hashValue;
	}

	/// <summary>
	/// DB 캐싱정보 변조체크를 위한 HashValue
	/// </summary>
	private static uint secureHashedValue;
}
