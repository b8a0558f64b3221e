/*
 * Boss battle tutorial popup that plays a title animation, then steps through three skill-cancel
 * tips and three parts-break tips, one per NextButtonClick. SetFirst must be called first: it
 * stores the finish callback, restarts the title, resets the phase and waits the title clip's
 * length before showing the first tip. Past the last tip it reports the SkillCancel tutorial as
 * finished to the server. Only on success does it clear the tutorial locally, close and call the
 * finish action; on an error it shows a common popup and stays open.
 */
using System;
using System.Collections;
using UnityEngine;

public class Tutorial_Popup_BossBattle : BaseDialog
{
	/// <summary>
	/// Order matters: NextButtonClick increments the value, so every phase after PartsTip03 reaches
	/// the default branch.
	/// </summary>
	public enum BossTutorialPhase
	{
		SkillTip01,
		SkillTip02,
		SkillTip03,
		PartsTip01,
		PartsTip02,
		PartsTip03,
		End
	}

	public GameObject Title;

	public Animation TitleAni;

	public GameObject TutorialObj;

	public GameObject SkillCancelObj;

	public GameObject PartsbreakObj;

	public GameObject SkillCancelTip01;

	public GameObject SkillCancelTip02;

	public GameObject SkillCancelTip03;

	public GameObject PartsbreakTip01;

	public GameObject PartsbreakTip02;

	public GameObject PartsbreakTip03;

	private Action FinishedAction;

	private BossTutorialPhase NowPhase;

	/// <summary>
	/// Set while a finish report is pending so repeated Next clicks do not send a second request.
	/// </summary>
	private bool isReportingFinish;

	public void SetFirst(Action onFinished)
	{
		FinishedAction = onFinished;
		// Toggled off then on so the title is freshly enabled even if it was already active.
		Title.SetActive(false);
		Title.SetActive(true);
		TutorialObj.SetActive(false);
		NowPhase = BossTutorialPhase.SkillTip01;
		Show();
		StartCoroutine(WaitForTitleAni());
	}

	private IEnumerator WaitForTitleAni()
	{
		yield return new WaitForSeconds(TitleAni.clip.length);
		SettingNowPhase();
	}

	public override EPopUpType Type
	{
		get
		{
			return EPopUpType.Tutorial_Popup_Notice;
		}
	}

	public void NextButtonClick()
	{
		// Clicks beyond End push the value further, but any such value still lands in the default
		// branch.
		NowPhase++;
		SettingNowPhase();
	}

	private void TipAlloff()
	{
		SkillCancelTip01.SetActive(false);
		SkillCancelTip02.SetActive(false);
		SkillCancelTip03.SetActive(false);
		PartsbreakTip01.SetActive(false);
		PartsbreakTip02.SetActive(false);
		PartsbreakTip03.SetActive(false);
	}

	public void SettingNowPhase()
	{
		switch (NowPhase)
		{
		case BossTutorialPhase.SkillTip01:
			Title.SetActive(false);
			PartsbreakObj.SetActive(false);
			TutorialObj.SetActive(true);
			SkillCancelObj.SetActive(true);
			TipAlloff();
			SkillCancelTip01.SetActive(true);
			break;
		case BossTutorialPhase.SkillTip02:
			TipAlloff();
			SkillCancelTip02.SetActive(true);
			break;
		case BossTutorialPhase.SkillTip03:
			TipAlloff();
			SkillCancelTip03.SetActive(true);
			break;
		case BossTutorialPhase.PartsTip01:
			SkillCancelObj.SetActive(false);
			PartsbreakObj.SetActive(true);
			TipAlloff();
			PartsbreakTip01.SetActive(true);
			break;
		case BossTutorialPhase.PartsTip02:
			TipAlloff();
			PartsbreakTip02.SetActive(true);
			break;
		case BossTutorialPhase.PartsTip03:
			TipAlloff();
			PartsbreakTip03.SetActive(true);
			break;
		default:
			if (isReportingFinish)
			{
				break;
			}
			isReportingFinish = true;
			AuthRpcHelper.FinishedTutorials(TutorialCode.SkillCancel, delegate(Exception e)
			{
				// Cleared on both outcomes so a failed report can be retried with another Next
				// click.
				isReportingFinish = false;
				if (e == null)
				{
					Singleton<TutorialManager>.Instance.ClearTutorial(TutorialCode.SkillCancel);
					OnClose();
					FinishedAction();
				}
				else
				{
					RpcExceptionHandling.ShowCommonPopup(e);
				}
			});
			break;
		}
	}
}
