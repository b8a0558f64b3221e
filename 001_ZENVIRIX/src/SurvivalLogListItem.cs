/*
 * Shows one survival battle log entry: either a kill message in one of two layouts or a time-out
 * warning, followed by an alpha fade. InitSurvivalLog stores the message and then sets up objects,
 * labels and the tween, in that order.
 */
using UnityEngine;

public class SurvivalLogListItem : UIScrollListBase {
	[SerializeField] GameObject obj_Type1 = null;
	[SerializeField] GameObject obj_Type2 = null;
	[SerializeField] GameObject obj_Type3 = null;

	[SerializeField] UILabel label_Type1AttackerName = null;
	[SerializeField] UILabel label_Type1VictimName = null;
	[SerializeField] UILabel label_Type2VictimName = null;
	[SerializeField] UILabel label_Message = null;

	[SerializeField] TweenAlpha tween_Alpha = null;

	BattleSurvivalMessage survivalLog = null;

	public void InitSurvivalLog(BattleSurvivalMessage message)
	{
		survivalLog = message;

		setting_Obj();
		setting_Label();
		setting_Tween();
	}

	void setting_Tween()
	{
		if(tween_Alpha != null)
		{
			// Resetting before PlayForward makes a reused row restart the fade from the beginning.
			tween_Alpha.ResetToBeginning();
			tween_Alpha.PlayForward();
		}
	}

	void setting_Obj()
	{
		// A null or empty SenderName counts as an NPC kill, which picks the layout that shows only
		// the victim's name.
		bool bAttackerIsNPC = string.IsNullOrEmpty(survivalLog.SenderName);
		
		obj_Type1.SetActive(survivalLog.MsgType == ESurvivalToastMsg.KillMsg && !bAttackerIsNPC);
		obj_Type2.SetActive(survivalLog.MsgType == ESurvivalToastMsg.KillMsg && bAttackerIsNPC);
		// Any other MsgType leaves all three layouts hidden.
		obj_Type3.SetActive(survivalLog.MsgType == ESurvivalToastMsg.TimeMsg);
	}

	void setting_Label()
	{
		bool bAttackerIsNPC = string.IsNullOrEmpty(survivalLog.SenderName);
		
		switch (survivalLog.MsgType)
		{
		case ESurvivalToastMsg.KillMsg:
			if(bAttackerIsNPC)
				label_Type2VictimName.text = survivalLog.TargetName;
			else
			{
				label_Type1AttackerName.text = survivalLog.SenderName;
				label_Type1VictimName.text = survivalLog.TargetName;
			}
			break;
		case ESurvivalToastMsg.TimeMsg:
			// TargetName is passed as the format argument of the time-out text.
			label_Message.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.SurvivalTimeOutWarning , survivalLog.TargetName);
			break;
		}
	}
}
