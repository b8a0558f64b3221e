/*
 * Info tab for a PVP defeat. Awake hides the optional arena point, preseason, lost-streak and star
 * objects, and PVPLoseInfo turns on the ones that apply. In preseason it shows the remaining time
 * as zero-padded hours and minutes; otherwise it counts the arena point label up from 0. A clear
 * rank of 1 shows the star with highlighted text, other ranks use the notice style, and a positive
 * winning streak shows the lost-streak message.
 */
using UnityEngine;
using System;
using UIHelp;

public class LoseResultInfoTabForPVP : UserResultInfoTab
{    
	public UILabel PvpWinningStreakFailLabel;
	public GameObject PvpComboFailObj;

    public GameObject StarObj;
    public UILabel StarInfoLabel;
	public UISprite StarInfoSprite;

    public GameObject ArenaPointObj;
    public UILabelCounting ArenaPointLabelCounting;

    public GameObject PreseasonObj;
    public UILabel PreseasonRemainTimeLabel;

    public GameObject infoObject;
	public GameObject rewardObject;
	//bot
	vt_Profile enemy;
	bool todo_bot;

    void Awake()
    {
        if (ArenaPointObj != null)
        {
            ArenaPointObj.SetActive(false);
        }
        
        if (PreseasonObj != null)
        {
            PreseasonObj.SetActive(false);
        }
        if (PvpComboFailObj != null)
        {
            PvpComboFailObj.SetActive(false);
        }
        if( StarObj != null)
        {
            StarObj.SetActive(false);
        }
		// Uses UnityEngine.Object's bool conversion, which is false when the sprite is unassigned.
		if(StarInfoSprite)
		{
			StarInfoSprite.gameObject.SetActive(false);
		}
    }

    public void PVPLoseInfo(int clearRank, int winningStreakCount, int arenaPoint, bool preseason, DateTime preseasonRemainTime, vt_Profile enemyProfile, bool enemy_is_bot)
    {
		enemy = enemyProfile;
		todo_bot = enemy_is_bot;
        if (preseason)
        {
            PreseasonObj.SetActive(true);
			// Measured against server time. TimeSpan.Hours drops whole days, so 1 day and 2 hours
			// shows as 02.
			System.TimeSpan restTime = preseasonRemainTime.Subtract(UIHelper.GetNowServerTime());

			string hour = restTime.Hours.ToString();
			string min = restTime.Minutes.ToString();

			// Pads single digits: 5 hours and 7 minutes become 05 and 07.
			if( restTime.Hours < 10 )
				hour = '0'+ hour;

			if( restTime.Minutes < 10 )
				min = '0' + min;

            PreseasonRemainTimeLabel.text = StringUtilEx.Replace(UIHelper.GetLocalSwitchUI(UI_MESSAGE.HHMM), new { Param1 = hour, Param2 = min });
        }
        else
        {
            // Only one of the preseason and arena point objects is shown; the count runs from 0 to
            // the points awarded.
            ArenaPointObj.SetActive(true);
            ArenaPointLabelCounting.OriginValue = 0;
            ArenaPointLabelCounting.ChangeValue = arenaPoint;
        }

        // A clear rank of 1 is the only case that turns on the star objects.
        if (clearRank == 1)
        {
            StarObj.SetActive(true);
			StarInfoSprite.gameObject.SetActive(true);
			StarInfoLabel.text = string.Format("{0}", string.Format(UIHelper.GetLocalSwitchUI(UI_MESSAGE.HighlightString), UIHelper.GetLocalSwitchUI(UI_MESSAGE.BattleResultRank2)));
        }
        else
        {
			StarInfoLabel.text = string.Format("{0}", string.Format(UIHelper.GetLocalSwitchUI(UI_MESSAGE.NoticeString), UIHelper.GetLocalSwitchUI(UI_MESSAGE.BattleResultRank2)));
        }

        if (winningStreakCount > 0)
        {
            PvpComboFailObj.SetActive(true);
			// The message receives the streak plus one; for example, a streak of 3 passes 4.
			PvpWinningStreakFailLabel.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.ComboFail, (winningStreakCount + 1) );
        }
        else
        {
            PvpComboFailObj.SetActive(false);
        }
    }
}
