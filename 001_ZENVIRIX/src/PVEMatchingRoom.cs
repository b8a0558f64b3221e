/*
 * Runs the PvE matching room screen: it tells the server the player is ready, redraws the member
 * slots when a join notice arrives, and moves to battle on the start notice. Join, quit and start
 * notices go to UserEnter, LeavePlayer and BattleStart. Members are tracked in
 * Cache.Status.ListBossRoommUserInfo, a shared roster that this form and the notices both edit.
 * UpdatePlayerData fills the name and level labels and one CharacterArea per member.
 * SaveAllyCharacter then hands the other members' models to ModelManager and keeps only the local
 * player's model in its slot.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UIHelp;
using UnityEngine;

public class PVEMatchingRoom : BaseModelForm
{
    #region Private Variable
    [SerializeField] private List<UILabel> PlayerName;
    [SerializeField] private List<UILabel> PlayerLv;
    [SerializeField] private GameObject StartButton;
    [SerializeField] private GameObject CancleButton;

    /// <summary>
    /// Last roster passed to UpdatePlayerData, with indexes that match the label and slot indexes.
    /// After a join notice it is the same list object as the cached roster.
    /// </summary>
    private List<MatchUserInfo> playerInfoList = new List<MatchUserInfo>();
    private List<CharacterArea> playerList = new List<CharacterArea>();

    /// <summary>
    /// Holds the models shown in one slot; SaveAllyCharacter nulls the model fields once
    /// ModelManager holds them.
    /// </summary>
    private class CharacterArea
    {
        public GameObject dummyRoot = null;
        public SkeletalModel characterSkeleton = null;
        public VehicleModel vehicleSkeleton = null;
    }
    #endregion

    #region Public Method
    public override EFormType Type
    {
        get { return EFormType.PVEMatchingRoom; }
    }
    public override void Show()
    {
        base.Show();

        // Subscribes to join, quit and start notifications; Exit and BattleStart unsubscribe them.
        NotiProcessorLink();

        for (int i = 0; i < PlayerName.Count; i++)
        {
            PlayerName[i].gameObject.SetActive(false);
            PlayerLv[i].gameObject.SetActive(false);
        }

        CharacterArea charid;
        for (int i = 0; i < 4; i++)
        {
            charid = new CharacterArea();
            playerList.Add(charid);
        }

        // Errors only raise a popup; the form stays open either way.
        PvERoomRpcHelper.PvEMatchReady((Exception e) =>
        {
            if (e != null)
            {
                RpcExceptionHandling.ShowCommonPopup(e);
            }
        }
        );

    }
    public void Exit()
    {
        NotiProcessorUnLink();

        // Handlers are already unlinked, so a start notice during the quit request is not acted on
        // here; only a successful quit navigates back.
        PvERoomRpcHelper.PvEMatchQuit(
            (Exception e) =>
            {
                if (e == null)
                {
                     UIManager.BaseScene.OnBack();
               }
                else
                {
                    RpcExceptionHandling.ShowCommonPopup(e);
                }
            });


    }

    /// <summary>
    /// Frees every model ModelManager currently lists, unlinking the vehicle before freeing both,
    /// then registers the other members' slot models in that list. Example: three members with the
    /// local player in slot 1; slots 0 and 2 are added and nulled, and slot 1 keeps MyCharacter and
    /// MyVechicle.
    /// </summary>
    public void SaveAllyCharacter()
    {
        {
            for (int i = 0; i < Singleton<ModelManager>.Instance.GetHumanModelListCount(); i++)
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

        for (int i = 0; i < playerList.Count; ++i)
        {
            VehicleModel _vehicle = playerList[i].vehicleSkeleton;
            SkeletalModel _skel =playerList[i].characterSkeleton;

            if (_skel==null || _vehicle==null)
            {
                continue;
            }

            // The local player's models stay in the slot, so they never enter the list that the
            // next call frees.
            if(_skel.accountId == Cache.Me.Account.AccountId)
            {
                continue;
            }

            Singleton<ModelManager>.Instance.AddHumanModel(_skel);

            // After this the slot no longer points at a model that the next call's free pass will
            // release.
            playerList[i].vehicleSkeleton = null;
            playerList[i].characterSkeleton = null;
        }
    }

    public void EntryBattle()
    {

        PvERoomRpcHelper.PvEMatchStart((Exception e) =>
                                       {
                                           if (e != null)
                                           {
                                               RpcExceptionHandling.ShowCommonPopup(e);
                                           }
                                       }
                                      );

    }
    /// <summary>
    /// Rebuilds labels and slots from userList, and an empty list returns with the labels
    /// unchanged. For each entry, index i must exist in PlayerName, PlayerLv and playerList.
    /// </summary>
    public void UpdatePlayerData(List<MatchUserInfo> userList)
    {
        if (userList.Count < 1)
        {
            return;
        }

        for (int i = 0; i < PlayerName.Count; i++)
        {
            PlayerName[i].gameObject.SetActive(false);
            PlayerLv[i].gameObject.SetActive(false);
        }

        playerInfoList = userList;

        VehicleModel vehicle = null;
        SkeletalModel model = null;

        for (int i = 0; i < playerInfoList.Count; ++i)
        {
            // Only the account in entry 0 gets the Start button.
            if (Cache.Me.Account.AccountId == playerInfoList[0].player.AccountId)
            {
                StartButton.SetActive(true);
            }
            else
            {
                StartButton.SetActive(false);
            }

            PlayerName[i].text = UIHelper.GetNationalAthleteName(playerInfoList[i].player);
            PlayerLv[i].text = playerInfoList[i].player.Level.ToString();
            PlayerName[i].gameObject.SetActive(true);
            PlayerLv[i].gameObject.SetActive(true);
        }

        // Each call creates fresh models for the other members; SaveAllyCharacter below frees
        // those made by the previous call.
        for (int i = 0; i < userList.Count; i++)
        {

            if (Cache.Me.Account.AccountId == userList[i].player.AccountId)
            {
                model = Singleton<ModelManager>.Instance.MyCharacter;
                vehicle = Singleton<ModelManager>.Instance.MyVechicle;
            }
            else
            {
                model = Singleton<ModelManager>.Instance.CreateHumanModel(userList[i].costume, userList[i]);
                vehicle = Singleton<ModelManager>.Instance.CreateVechicleModel(model, userList[i].playerLook.VehicleLook);
                model.accountId = userList[i].player.AccountId;
                model.playeridx = userList[i].player.PlayerId;
                model.SetBattleAnimation();
            }
           
            playerList[i].characterSkeleton = model;
            playerList[i].vehicleSkeleton = vehicle;

            playerList[i].vehicleSkeleton.Link(model);
            model.PlayAnimation("Idle", 0.0f, null);
            vehicle.PlayAnimation("Idle", 0.0f);
        }

        SaveAllyCharacter();

    }

    #endregion


    #region Private Method
    private void NotiProcessorLink()
    {
        // Unlinking first keeps a repeated Show from attaching each handler twice; removing a
        // handler that is not attached does nothing.
        NotiProcessorUnLink();
        Rpc.I.pvERoomNotiRpcProcessor.OnPvEMatchUserJoinNoti += UserEnter;
        Rpc.I.pvERoomNotiRpcProcessor.OnPvEMatchUserQuitNoti += LeavePlayer;
        Rpc.I.pvERoomNotiRpcProcessor.OnPvEMatchStartNoti += BattleStart;
     }
    private void NotiProcessorUnLink()
    {
        Rpc.I.pvERoomNotiRpcProcessor.OnPvEMatchUserJoinNoti -= UserEnter;
        Rpc.I.pvERoomNotiRpcProcessor.OnPvEMatchUserQuitNoti -= LeavePlayer;
        Rpc.I.pvERoomNotiRpcProcessor.OnPvEMatchStartNoti -= BattleStart;
    }

    private void UserEnter(MatchUserInfo userInfo)
    {
        // The match predicate compares account ids, and the whole roster is then redrawn.
        Cache.Status.ListBossRoommUserInfo.Upsert<MatchUserInfo>(userInfo, (MatchUserInfo x) => x != null && x.player.AccountId == userInfo.player.AccountId);
        UpdatePlayerData(Cache.Status.ListBossRoommUserInfo);
    }

    private void UserQuit(long accountIdx)
    {
        // The local account is never removed from the cached roster here.
        if (accountIdx == Cache.Me.Account.AccountId)
        {
        }
        else
        {
            Cache.Status.ListBossRoommUserInfo.Remove(Cache.Status.ListBossRoommUserInfo.Find(x => x.player.AccountId == accountIdx));
        }
    }

    /// <summary>
    /// Hides the leaver's labels and removes the leaver from the shared user list; the slot models
    /// are left as they are.
    /// </summary>
    public void LeavePlayer(long accIdx)
    {
        for (int i = 0; i < playerInfoList.Count; i++)
        {
            if (accIdx == playerInfoList[i].player.AccountId)
            {
                PlayerName[i].gameObject.SetActive(false);
                PlayerLv[i].gameObject.SetActive(false);
                break;
            }
        }
        // The label index is found before UserQuit runs. playerInfoList can be the cached roster
        // itself, and removing first would shift the indexes and miss the leaver.
        UserQuit(accIdx);
    }

    #endregion

    #region RPC call
    private void BattleStart(GameRoomConnectionInfo roomConnectInfo)
    {
        // Handlers are dropped before the scene changes so later notices do not reach this form.
        NotiProcessorUnLink();
        MainSceneManager.Instance.GotoBattle(roomConnectInfo);
    }
    #endregion
}
