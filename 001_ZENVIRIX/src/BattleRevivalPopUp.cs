/*
 * Revival popup that, while shown, lowers the damage UI camera below the battle UI camera and
 * restores the saved depth on hide or close. SetTime runs a whole-second countdown on GameManager,
 * so the coroutine does not depend on this object staying active. OnGiveUP sends a give-up
 * request.
 */
using UnityEngine;
using System.Collections;
using System;

public class BattleRevivalPopUp : BaseDialog
{
    public override EPopUpType Type { get { return EPopUpType.BattleRevivalPopup; } }

    public UILabel gameOverTimeLabel;

	private Coroutine update;
	private float curTime;
	private float savedcamdepth;

	public override void Show()
	{
		base.Show();
		
		gameOverTimeLabel.gameObject.SetActive(false);
		
		savedcamdepth = DamageUIRoot.Instance.cam.depth;
		// The depth is set one below the battle UI camera's, so the battle UI renders after the
		// damage numbers.
		DamageUIRoot.Instance.cam.depth = Singleton<UIManager>.Instance.GetScene<BattleSceneUI>(UIScene.Battle).UICam.depth - 1;
	}
	
	public IEnumerator CoUpdate ()
	{
		// 시간 재기
		while (curTime > 0f)
		{
			yield return new WaitForFixedUpdate ();
			
			curTime -= Time.deltaTime;
			//값이 있는한 계속 업데이트
			if (curTime > 0)
			{
				// 시간 텍스트 변경
				if (gameOverTimeLabel != null)
				{
					gameOverTimeLabel.text = ((int)curTime).ToString ();
				}
			}
			else
			{
				if (gameOverTimeLabel != null)
					gameOverTimeLabel.text = "0";
				break;
			}
		}
	}

	public void SetTime(float curtime)
	{
		// -1 and 0 mean no timer: the label hides and the countdown loop exits at once.
		if(curtime != -1 && curtime != 0)
			gameOverTimeLabel.gameObject.SetActive(true);
        else
			gameOverTimeLabel.gameObject.SetActive(false);
		curTime = curtime;

		// The old countdown is stopped first so only one runs.
		if( update != null ) {
			GameManager.Instance.StopCoroutine(update);
			update = null;
		}
		update = GameManager.Instance.StartCoroutine (CoUpdate());

	}

	public void StopTimer()
	{
		gameOverTimeLabel.gameObject.SetActive (false);
		GameManager.Instance.StopCoroutine(update);
		update = null;
	}

	public override void OnHide()
	{
		// The depth is restored only while the camera exists.
		if (DamageUIRoot.Instance.cam != null)
			DamageUIRoot.Instance.cam.depth = savedcamdepth;

		base.OnHide();
		
		if (update != null)
			GameManager.Instance.StopCoroutine(update);
	}

	public override void OnClose()
	{
		if (DamageUIRoot.Instance.cam != null)
			DamageUIRoot.Instance.cam.depth = savedcamdepth;

		base.OnClose();
	}

	// 포기 체크
	public void OnGiveUP()
	{
		BattleRevivalRpcHelper.RequestGiveUp(Cache.Room.MyPlayerId, e => 
		{
			if (e == null)
			{
			}
			else
			{
				RpcExceptionHandling.ShowCommonPopup(e);
			}
		});
	}
}
