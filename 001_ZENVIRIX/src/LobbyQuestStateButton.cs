/*
 * Shows the current quest on a lobby button and refreshes it each time the button is enabled. One
 * of two UI strings is picked by quest state, and the title shows progress counts.
 */
using UnityEngine;
using UIHelp;

public class LobbyQuestStateButton : MonoBehaviour
{
	[SerializeField] private UILabel StateLabel;	
	[SerializeField] private UILabel QuestTitle;

	private void OnEnable()
	{
		UpdateQuest();
	}

	public void UpdateQuest()
	{
		vv_Quest		tCurrentQuest	= QuestHelper.GetCurrentQuest();
		QUEST_STATE		state			= QuestHelper.GetCurrentQuestState();
		Quest			tQuest			= LocalSwitch.GetQuestMessage(tCurrentQuest.QuestId);

        if (state == QUEST_STATE.NOTICE || state == QUEST_STATE.FINISH)
        {
            StateLabel.text = LocalSwitch.GetLocalUIString(889);
        }
        else
        {
            StateLabel.text = LocalSwitch.GetLocalUIString(888);
        }

		// The localized suffix is appended to the quest name, and the combined string is used as
		// the format pattern, with CurrentCount as argument 0 and GoalCount as argument 1.
		string	tTemp	= tQuest.QuestName + " ";

		tTemp += LocalSwitch.GetLocalUIString(1585);
		QuestTitle.text = string.Format( tTemp, tCurrentQuest.CurrentCount, tCurrentQuest.GoalCount );
	}
}
