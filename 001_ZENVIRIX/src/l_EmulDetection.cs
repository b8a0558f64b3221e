using System;
using System.ComponentModel.DataAnnotations;
using ZENVIRIX;
using UnityEngine;

// Code Type 은 다음을 엄수 합니다
// 같은 프로젝트가 서버와 클라이언트 양쪽에 존재하는 이유로 네임스페이스는 지정하지 않습니다

[Serializable]
[Table("l_EmulDetection")]
public partial class l_EmulDetection
{
	/// <summary>
	/// Row of the l_EmulDetection table; Id is the key column and is stored as given, never
	/// generated. Only numeric columns would feed the table checksum, and Code is text.
	/// </summary>
	[PacketSerializeField]
	[SerializeField]
	int id;
	[Key]
	[Column(Order=0), DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
	public int Id
	{
		get { return id; }
		set { id = value; }
	}
	[SerializeField]
	[PacketSerializeField]
	string code;
	public string Code
	{
		get { return code; }
		set { code = value; }
	}
}
