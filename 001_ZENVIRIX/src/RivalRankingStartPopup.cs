/*
 * Shows a popup that counts down to the start of a rival ranking and shows the player count out of
 * a configured maximum. Init measures the time left against server time, stores the target time
 * and loads the localized countdown template. Update then recomputes the remaining span each frame
 * while seconds remain, fills hours, minutes and seconds into the template, and stops once the
 * span reaches zero. Closing runs the base close and then the optional callback.
 */
using UnityEngine;
using System;


public class RivalRankingStartPopup : BasePopupForm 
{
	public UILabel RemainTimeLabel;
	public UILabel PlayerCountLabel;
	
	/// <summary>
	/// Seconds left at the last refresh. Zero or less stops Update from recomputing, and an
	/// unchanged value skips relabeling.
	/// </summary>
	private double TotalSeconds = 0.0;
	private DateTime RemainDateTime;
	private bool RefreshRemainTime = true;
	private string StartTimeStr = string.Empty;
	
	public Action OnCloseCallback;
	
	#region BaseForm property
	public override EFormType Type { get { return EFormType.RivalRankingStartPopup; } }
	public override BaseForm.E_STYLE Style { get { return BaseForm.E_STYLE.POPUP; } }
	#endregion
	
	#region MonoBehaviour Method
	void Awake()
	{
	}
	
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		UpdateRemainTime();
	}
	#endregion
	
	void UpdateRemainTime()
	{
		if(TotalSeconds > 0.0)
		{
			CalcRemainTime();
		}
	}
	
	void CalcRemainTime()
	{	
		TimeSpan diffTimeSpan = RemainDateTime.Subtract(UIHelp.UIHelper.GetNowServerTime());
		
		if(diffTimeSpan.TotalSeconds > 0 && TotalSeconds != diffTimeSpan.TotalSeconds)
		{
			TotalSeconds = diffTimeSpan.TotalSeconds;
			
			string hour = diffTimeSpan.Hours.ToString();
			string minute = diffTimeSpan.Minutes.ToString();
			string second = diffTimeSpan.Seconds.ToString();
					
			// Minutes and seconds get a leading zero, while hours stay unpadded; a span of 1:05:07
			// gives "1", "05", "07".
			if(diffTimeSpan.Seconds < 10)	second = '0' + second;	
			if(diffTimeSpan.Minutes < 10)	minute = '0' + minute;

			RemainTimeLabel.text = StringUtilEx.Replace(StartTimeStr
				, new MKeyValue<string, string, string>(hour, minute, second));
		}else if(diffTimeSpan.TotalSeconds <= 0)
		{
			this.TotalSeconds = 0.0;
		}
	}
	
	public void Init(System.DateTime remainTime, int totalPlayerCount)
	{
		TimeSpan diffTimeSpan = remainTime.Subtract(UIHelp.UIHelper.GetNowServerTime());
		this.TotalSeconds = diffTimeSpan.TotalSeconds;
		this.RemainDateTime = remainTime;
		
		StartTimeStr = LocalSwitch.GetLocalUIString((int)UI_MESSAGE.RivalRanking_Start_RemainTime);
		
		int maxMember = l_SystemVariable.GetData<int>("RivalRankingMaxMember");
		
		PlayerCountLabel.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.RivalRanking_Start_Member
			, totalPlayerCount, maxMember);
	}
	
	public override void OnClose ()
	{
		base.OnClose ();
	
		if(OnCloseCallback != null)
		{
			OnCloseCallback();
		}
	}
}
