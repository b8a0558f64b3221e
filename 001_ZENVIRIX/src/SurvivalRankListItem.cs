/*
 * Shows one player in the survival ranking list: photo and flag, arena grade color and number,
 * level and name (with or without guild), and whether the player is already out.
 * InitSurvivalRankListItem needs a non-null profile, because the setup methods read it without
 * checks. Elimination state comes from the survival manager's dead-user table, keyed by player
 * name. The own-row highlight compares player ids with the cached selected player.
 */
using System.Collections.Generic;
using UnityEngine;

public class SurvivalRankListItem : UIScrollListBase
{
	[SerializeField] UITexture tex_Photo		= default( UITexture );
    [SerializeField] UITexture tex_Flag 		= default( UITexture );
	[SerializeField] UITexture tex_GradeBG 	= default( UITexture );
	[SerializeField] UILabel label_Grade 		= default( UILabel ); 

	[SerializeField] GameObject obj_GuildOn		= default( GameObject );
	[SerializeField] GameObject obj_GuildOff	= default( GameObject );
	[SerializeField] UILabel label_LavelOnGuild	= default( UILabel ); 
	[SerializeField] UILabel label_NameOnGuild	= default( UILabel ); 
	[SerializeField] UILabel label_GuildNameOnGuild = default(UILabel);
	[SerializeField] UILabel label_Lavel		= default( UILabel ); 
	[SerializeField] UILabel label_Name		= default( UILabel );

    [SerializeField] GameObject obj_Dead = null;
    [SerializeField] UILabel label_Rank = null;
	[SerializeField] GameObject obj_OnGoingBattle = null;

	[SerializeField] GameObject obj_MeBG = null;
	[SerializeField] GameObject obj_OtherBG = null;

    private vt_Profile mProfileData;

    public void InitSurvivalRankListItem(vt_Profile profile)
    {
        mProfileData = profile;

        setting_Default();
        setting_Label();
        setting_Dead();
    }

    void setting_Default()
    {
        UIManager.I.GetPictureAndNationFlag(tex_Photo, tex_Flag, mProfileData);

        l_ArenaRank rankData = l_ArenaRank.List.Find(x => x.ArenaRankId == mProfileData.ArenaRank);
        // If the rank id has no table entry, both the grade background color and the grade label
        // stay as they were.
        if(rankData != null)
        {
			tex_GradeBG.color = NGUIText.ParseColor24(rankData.ArenaProfileColor, 0);
            label_Grade.text = mProfileData.ArenaRank.ToString();
        }
    }
    
    void setting_Label()
    {
        // A GuildId above zero picks the guild layout; zero or a negative value picks the plain
        // one.
        obj_GuildOn.SetActive(mProfileData.GuildId > 0);
        obj_GuildOff.SetActive(mProfileData.GuildId <= 0);

        if (mProfileData.GuildId > 0)
        {
            label_LavelOnGuild.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.LevelNum, mProfileData.Level);
            label_NameOnGuild.text = mProfileData.PlayerName;
            label_GuildNameOnGuild.text = mProfileData.GuildName;
        }
        else
        {
            label_Lavel.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.LevelNum, mProfileData.Level);
            label_Name.text = mProfileData.PlayerName;
        }
    }

	void setting_Dead()
	{ 
		// -1 means the player's name is not in the dead table. Any stored value of 0 or more
		// counts as dead and is shown as the rank; for example, an entry of 5 marks the player
		// dead with the label "5".
		int rank = -1;           
		if (SurvivalManager.I.DicDeadUser.ContainsKey(mProfileData.PlayerName))
            rank = SurvivalManager.I.DicDeadUser[mProfileData.PlayerName];

        bool bDead = rank > -1;

        obj_Dead.SetActive(bDead);
        // The label is written in both cases, so a living player's label holds "-1".
        label_Rank.text = rank.ToString();

		// The optional objects are null-checked, so a prefab can leave them unassigned.
		if (obj_OnGoingBattle != null)
			obj_OnGoingBattle.SetActive(!bDead);

		bool bMe = mProfileData.PlayerId == Cache.Me.SelectedPlayer.PlayerId ;

		if (obj_MeBG != null)
			obj_MeBG.SetActive( bMe);

		if (obj_OtherBG != null)
			obj_OtherBG.SetActive(!bMe);
	} 
}
