/*
 * Prepares the PvP battle-ready form: Show clears battle memory once when GameManager flags it
 * and, for a rematch, starts matching at once. Matching waits for the end of the frame, closes
 * this form, resets the match-up, opens the matching room, and switches to the PvpMatching state
 * only when no matching request is already pending.
 */
using UnityEngine;
using System.Collections;

public class PVPBattleReadyForm : BaseForm
{ 
	void Awake() 					{ }

	public override EFormType Type { get { return EFormType.PVPBattleReadyForm3; } }
	
	public override void Show()
	{
		if (UnitySingletonPersistent<GameManager>.I.NeedBattleMemoryClear)
		{
			UnitySingletonPersistent<GameManager>.I.ClearBattleMemory();
			UnitySingletonPersistent<GameManager>.I.NeedBattleMemoryClear = false;
		}
		base.Show();
		if (Singleton<BattleUIManager>.Instance.ReMatch == true)
		{
			Singleton<BattleUIManager>.Instance.ReMatch	= false;
			StartCoroutine(MatchingStart());
		}
	}
	
	public override void OnClose()
	{
		base.OnClose();
	}
	
	public void StartMatching()
	{
		StartCoroutine(MatchingStart());
	}
	
	IEnumerator MatchingStart()
	{
		yield return new WaitForEndOfFrame();
		OnClose();
		AnteroomAndMatchingLogic.InitMatchUp();
		
		UIManager.BaseScene.ShowFormType(EFormType.PVPMatchingRoomForm);
		if (AnteroomAndMatchingLogic.IsMatchingAlreadyRequested() == false)
		{
			Cache.Me.alreadyFixedMatching	= false;
			MainSceneManager.Instance.StateControl.ChangeState(SceneStateId.PvpMatching);
		}
	}
}
