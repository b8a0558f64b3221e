/*
 * Shows a battle user's level, name and guild, moving the level and name labels vertically
 * depending on whether there is a guild name. SetData fills the labels and then calls
 * SetGuildDisplay, which can also be called on its own.
 */
using UnityEngine;

public class UiDisplayProfileLvNameGuild : MonoBehaviour 
{
	public UILabel LevelLabel ;
	public UILabel NameLabel;
	public UILabel GuildLabel; 

	/// <summary>
	/// Local y positions for the level and name labels, with and without a guild.
	/// </summary>
	public int namePosGuildOn; 
	public int namePosGuildOff;

	public void SetGuildDisplay(bool a_on)
	{
		Vector3 vLevel = LevelLabel.transform.localPosition;
		Vector3 vName = NameLabel.transform.localPosition;

		GuildLabel.gameObject.SetActive( a_on);
		 
		if(a_on)
		{
			// Only y changes, and both labels get the same value; x and z are kept.
			LevelLabel.transform.localPosition = new Vector3( vLevel.x , namePosGuildOn, vLevel.z );
			NameLabel.transform.localPosition = new Vector3( vName.x , namePosGuildOn, vName.z );
		}
		else
		{
			LevelLabel.transform.localPosition = new Vector3( vLevel.x , namePosGuildOff, vLevel.z );
			NameLabel.transform.localPosition = new Vector3( vName.x , namePosGuildOff, vName.z );		
		}
	}

	public void SetData(BattleUserInfo info)
	{
		LevelLabel.text = string.Format(LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.LEVEL_FORMAT_TYPE), info.Level); 
		NameLabel.text = info.PlayerName;
		GuildLabel.text = info.GuildName ;
		
		// A null or empty guild name hides the guild label.
		SetGuildDisplay( !string.IsNullOrEmpty( info.GuildName ) );
	}
}
