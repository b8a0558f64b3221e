/*
 * Shows the level-up popup for the selected player. LevelupInfo fills the level labels from the
 * player's current level and fills the stat point label from the matching level table entry. It
 * reports milestone levels to the marketing tool and starts a coroutine that closes the popup
 * after three seconds. Closing runs the base close and then the callback that LevelupInfo stored.
 */
using UnityEngine;
using System.Collections;
using System;

public class LevelUpPopup : BasePopupForm
{

    [SerializeField] UILabel _LabelLv;
    [SerializeField] UILabel _LabelLvShadow;
	[SerializeField]
	UILabel _LabelPassivePoint;
    
    public override EFormType Type
    {
        get { return EFormType.LevelUpPopup; }
    }

    Action onCallbackClose;
	/// <summary>
	/// Call this before the popup closes, because it sets the callback that OnClose invokes. The
	/// level shown comes from the cached selected player, not from prevLv.
	/// </summary>
	public void LevelupInfo (BodyType body,int prevLv,Action close = null)
	{
		onCallbackClose =  close;
		var afterLv = Cache.Me.SelectedPlayer.Level;
        
       
        
        var info = l_Character.List.Find(x=>x.Level == afterLv);
        _LabelLv.text = afterLv.ToString();  
        _LabelLvShadow.text = afterLv.ToString();  
    
	    // If the table has no row for this level, the stat point label keeps whatever text it
	    // already had.
	    if (info != null)
	    {
            _LabelPassivePoint.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.LvupPopup_01, info.GiveStatPoint);
	    }
        
       
        ReportMarketingAdjustLevel(afterLv);
        // Three seconds after showing, WaitClose calls OnClose without any user action.
        StartCoroutine(WaitClose(3));
    }

    public override void OnClose()
    { 
        // The base close runs first, then the stored callback; a null callback is skipped.
        base.OnClose();
        if(onCallbackClose != null)
            onCallbackClose();
    }

    public IEnumerator WaitClose(float sec)
    {
        yield return new WaitForSeconds(sec);
        OnClose();
        yield return null;
    }
    
    private void ReportMarketingAdjustLevel(int afterLv)
    {
        MarketingBase.ActionName action;

        // Only levels 3, 5 and the multiples of 5 from 10 to 50 send an event. For example, level
        // 12 falls to default and returns without reporting.
        switch (afterLv)
        {
            case 3:
                action = MarketingBase.ActionName.Level3;
                break;
            case 5:
                action = MarketingBase.ActionName.Level5;
                break;
            case 10:
                action = MarketingBase.ActionName.Level10;
                break;
            case 15:
                action = MarketingBase.ActionName.Level15;
                break;
            case 20:
                action = MarketingBase.ActionName.Level20;
                break;
            case 25:
                action = MarketingBase.ActionName.Level25;
                break;
            case 30:
                action = MarketingBase.ActionName.Level30;
                break;
            case 35:
                action = MarketingBase.ActionName.Level35;
                break;
            case 40:
                action = MarketingBase.ActionName.Level40;
                break;
            case 45:
                action = MarketingBase.ActionName.Level45;
                break;
            case 50:
                action = MarketingBase.ActionName.Level50;
                break;

            default:
                return;
        }

        MarketingToolManager.Instance.UserAction(action);
    }
};
