/*
 * Battle give-up popup. Show picks the revive or no-revive panel, the remaining revive count and
 * the gold-bar and gold prices, and switches to discount panels when the raid buff lowers the
 * revive cost. UpdateTimeData starts a countdown, and OnGiveup passes its remaining time on. The
 * revive buttons hide the popup and hand off to BattleUIManager, and Onleave sends a give-up
 * request.
 */
using UnityEngine;
using System.Collections;
using System;

public class BattleGiveUpPopUp : BaseDialog
{
	public UILabel gameOverTimeLabel;
	public GameObject canRevival;
	public GameObject goldRevival;
	public GameObject cashRevival;
    public GameObject goldDiscountRevival;
    public GameObject cashDiscountRevival;
    public GameObject notRevival;
    public UILabel remaincount;
    public LocaleConvert converter;

    public UILabel cashCount;
    public UILabel goldCount;

    public UILabel cashOriginalDiscount;
    public UILabel goldOriginalDiscount;
    public UILabel cashDiscount;
    public UILabel goldDiscount;
	
	private float curTime;
	
	Coroutine update;
	private float endTIme = -1;
	
	/// <summary>
	/// Stays -1 until UpdateTimeData runs; StopTimer sets it to 0.
	/// </summary>
	public float IsEndTime { get { return endTIme; } }

    public override EPopUpType Type { get { return EPopUpType.BattleGiveUpPopup; } }

    public override void Show()
	{
		base.Show();
		
		gameOverTimeLabel.gameObject.SetActive(false);
        // The buff is a percentage, so 20 becomes 0.2.
        double discount = Cache.Me.GetRaidBuff_ReduceRevivalCost() / 100d;
		canRevival.SetActive(Cache.Room.CurRevivalable);
		notRevival.SetActive(!Cache.Room.CurRevivalable);
		
        // converter.key must name a UI_MESSAGE member, or Enum.Parse throws.
        UI_MESSAGE enumType = (UI_MESSAGE)Enum.Parse(typeof(UI_MESSAGE), converter.key);
		// Remaining revives are the raid's RevivalCount minus uses of both kinds, so 3 with one
		// gold-bar use and one gold use shows 1. Cache.Status.modeId must match a raid entry.
		remaincount.text = string.Format(LocalSwitch.GetLocalUIString((int)enumType), (l_Raid.List.Find(x => x.Id == Cache.Status.modeId).RevivalCount - (Cache.Room.CurRevivalUseCountByGoldBar + Cache.Room.CurRevivalUseCountByGoldCoin)));

        // Each price is computed from its own use count, so gold-bar and gold revives are priced
        // separately.
        long rCashCount = l_Mode.CalculateReviveMoney(Cache.Me.SelectedPlayer.Level, Cache.Room.CurRevivalUseCountByGoldBar, RevivalType.GoldBar, Cache.Room.stageId);
        long rGoldCount = l_Mode.CalculateReviveMoney(Cache.Me.SelectedPlayer.Level, Cache.Room.CurRevivalUseCountByGoldCoin, RevivalType.Gold, Cache.Room.stageId);

        // Any nonzero buff swaps both plain panels for discount panels showing the original and
        // the reduced price.
        if (discount == 0)
        {
            goldRevival.SetActive(true);
            cashRevival.SetActive(true);

            goldDiscountRevival.SetActive(false);
            cashDiscountRevival.SetActive(false);
			
            cashCount.text = string.Format("{0:N0}", rCashCount);
            goldCount.text = string.Format("{0:N0}", rGoldCount);
        }
        else
        {
            goldRevival.SetActive(false);
            cashRevival.SetActive(false);

            goldDiscountRevival.SetActive(true);
            cashDiscountRevival.SetActive(true);

            cashOriginalDiscount.text = string.Format("{0:N0}", rCashCount);
            goldOriginalDiscount.text = string.Format("{0:N0}", rGoldCount);
			
            // The discount is taken off the price, so 1,000 with 0.2 shows 800. OnCashRevival
            // charges the same figure.
            cashDiscount.text = string.Format("{0:N0}", rCashCount - (rCashCount * discount));
            goldDiscount.text = string.Format("{0:N0}", rGoldCount - (rGoldCount * discount));
        }
	}

	public void UpdateTimeData(float _endTime)
	{
		gameOverTimeLabel.gameObject.SetActive (true);
		endTIme = _endTime;
		gameOverTimeLabel.text = ((int)endTIme).ToString ();
		if( update != null ) {
			StopCoroutine(update);
			update = null;
        }
		// Restarting the coroutine keeps only one countdown running.
		update = StartCoroutine (CoUpdate ());
	}

	public void StopTimer()
	{
		endTIme = 0;
		curTime = 0;
		gameOverTimeLabel.gameObject.SetActive (false);
		if (update != null)
			StopCoroutine (update);
		update = null;
	}

	public System.Collections.IEnumerator CoUpdate ()
	{
		curTime = endTIme;
		// 시간 재기
		while (curTime > 0f)
		{
			yield return new WaitForFixedUpdate ();
			
			// The label shows whole seconds, so 4.7 remaining shows 4; reaching zero shows 0 and
			// ends the loop.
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

	public override void OnHide()
	{
		base.OnHide();
		
		if (update != null)
			StopCoroutine(update);
	}

	//과금 부활
	public void OnCashRevival()
	{
		OnHide();
		
        double discount = Cache.Me.GetRaidBuff_ReduceRevivalCost() / 100d;
        // The discounted cost is cast to int, dropping the fraction: 999 with 0.2 gives 799.2 and
        // charges 799.
        long rCashCount = l_Mode.CalculateReviveMoney(Cache.Me.SelectedPlayer.Level, Cache.Room.CurRevivalUseCountByGoldBar, RevivalType.GoldBar, Cache.Room.stageId);
		//할인된 수치로.
        Singleton<BattleUIManager>.Instance.RevivalCash((int)(rCashCount - (rCashCount * discount)));
	}


	//무료 부활
	public void OnGoldRevival()
	{
		OnHide();
		
		Singleton<BattleUIManager>.Instance.RevivalGold();
	}
	
	void ShowConfirmPopup()
	{
		
	}

	public void Onleave()
	{
		// Success needs no action here; an error shows the shared RPC error popup.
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

	public void OnGiveup()
	{
		// Passes the seconds left in the countdown, which is 0 once it finished or was stopped.
		Singleton<BattleUIManager>.Instance.showLastGiveupPopup(curTime);
	}
}
