/*
 * Shows mission rows, each a panel with goal text and an optional count. While a completion
 * animation plays, every update is ignored. SetMissionText with isComplete plays that row's
 * animation, tints its count orange and starts a coroutine. The coroutine waits for the animation
 * to stop, rewinds it, turns the count white again, hides the row and asks InGameMissionUtil to
 * refresh. Disabling the object stops the coroutine, so OnDisable does the same flag and colour
 * reset itself.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIInGameMission : MonoBehaviour {
	
	private bool waitForAnimationEnd = false;
	/// <summary>
	/// Set to true by every text update and back to false by AllOffFirst.
	/// </summary>
	public bool beUsed = false;
	
	public List<IngameMissionItem> missionItem = new List<IngameMissionItem>();
	
	private void Awake()
	{
		AllOffFirst();
	}
	
	private void OnDisable()
	{
		if(waitForAnimationEnd == true)
		{
			waitForAnimationEnd = false;
			for (int i = 0; i < missionItem.Count; i++)
			{
				missionItem[i].MissionCount.color = new Color(1f, 1f, 1f);
			}
		}
	}
	
	public void AllOffFirst()
	{
		beUsed = false;
		
		for (int i = 0; i < missionItem.Count; i++)
		{
			missionItem[i].MissionPanel.SetActive(false);
		}
	}
	
	public void Hide()
	{
		gameObject.SetActive(false);
	}
	
	public void Show()
	{
		gameObject.SetActive(true);
	}
	
	// Shows text, already formatted with its counts, in the row of the given position.
	public void Set(BattleSceneUI.Position position, string text, bool show)
	{
		beUsed = true;
		// Updates that arrive during a completion animation are dropped, not queued.
		if(waitForAnimationEnd == true)
		{
			return;
		}
		// The enum value is used as the row index, so it must be within missionItem.
		missionItem[(int)position].MissionGoal.text = text;
		missionItem[(int)position].MissionPanel.SetActive(show);
	}

	// missionSummary : 게임미션 text. index : 어느 행에 보여줄 것인가? isComplete : 미션을 클리어 했는가?
	public void SetMissionText(string missionSummary, int curCount, int maxCount, int index, bool isComplete)
	{
		beUsed = true;
		if(waitForAnimationEnd == true)
		{
			return;
		}
		
		missionItem[index].MissionGoal.text = missionSummary;
		// A count of 3 out of 5 is shown as "(3/5)".
		missionItem[index].MissionCount.text = string.Format("({0}/{1})", curCount, maxCount);
		missionItem[index].MissionPanel.SetActive(true);
	
		if(isComplete == true)
		{
			if(missionItem[index].MissionCompleteAni == null)
			{
				throw new Hwal2ClientException("Where is IngameMission Animation");
			}
			
			missionItem[index].MissionCompleteAni.Play();
			missionItem[index].MissionCount.color = new Color(242/255f, 101/255f, 34/255f);
			waitForAnimationEnd = true;
			StartCoroutine(CoroutineWaitForAnimationEnd(missionItem[index].MissionCompleteAni, index) );
		}
	}
	
	private IEnumerator CoroutineWaitForAnimationEnd(Animation animation, int index)
	{
		// do-while waits at least one frame before isPlaying is first checked.
		do
		{
			yield return null;
		}
		while(animation.isPlaying == true);
		
		// Sampling the clip at time 0 puts the row back in its starting pose for the next
		// completion.
		animation.clip.SampleAnimation(animation.gameObject, 0f);
		waitForAnimationEnd = false;
		
		/// 미션알림 글자 하얗게
		missionItem[index].MissionCount.color = new Color(1f, 1f, 1f);
		missionItem[index].MissionPanel.SetActive(false);
		
		InGameMissionUtil.UpdateMissionInfo();
	}
}
