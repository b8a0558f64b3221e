/*
 * Loads a table of Id and Name text rows from comma-separated text into the shared static List,
 * turning the {comma} token in Name back into a comma. The integrity members follow the common
 * pattern: LoadFromCSV seeds secureHashedValue from the type name, AddToForSecure and RemoveAt
 * keep it current, and verifySecure refolds List from the same seed and compares.
 * calcSecureHashedRow folds no fields, so the value remains the seed. All other static members use
 * List, so LoadFromCSV must run first.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;
using ZENVIRIX;
using UnityEngine;

using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

/// <summary>
/// 세트아이템효과일본어
/// </summary>
[System.Serializable]
[Table("l_SetItemMessageJa")]
public class l_SetItemMessageJa // 세트아이템효과일본어
{
    /// <summary>
    /// Unity serializes these private backing fields, and the public properties forward to them.
    /// </summary>
    [PacketSerializeField]
    [SerializeField]
    private int id;
    [PacketSerializeField]
    [SerializeField]
    private string name;



    /// <summary>
    /// Id is the key, with values given by the data and not generated by the database.
    /// </summary>
    [DatabaseGenerated(DatabaseGeneratedOption.None)]
    [Key]
    [Column(Order=0)]
    public int Id { get { return id; } set { id = value; } }
    public string Name { get { return name; } set { name = value; } }

	/// <summary>
	/// DB 캐싱정보 변조에 대한 체크를 수행한다.
	/// </summary>
	/// <returns>유효성 체크 성공/실패</returns>
	public static bool verifySecure() //SECURE_CHECK_METHOD
	{
		// The start value is built exactly as in LoadFromCSV; since rows fold nothing,
		// verifySecure passes once the table has loaded.
		uint startValue = (uint)(typeof(l_SetItemMessageJa).Name.GetHashCode() ^ 0xEDB88320);
		startValue = calcSecureHashed(startValue);

		return secureHashedValue == startValue;
	}

	public static void AddToForSecure(l_SetItemMessageJa a_item)
	{
		// The row is added to List, which stays null until LoadFromCSV assigns it.
		secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
		l_SetItemMessageJa.List.Add(a_item);
	}

	public static void RemoveAt(int idx)
	{
		List<l_SetItemMessageJa> list = l_SetItemMessageJa.List;

		// An index that is too large is ignored, but a negative index throws from List.RemoveAt.
		if (list.Count <= idx)
			return;

		list.RemoveAt(idx);

		secureHashedValue = (uint)(typeof(l_SetItemMessageJa).Name.GetHashCode() ^ 0xEDB88320);
		secureHashedValue = calcSecureHashed(secureHashedValue);
	}

    /// <summary>
    /// 세트아이템효과일본어 list
    /// </summary>
	public static List<l_SetItemMessageJa> List { get; set; }

	/// <summary>
	/// CSV 파일을 읽어서 리스트를 구성한다.
	/// </summary>
	public static void LoadFromCSV(string csv)
	{
		List<l_SetItemMessageJa> list = new List<l_SetItemMessageJa>();

		using (StringReader br = new StringReader(csv))
		{
			string headerLine = br.ReadLine();

			Dictionary<string, int> posDic = new Dictionary<string, int>();

			var descValue = headerLine.Split(new char[] { ',' }).ToList();
			int i = 0;

			// The header row becomes a name-to-index map, so column order does not matter; a
			// repeated name keeps its last index.
			descValue.ForEach(s => posDic[s] = i++);


			// secureHash 초기화
			secureHashedValue = (uint)(typeof(l_SetItemMessageJa).Name.GetHashCode() ^ 0xEDB88320);

			while (true)
			{
				string line = br.ReadLine();
				// The loop ends at the end of the text or at the first blank line.
				if(line == null || line == string.Empty)
					break;

				l_SetItemMessageJa row = new l_SetItemMessageJa();
				SetFieldValues(row, posDic, line.Split(new char[] { ',' }));

				list.Add(row);
			}
		}

		l_SetItemMessageJa.List = list;
	}
    /// <summary>
    /// 데이터의 무결성을 체크하여 변조여부 체크 
    /// </summary>
	private static uint calcSecureHashed(uint a_hashValue)
	{
		List.ForEach(row =>
		{
			a_hashValue = calcSecureHashedRow(row, a_hashValue);
		});

		return a_hashValue;
	}

	private static void SetFieldValues(l_SetItemMessageJa row, Dictionary<string, int> posDic, string[] values)
	{

		row.Id = System.Convert.ToInt32(values[posDic["Id"]]);
		// Because every comma splits the line, commas in Name are written as {comma} and restored
		// here: "X{comma} Y" becomes "X, Y". A missing Name header throws KeyNotFoundException.
		row.Name = values[posDic["Name"]].Replace("{comma}", ",");
	}

	/// <summary>
	/// Leaves a_hashValue as given, so these rows never alter the integrity value.
	/// </summary>
	private static uint calcSecureHashedRow(l_SetItemMessageJa row, uint a_hashValue)
	{
		return a_hashValue;
	}

	/// <summary>
	/// DB 캐싱정보 변조체크를 위한 HashValue
	/// </summary>
	private static uint secureHashedValue;
}
