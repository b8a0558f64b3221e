/*
 * Shows a raid search popup that counts the seconds spent waiting. Once the count passes the
 * RaidMatchingTimeOut system value, it asks the server to cancel the search. While open it listens
 * for a PvE match start notice and a raid complete notice; either one sends the player to battle,
 * and OnClose removes both handlers. On raid completion it first sets the battle mode, clears the
 * PvE battle id and rebuilds the other members' models from the cached roster.
 */
using System;
using UIHelp;
using UnityEngine;

public class RaidSearchPopup : BasePopupForm
{
	[SerializeField] protected UILabel _LabelTime;

	protected float _time;
	protected int _showSec;
	/// <summary>
	/// Show replaces this with the system value, so 100 applies only until then.
	/// </summary>
	protected int _maxSec =100;
	public override EFormType Type
	{
		get { return EFormType.RaidSearchPopup; }
	}
	public override void Show()
	{
		_time = 0f;
		_showSec = 0;
		base.Show();
		_LabelTime.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.RaidSearchTime, 0,0);
		Rpc.I.pvERoomNotiRpcProcessor.OnPvEMatchStartNoti += rommMatchStart;
		Rpc.I.battleBossRaidNotiRpcProcessor.OnBattleRaidCompleteNoti += OnMatchComplete;

        _maxSec = l_SystemVariable.GetData<int>("RaidMatchingTimeOut");
	}

    /// <summary>
    /// A back press only sends a cancel request; the popup closes when the reply allows it.
    /// </summary>
    public override bool OnBack()
    {
        ClickCancel();

        return false;
    }

    public override void OnClose()
	{
		Rpc.I.battleBossRaidNotiRpcProcessor.OnBattleRaidCompleteNoti -= OnMatchComplete;
		Rpc.I.pvERoomNotiRpcProcessor.OnPvEMatchStartNoti -= rommMatchStart;
        base.OnClose();
	}

	void rommMatchStart(GameRoomConnectionInfo roomConnectInfo)
	{
		MainSceneManager.Instance.GotoBattle(roomConnectInfo);
	}


#region RPC call
	public virtual void OnMatchComplete(GameRoomConnectionInfo roomConnectInfo)
	{
		Cache.Status.CurrentBattleMode = BattleMode.DType;
		PVEDataHelp.PVEDataHelper.BattleId = 0;

		SaveAllyCharacter();
		MainSceneManager.Instance.GotoBattle(roomConnectInfo);
		OnClose();
	}
#endregion

	/// <summary>
	/// Frees every model ModelManager lists, then creates, links and registers a fresh model pair
	/// for each cached member except the local player.
	/// </summary>
	public void SaveAllyCharacter()
	{
		{
			for (int i = 0; i < Singleton<ModelManager>.Instance.GetHumanModelListCount(); ++i)
			{
				SkeletalModel _skel = Singleton<ModelManager>.Instance.GetHumanModelElementInList(i);
				if (_skel == null)
				{
					continue;
				}
				VehicleModel _vehicle = _skel.vehicleModel;
				_vehicle.Unlink();
				Singleton<ModelManager>.Instance.FreeModel(_skel);
				Singleton<ModelManager>.Instance.FreeModel(_vehicle);
			}

			Singleton<ModelManager>.Instance.ClearListHumanModel();
		}
		for (int i = 0; i < Cache.Status.ListBossRoommUserInfo.Count; i++)
		{
			if (Cache.Status.ListBossRoommUserInfo[i].player.AccountId == Cache.Me.Account.AccountId)
			{
				continue;
			}
            SkeletalModel model = null;
            model = Singleton<ModelManager>.Instance.CreateHumanModel(Cache.Status.ListBossRoommUserInfo[i].costume, Cache.Status.ListBossRoommUserInfo[i]);
            VehicleModel vehicle = Singleton<ModelManager>.Instance.CreateVechicleModel(model, Cache.Status.ListBossRoommUserInfo[i].playerLook.VehicleLook);
            model.accountId = Cache.Status.ListBossRoommUserInfo[i].player.AccountId;
            model.playeridx = Cache.Status.ListBossRoommUserInfo[i].player.PlayerId;
            vehicle.Link(model);
            Singleton<ModelManager>.Instance.AddHumanModel(model);
		}

        Singleton<OptionInfo>.I.ResetShadows();
    }

	protected virtual void Update()
	{
		_time += Time.deltaTime;
		// _time is reset rather than reduced, so each tick takes slightly more than one second.
		// Example: with a timeout of 30, the cancel request goes out on tick 31 and again on each
		// later tick until the popup closes.
		if (_time > 1f)
		{
			_showSec++;
			_time = 0;
			_LabelTime.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.RaidSearchTime, _showSec);
			if (_maxSec < _showSec)
			{
				ClickCancel();
			}
		}
	}

	public void ClickCancel()
	{
		BattleBossRaidRPCHelper.BattleBossRaidMatchRequestCancel((r, e) => {  RaidMatchRequestCancel(r, e);});
	}

	/// <summary>
	/// A false result without an error leaves the popup open and the timer running.
	/// </summary>
	protected void RaidMatchRequestCancel(bool r, Exception e)
	{
		if (e != null)
		{
			RpcExceptionHandling.ShowCommonPopup(e);
			OnClose();
		}
		else if (r == true)
		{
			OnClose();
		}
		else
		{
		}
	}
}
