/*
 * Shows special-ability banners in the battle UI, spaced at least half a second apart. PreLoad
 * must run first: it stores the parent, creates one hidden banner and reads its animation length,
 * which sets how long every banner stays visible. ShowingSpecialBuff plays an option at once, or,
 * during the half-second gap after a play, queues it and polls every 0.1 s. Play drops an option
 * whose ability and player match a banner still on screen, reuses a hidden banner, or spawns a new
 * one. Release despawns the banners and every pooled object from the battle bundle.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SpecialBuffDirect
{
	private Transform parentTrans;
	private List<BattleUISpecialBuff> shownSpecialBuff = new List<BattleUISpecialBuff> ();

	private float sampleAnimLength;
	private bool isWaitForNext = false;
	private string specialBuffname = string.Empty;
	Queue<c_BattleFiredSpecialOption> specialoptionQueue = new Queue<c_BattleFiredSpecialOption> ();

	public void PreLoad(Transform parentTrns, string buffname)
	{
		if (Singleton<OptionInfo>.I.LeftHandMode == 1)
		{
			parentTrans = parentTrns;
		}
		else
		{
			parentTrans = parentTrns;
		}
		specialBuffname = buffname;

		GameObject oo = GameObjectAllocator.Allocate (specialBuffname, "scenebattle.assetbundle", parentTrans.gameObject);
		shownSpecialBuff.Add (oo.transform.GetComponent<BattleUISpecialBuff> ());
		shownSpecialBuff [0].gameObject.SetActive (false);

		// The hide timer of every banner uses the length of this first banner's clip.
		sampleAnimLength = shownSpecialBuff [0].gameObject.GetComponent<Animation> ().clip.length;
	}
	/// <summary>
	/// 애니메이션이 끝나면 특수능력이 끝난걸로 체크한다.
	/// </summary>
	IEnumerator StartTimerToEndAnimation (BattleUISpecialBuff specialBuff)
	{
		yield return new WaitForSeconds (sampleAnimLength);
		specialBuff.gameObject.SetActive (false);
	}

	/// <summary>
	/// 다음 능력이 출력되는 동안의 텀을 체크한다.
	/// </summary>
	IEnumerator WaitForNextDirectTurm ()
	{
		isWaitForNext = true;
		yield return new WaitForSeconds (0.5f);
		isWaitForNext = false;
	}

	IEnumerator WaitForNext ()
	{
		yield return new WaitForSeconds (0.1f);
		// Each queued option starts its own poller, and each poller plays at most one option, so
		// the queue drains in FIFO order.
		if (isWaitForNext == false && specialoptionQueue.Count != 0)
		{
			Play (specialoptionQueue.Dequeue ());
			yield break;
		}
		// The coroutine does not loop; it starts a fresh copy of itself that checks again 0.1 s
		// later.
		GameManager.I.StartCoroutine (WaitForNext ());
	}

	/// <summary>
	/// 특수능력을 출력한다. 대기 중이면 대기열에 넣는다.
	///	</summary>
	public void ShowingSpecialBuff (c_BattleFiredSpecialOption firedSpecialOption)
	{
		if (isWaitForNext == true)
		{
			specialoptionQueue.Enqueue (firedSpecialOption);
			GameManager.I.StartCoroutine (WaitForNext ());
			return;
		}
		Play (firedSpecialOption);
	}

	private void Play (c_BattleFiredSpecialOption firedSpecialOption)
	{
		for (int i = 0; i < shownSpecialBuff.Count; i++)
		{
			// An option that repeats the ability and player of a banner still on screen is
			// dropped, not queued.
			if (shownSpecialBuff[i].SpecialID == firedSpecialOption.SpecialID && shownSpecialBuff[i].PlayerID == firedSpecialOption.PlayerID && shownSpecialBuff[i].gameObject.activeInHierarchy)
			{
				return;
			}
		}

		for (int i = 0; i < shownSpecialBuff.Count; i++)
		{
			if (shownSpecialBuff[i].gameObject.activeInHierarchy == false)
			{
				shownSpecialBuff[i].SetData (firedSpecialOption);

				shownSpecialBuff[i].gameObject.SetActive (false);
				// Turning the banner off and then on restarts its animation even if it was still
				// active.
				shownSpecialBuff[i].gameObject.SetActive (true);
				GameManager.I.StartCoroutine (StartTimerToEndAnimation (shownSpecialBuff[i]));
				// This opens the 0.5 s gap during which new options are queued.
				GameManager.I.StartCoroutine (WaitForNextDirectTurm ());
				return;
			}
		}
		// No banner is hidden, so one more is spawned; the list only grows until Release.
		shownSpecialBuff.Add (Pools.Spawn (specialBuffname, "scenebattle.assetbundle", parentTrans).GetComponent<BattleUISpecialBuff> ());
		shownSpecialBuff[shownSpecialBuff.Count - 1].SetData (firedSpecialOption);
		shownSpecialBuff[shownSpecialBuff.Count - 1].gameObject.SetActive (false);
		shownSpecialBuff[shownSpecialBuff.Count - 1].gameObject.SetActive (true);
		GameManager.I.StartCoroutine (StartTimerToEndAnimation (shownSpecialBuff[shownSpecialBuff.Count - 1]));
		GameManager.I.StartCoroutine (WaitForNextDirectTurm ());
	}

	public void Release ()
	{
		for (int i = 0; i < shownSpecialBuff.Count; i++)
		{
			if (shownSpecialBuff[i] != null && shownSpecialBuff[i].transform != null)
			{
				Pools.Despawn (shownSpecialBuff[i].transform);
			}
		}
		shownSpecialBuff.Clear ();

		// This also despawns every other pooled object from this bundle, not only the banners.
		Pools.DespawnAll ("scenebattle.assetbundle");
	}
}
