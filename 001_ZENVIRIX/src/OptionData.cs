using System;
using System.Xml.Serialization;

/// <summary>
/// What OptionInfo keeps in its XML option file: the game settings, the file's format Version,
/// the replay record version last seen, and whether the player has confirmed the language.
/// </summary>
[Serializable]
public class OptionData
{
	[XmlAttribute( "Version" )]
	public int Version { get; set; }

	[XmlAttribute( "RecordVersion" )]
	public int RecordVersion { get; set; }

	[XmlAttribute( "ConfirmLang" )]
	public bool ConfirmLang { get; set; }

	[XmlElement( "GameInfo" )]
	public GameInfo GameInfo { get; set; }

	public OptionData()
	{
		GameInfo = new GameInfo();
	}
}
