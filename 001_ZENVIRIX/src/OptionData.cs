using System;
using System.Xml.Serialization;

/// <summary>
/// 옵션 파일(option_android.txt)의 내용: the game settings (GameInfo), the file format version
/// (4 now), the version of the saved battle records, and whether the player has confirmed the
/// language.
/// </summary>
[Serializable]
public class OptionData
{
	[XmlElement( "GameInfo" )]
	public GameInfo GameInfo { get; set; }

	[XmlAttribute( "Version" )]
	public int Version { get; set; }

	[XmlAttribute( "RecordVersion" )]
	public int RecordVersion { get; set; }

	[XmlAttribute( "ConfirmLang" )]
	public bool ConfirmLang { get; set; }

	public OptionData()
	{
		GameInfo = new GameInfo();
	}
}
