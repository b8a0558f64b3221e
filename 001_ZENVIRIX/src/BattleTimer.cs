/*
 * Counts down a battle clock and draws it as an "MM:SS" label plus a two-digit hundredths label,
 * with a caution display in the last minute. StartTimer records the start time and the timeout
 * delegate. Update recomputes the remaining time each frame and, on reaching zero, stops the timer
 * and invokes the delegate. Pausing folds the remaining time into m_TotalTime, and resuming resets
 * m_StartTime, so elapsed time is always measured from the last resume. m_savedTotalTime keeps the
 * configured total, so mResultTime can report time used across pauses.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class BattleTimer : MonoBehaviour
{
	public bool IsTimerStarted;
	/// <summary>
	/// This is the budget remaining since m_StartTime, not the original total; DoGamePause
	/// overwrites it.
	/// </summary>
	public float m_TotalTime = 180;
	private float m_savedTotalTime = 180;
	public float m_StartTime;
	public bool endlesstime;
	
	public UILabel m_TimerText;
	public UILabel m_SmallTimerText;
	public UILabel m_CautionTimerText;
	public UILabel m_CautionSmallTimerText;
	
	public GameObject GameOver01;
	public GameObject GameOver02;
	
	System.Text.StringBuilder m_textBuilder = new System.Text.StringBuilder();
	System.Text.StringBuilder m_smallTextBuilder = new System.Text.StringBuilder();
	/// <summary>
	/// Digit lookup table; indexes must be 0–9, which the checks in Update guard against.
	/// </summary>
	private static string s_charMap = "0123456789";
	
	private Color firstTopColor;
	private Color firstBottomColor;
	
	private Color lastTopColor;
	private Color lastBottomColor;
	
	private TweenAlpha tweenalpha;
	private TweenScale tweenscale;
	
	private int lastsecond;

	/// <summary>
	/// Saved total minus remaining time; for example, a 180 total with 45.5 left gives 134.5.
	/// leftTime changes only in Update, so the value holds still once the timer stops.
	/// </summary>
	public float mResultTime
	{
		get
		{
			return m_savedTotalTime - leftTime;
		}
	}

	void Awake()
	{
		firstTopColor		= m_TimerText.gradientTop;
		firstBottomColor	= m_TimerText.gradientBottom;
		
		lastTopColor = m_CautionTimerText.gradientTop;
		lastBottomColor = m_CautionTimerText.gradientBottom;

		tweenalpha = m_CautionTimerText.GetComponent<TweenAlpha>();
		tweenscale = m_CautionTimerText.GetComponent<TweenScale>();
		
		m_CautionTimerText.gameObject.SetActive(false);
		m_CautionSmallTimerText.gameObject.SetActive(false);

		// Fixed layout: characters 0–1 are minutes, 2 is the colon, 3–4 are seconds and 5 is a NUL
		// char; the small builder holds two hundredths digits followed by NUL.
		m_textBuilder.Capacity = 6;
		m_textBuilder.Length = 6;
		m_textBuilder [2] = ':';
		m_textBuilder [5] = (char)0;

		m_smallTextBuilder.Capacity = 3;
		m_smallTextBuilder.Length = 3;
		m_smallTextBuilder [2] = (char)0;

		GameOver01.SetActive(false);
		GameOver02.SetActive(false);
	}
	
	/// <summary>
	/// The delegate is later called through DynamicInvoke with no arguments, so it must take no
	/// parameters.
	/// </summary>
	public void StartTimer(Delegate OnSchedule)
	{
		m_StartTime		= RealTime.time;
		IsTimerStarted	= true;
		
		endlesstime		= false;
		
		OnTimeOut		= OnSchedule;
		
		GameOver01.SetActive(false);
		GameOver02.SetActive(false);
	}
	
	public void DestroyDelegate()
	{
		OnTimeOut		= null;
	}
	
	public void StopTimer()
	{
		IsTimerStarted = false;
	}
	
	private Delegate OnTimeOut;
	
	public void SetGameOver(int step)
	{
		switch(step)
		{
			case 0:
			{
				GameOver01.SetActive(true);
				break;
			}
			case 1:
			{
				GameOver02.SetActive(true);
				break;
			}
			default:
			{
				break;
			}
		}
	}
	
	IEnumerator Timer()
	{
		yield return new WaitForSeconds(1);
	}
	
	private float leftTime;

	public void Update()
	{
		if (!IsTimerStarted)
			return;

		if (endlesstime == true)
			return;

		// Worked case: with a total of 180 and 125.75 s elapsed, leftTime is 54.25, which draws
		// "00:54" and "25".
		leftTime = m_TotalTime - (RealTime.time - m_StartTime);

		int		displayMin		= (int)(leftTime / 60f);
		int		displaySec		= (int)(leftTime % 60f);
		int		displaySec_100	= 0;

		// Negative remaining time is clamped so the labels show 00:00 and 00.
		if (leftTime < 0f)
		{
			displayMin		= 0;
			displaySec		= 0;
			displaySec_100	= 0;
		}
		else
		{
			displaySec_100	= (int)((leftTime % 1) * 100);
		}
		
		int decMin				= displayMin / 10;
		int unitMin				= displayMin % 10;
		int decSec				= displaySec / 10;
		int unitSec				= displaySec % 10;

		int decSec_100			= displaySec_100 / 10;
		int unitSec_100			= displaySec_100 % 10;

		// With 100 or more minutes left, the whole frame is skipped: no label update and no
		// timeout check.
		if (decMin >= s_charMap.Length)
		{
			return;
		}

		m_textBuilder [0]	= s_charMap [decMin];
		m_textBuilder [1]	= s_charMap [unitMin];
		m_textBuilder [3]	= s_charMap [decSec];
		m_textBuilder [4]	= s_charMap [unitSec];

		if (decSec_100 >= s_charMap.Length)
		{
			return;
		}

		m_smallTextBuilder [0]	= s_charMap [decSec_100];
		m_smallTextBuilder [1]	= s_charMap [unitSec_100];
		
		string shortTime = m_textBuilder.ToString ();
		string longTime = m_smallTextBuilder.ToString ();
		
		m_TimerText.text		= shortTime;
		m_SmallTimerText.text	= longTime;
		
		if (leftTime <= 0)
		{
			StopTimer();
			
			if (OnTimeOut != null)
			{
				OnTimeOut.DynamicInvoke();
			}
		}
		else if (displayMin == 0 && displaySec < 60 && lastsecond != displaySec)
		{
			lastsecond = displaySec;

			m_CautionTimerText.gameObject.SetActive(true);
			m_CautionTimerText.text			= shortTime;
			
			// The tweens replay on entering the last minute (59) and on each of the final ten
			// seconds.
			if (displaySec <= 10 || 59 == displaySec)
			{
				tweenalpha.ResetToBeginning();
				tweenscale.ResetToBeginning();
				
				tweenalpha.PlayForward();
				tweenscale.PlayForward();
			}

			m_TimerText.gradientTop			= lastTopColor;
			m_TimerText.gradientBottom		= lastBottomColor;
			
			m_SmallTimerText.gradientTop	= lastTopColor;
			m_SmallTimerText.gradientBottom	= lastBottomColor;
			m_SmallTimerText.applyGradient	= true;
		}
	}

	public void DoGamePause(bool _isPause)
	{
		if (_isPause) {
			// Resuming counts down from the value saved here; for example, pausing with 100 s left
			// resumes at 100 s.
			m_TotalTime = leftTime;

			IsTimerStarted = false;
		}
		else {
			m_StartTime = RealTime.time;
			IsTimerStarted = true;
		}
	}

	void OnApplicationPause(bool pauseStatus)
	{
		// Only a running PvE battle is paused, and the pause UI is opened; resume is not handled
		// on this path. BattleSecure is told about both pause and resume whenever it is alive.
		if (pauseStatus && IsTimerStarted && Cache.Room.MyMatchType == MatchType.PvE)
		{
			DoGamePause(pauseStatus);

			UnitySingleton<GamePause>.Instance.OnPauseButton ();
		}
		if(Singleton<BattleSecure>.isAlive())
			Singleton<BattleSecure>.Instance.PauseOrResumeTimer(pauseStatus);
	}

	public void UpdateTimerData(float totalTime)
	{
		this.m_TotalTime		= totalTime;
		m_savedTotalTime		= totalTime;
	}

	/// <summary>
	/// Draws the starting value immediately without starting the timer; an integer total always
	/// shows 00 hundredths.
	/// </summary>
	public void UpdateSurvivalTimerData(int totalTime)
	{
		this.m_TotalTime		= totalTime;
		m_savedTotalTime		= totalTime;

		int displayMin			= (int)(m_TotalTime / 60f);
		int displaySec			= (int)(m_TotalTime % 60f);
		int displaySec_100		= (int)((m_TotalTime % 1) * 100);

		int decMin				= displayMin / 10;
		int unitMin				= displayMin % 10;
		int decSec				= displaySec / 10;
		int unitSec				= displaySec % 10;

		int decSec_100			= displaySec_100 / 10;
		int unitSec_100			= displaySec_100 % 10;

		if (decMin >= s_charMap.Length)
		{
			return;
		}

		m_textBuilder [0]	= s_charMap [decMin];
		m_textBuilder [1]	= s_charMap [unitMin];
		m_textBuilder [3]	= s_charMap [decSec];
		m_textBuilder [4]	= s_charMap [unitSec];

		m_smallTextBuilder [0]	= s_charMap [decSec_100];
		m_smallTextBuilder [1]	= s_charMap [unitSec_100];

		string shortTime		= m_textBuilder.ToString ();
		string longTime			= m_smallTextBuilder.ToString ();
		
		m_TimerText.text		= shortTime;
		m_SmallTimerText.text	= longTime;

	}

	public void OfflineEndlessTime(bool endless)
	{
	}
	
	/// <summary>
	/// Update returns early while endlesstime is set, freezing the display. StartTimer clears the
	/// flag, so this must be called after it.
	/// </summary>
	public void TutorialEndlessTime()
	{
		m_TotalTime					= float.MaxValue;
		endlesstime					= true;
	}
}
