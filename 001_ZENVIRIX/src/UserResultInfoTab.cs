/*
 * Shared result-screen tab for PVP, raid, survival and PVE. MakeInfoTab allocates the prefab for
 * the battle type and outcome. SetCommonInfo fills the time, name, buffs, level and experience
 * bar, and StartAnimation lets a caller wait until the tab's animation ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UIHelp;

public class UserResultInfoTab : MonoBehaviour
{
	public UILabel lvLabel = null;
    public UILabel nameLabel = null;
    public UILabel guildLabel = null;
    public UISlider expSlider = null;
	public UILabel expPercentLabel = null;
	
	public UILabel timeLabel = null;

	public UIDraggablePanel2 BuffScroll = null;

	public AnimationWrapper animWrapper;

	public static UserResultInfoTab MakeInfoTab(BaseResultForm.BattleType type, bool isWin, GameObject parent)
	{
		string tabName = string.Empty;

		if(type == BaseResultForm.BattleType.PVP)
		{
			tabName = isWin ? "PVPWin2" : "PVPLose2";
        }
		else if(type == BaseResultForm.BattleType.RAID)
		{
			tabName = isWin ? "RaidWin2" : "RaidLose2";
		}
        else if(type == BaseResultForm.BattleType.SURVIVAL)
        {
			tabName = isWin ? "SurvivalPVPWin2" : "SurvivalPVPLose2";
        }
		else
		{
			// Any other battle type uses the PVE prefabs.
			tabName = isWin ? "PVEWin2" : "PVELose2";
        }

        GameObject jointObj = GameObjectAllocator.Allocate(tabName, "commonui.assetbundle", parent);
        return jointObj.GetComponent<UserResultInfoTab>();
    }

	public IEnumerator StartAnimation()
	{
		animWrapper.Play();
		while(animWrapper.IsPlaying)
		{
			yield return null;
		}
	}

	public void SetCommonInfo(float time, int prevLv, int prevExp, List<Buff> buffItems = null)
	{
		if(timeLabel != null)
			timeLabel.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.RecordTime, (int)(time / 60), (int)(time % 60));

        if (nameLabel != null) 
			nameLabel.text = UIHelper.GetMyNationalAthleteName();

        if (guildLabel != null)
            guildLabel.gameObject.SetActive(false);

        if (buffItems != null)
		{
			int buffItemCount = buffItems.Count;

            if (BuffScroll != null)
			{
                // Each scroll cell gets its buff and the server time offset.
                BuffScroll.Init(buffItemCount, (item, index) =>
				{
					if(index >= 0)
					{
                        BuffItem _buffItem = item.Target.GetComponent<BuffItem>();
						_buffItem.SetBuffItem(buffItems[index], Cache.Me.ServerTimeInterval);
                    }
				});
            }
        }

		OnChangeLevel(prevLv);
		// The experience ratio uses the requirement of prevLv, the same level shown above.
		SetSliderAndLabel(expSlider, expPercentLabel, prevExp, l_Character.GetNeedExp(prevLv), true);
    }

	public void SetSliderAndLabel(UISlider slider, UILabel label, float value, int maxValue, bool usePercentLabel)
	{
		if(slider != null)
		{
			// A zero maximum gives 0 instead of dividing by zero.
			if(maxValue != 0)
				slider.value = value / maxValue;
			else
				slider.value = 0.0f;

			if(label != null)
			{
				// The label always shows ratio times 100: 0.4567 prints "45.67%" in percent mode
				// and 0.05 prints "05.00%"; otherwise the number has no sign. Nothing is written
				// when slider is null.
				string formatString = usePercentLabel ? "{0:00.00}%" : "{0}";
				label.text = string.Format(formatString, slider.value * 100.0f);
			}
		}
	}

	public void OnChangeLevel(int level)
    {
        if (lvLabel != null)
            lvLabel.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.LevelNum, level);
    }
}
