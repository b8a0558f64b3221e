using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using ZENVIRIX;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

[System.Serializable]
[Table("l_AiAccuracy")]
public class l_AiAccuracy
{
	// 최상위 설정
	[SerializeField]
	[PacketSerializeField]
	string hexId;

	// 설정 버전
	[SerializeField]
	[PacketSerializeField]
	int ver;

	// 착탄오차(미터). 유닛의 무기에 따라 weapon의 xx값이 대입된다. weapon xx가 -1이면 착탄오차 없음
	[SerializeField]
	[PacketSerializeField]
	int weapon;

	// 지형오차(미터). 유닛이 있는 지역의 첫번째 아레나 아이디 폴더(1001.아레나설정, 2001.숲지형설정, 3001.산지형설정, 4001.계곡지형설정, 5001.바위지형설정, 6001.평지설정, 7001.갈대설정, 8001.강설정, 9001.강설정, 10001.평지설정, 11001.계곡지형설정..)
	[SerializeField]
	[PacketSerializeField]
	int arena;

	// MonsterScript_TableData의 SubId 값
	[SerializeField]
	[PacketSerializeField]
	int subid;

	// 전체오차(미터). 유닛의 종류에 따라 Rider 또는 Unit에 있는 값
	[SerializeField]
	[PacketSerializeField]
	int total;

	// 적 머리 타겟 오차(미터)
	[SerializeField]
	[PacketSerializeField]
	int charHead;

	// 적 몸통 타겟 오차(미터)
	[SerializeField]
	[PacketSerializeField]
	int charBody;

	// 적 말 머리 타겟 오차(미터)
	[SerializeField]
	[PacketSerializeField]
	int horseHead;

	// 적 말 몸통 타겟 오차(미터)
	[SerializeField]
	[PacketSerializeField]
	int horseBody;

	// pvp 위치 오차(미터)
	[SerializeField]
	[PacketSerializeField]
	int pvpWeak;


	/// <summary>
	/// Built while loading; verifySecure recomputes it from the rows in List and compares.
	/// </summary>
	static uint secureHashedValue = 0;
    public static bool verifySecure()
    {

		// Each int field is XORed in, so changing any loaded value after load changes the result
		// and the check fails. XOR ignores order, and two equal changes cancel out.
		uint hashValue = 3988292384 ^ (uint)typeof( l_AiAccuracy ).Name.GetHashCode() ;
		return ( secureHashedValue == calcSecureHashed( hashValue )) ;
    }


	// 최상위 설정
	[DatabaseGenerated(DatabaseGeneratedOption.None)]
	[Column(Order = 0), Key]
	public string HexId
	{
		get { return hexId; }
		set { hexId = value; }
	}


	// 설정 버전
	public int Ver
	{
		get { return ver; }
		set { ver = value; }
	}


	// 착탄오차(미터). 유닛의 무기에 따라 weapon의 xx값이 대입된다. weapon xx가 -1이면 착탄오차 없음
	public int Weapon
	{
		get { return weapon; }
		set { weapon = value; }
	}


	// 지형오차(미터). 유닛이 있는 지역의 첫번째 아레나 아이디 폴더(1001.아레나설정, 2001.숲지형설정, 3001.산지형설정, 4001.계곡지형설정, 5001.바위지형설정, 6001.평지설정, 7001.갈대설정, 8001.강설정, 9001.강설정, 10001.평지설정, 11001.계곡지형설정..)
	public int Arena
	{
		get { return arena; }
		set { arena = value; }
	}


	// MonsterScript_TableData의 SubId 값
	public int Subid
	{
		get { return subid; }
		set { subid = value; }
	}


	// 전체오차(미터). 유닛의 종류에 따라 Rider 또는 Unit에 있는 값
	public int Total
	{
		get { return total; }
		set { total = value; }
	}


	// 적 머리 타겟 오차(미터)
	public int CharHead
	{
		get { return charHead; }
		set { charHead = value; }
	}


