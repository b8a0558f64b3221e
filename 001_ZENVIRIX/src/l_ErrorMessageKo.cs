/*
 * Holds one row of the l_ErrorMessageKo table, mapped by DataAnnotations attributes, with Id as an
 * application-supplied primary key; the helper part fills it from CSV.
 */
using System;
using System.ComponentModel.DataAnnotations;
using ZENVIRIX;
using UnityEngine;

// Code Type 은 다음을 엄수 합니다
// 같은 프로젝트가 서버와 클라이언트 양쪽에 존재하는 이유로 네임스페이스는 지정하지 않습니다

[Serializable]
[Table("l_ErrorMessageKo")]
public partial class l_ErrorMessageKo
{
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
	/// <summary>
	/// EnumCode is stored as text, with {comma} unescaped by the loader.
	/// </summary>
	[SerializeField]
	[PacketSerializeField]
	string enumCode;
	public string EnumCode
	{
		get { return enumCode; }
		set { enumCode = value; }
	}
	/// <summary>
	/// WindowType is the only field of this row that feeds the table checksum.
	/// </summary>
	[PacketSerializeField]
	[SerializeField]
	int windowType;
	public int WindowType
	{
		get { return windowType; }
		set { windowType = value; }
	}
	[PacketSerializeField]
	[SerializeField]
	string text;
	public string Text
	{
		get { return text; }
		set { text = value; }
	}
	[SerializeField]
	[PacketSerializeField]
	string titleText;
	public string TitleText
	{
		get { return titleText; }
		set { titleText = value; }
	}
}
