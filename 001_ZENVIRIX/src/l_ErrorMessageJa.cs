using System;
using System.ComponentModel.DataAnnotations;
using ZENVIRIX;
using UnityEngine;

// Code Type 은 다음을 엄수 합니다
// 같은 프로젝트가 서버와 클라이언트 양쪽에 존재하는 이유로 네임스페이스는 지정하지 않습니다

[Serializable]
[Table("l_ErrorMessageJa")]
public partial class l_ErrorMessageJa
{
	/// <summary>
	/// Row of the Japanese error message table. Both columns are text, so nothing feeds the
	/// checksum.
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