	// 적 몸통 타겟 오차(미터)
	public int CharBody
	{
		get { return charBody; }
		set { charBody = value; }
	}


	// 적 말 머리 타겟 오차(미터)
	public int HorseHead
	{
		get { return horseHead; }
		set { horseHead = value; }
	}


	// 적 말 몸통 타겟 오차(미터)
	public int HorseBody
	{
		get { return horseBody; }
		set { horseBody = value; }
	}


	// pvp 위치 오차(미터)
	public int PvpWeak
	{
		get { return pvpWeak; }
		set { pvpWeak = value; }
	}


	public static List<l_AiAccuracy> List { get; set; }

	public static void LoadFromCSV(string csv)
	{
		var items = new List<l_AiAccuracy>();
		using(StringReader reader = new StringReader(csv))
		{
			// Header names map to column positions, so columns may come in any order but every
			// named field must be present.
			string headerMessage = reader.ReadLine();
			Dictionary<string, int> posDic = new Dictionary<string, int>();
			int fieldPos = 0;

			// get headers
			headerMessage.Split(new char[] { ',' }).ToList().ForEach(s => posDic[s] = fieldPos++);

			secureHashedValue = 3988292384 ^ (uint)typeof( l_AiAccuracy ).Name.GetHashCode() ;
			while(true)
			{
				var recordStr = reader.ReadLine();
				// An empty line ends the table, so rows after a blank line are never read.
				if(string.IsNullOrEmpty(recordStr))
					break;
				
				var item = new l_AiAccuracy();
				SetFieldValues(item, posDic, recordStr.Split(new char[] { ',' }));
				items.Add(item);
			}
		}

		List = items;
	}

	static void SetFieldValues(l_AiAccuracy row, Dictionary<string, int> posDic, string[] values)
	{

		// Commas inside the id are written as {comma} in the CSV and restored here.
		row.hexId = values[posDic["hexId"]].Replace("{comma}", ",");

		// A non-numeric cell throws FormatException and stops the whole load.
		row.ver = Convert.ToInt32(values[posDic["ver"]]);
		secureHashedValue ^= (uint)row.ver;

		row.weapon = Convert.ToInt32(values[posDic["weapon"]]);
		secureHashedValue ^= (uint)row.weapon;

		row.arena = Convert.ToInt32(values[posDic["arena"]]);
		secureHashedValue ^= (uint)row.arena;

		row.subid = Convert.ToInt32(values[posDic["subid"]]);
		secureHashedValue ^= (uint)row.subid;

		row.total = Convert.ToInt32(values[posDic["total"]]);
		secureHashedValue ^= (uint)row.total;

		row.charHead = Convert.ToInt32(values[posDic["charHead"]]);
		secureHashedValue ^= (uint)row.charHead;

		row.charBody = Convert.ToInt32(values[posDic["charBody"]]);
		secureHashedValue ^= (uint)row.charBody;

		row.horseHead = Convert.ToInt32(values[posDic["horseHead"]]);
		secureHashedValue ^= (uint)row.horseHead;

		row.horseBody = Convert.ToInt32(values[posDic["horseBody"]]);
		secureHashedValue ^= (uint)row.horseBody;

		row.pvpWeak = Convert.ToInt32(values[posDic["pvpWeak"]]);
		secureHashedValue ^= (uint)row.pvpWeak;

	}

	static uint calcSecureHashed( uint a_hashValue )
	{

		// List must be loaded before this runs, or the call throws.
		List.ForEach(row => {
			a_hashValue ^= (uint)row.ver;
			a_hashValue ^= (uint)row.weapon;
			a_hashValue ^= (uint)row.arena;
			a_hashValue ^= (uint)row.subid;
			a_hashValue ^= (uint)row.total;
			a_hashValue ^= (uint)row.charHead;
			a_hashValue ^= (uint)row.charBody;
			a_hashValue ^= (uint)row.horseHead;
			a_hashValue ^= (uint)row.horseBody;
			a_hashValue ^= (uint)row.pvpWeak;
		});

		return a_hashValue;
	}

}
