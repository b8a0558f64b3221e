/*
 * Lets the player choose a party mode for a PvE raid boss stage and then create a match.
 * UpdateModeData supplies the stage, and the mode buttons set the party type. OnEnter sends a
 * match-create request only when a toggle in group 41 is active and a stage has been set; on
 * success it stores the returned user list and closes.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

public class PVEPartyPopUp : BaseDialog
{
    #region Fields

    private const int c_nToogleGroupID = 41;

    #endregion

    #region Properties

    public override EPopUpType Type
    {
        get { return EPopUpType.PVEPartyPopUp; }
    }

    #endregion

    #region MonoBehaviour

    private void Start()
    {
        // Every toggle is put into the same group, so at most one can be active, and none starts
        // active. OnEnter therefore does nothing until the player picks one.
        var i = CheckToggle.Length;

        for(int j = 0; j < i; j++)
        {
            CheckToggle[j].startsActive = false;
            CheckToggle[j].group = c_nToogleGroupID;
        }
    }

    #endregion

    #region BaseDialog

    public override void Show()
    {
        base.Show();
    }

    #endregion

    #region Methods

    public void OnRandomParty()
    {
        partyType = SummonerGroup.Random;
    }

    public void OnFriend()
    {
        partyType = SummonerGroup.Friend;
    }

    public void OnGuildFriend()
    {
        partyType = SummonerGroup.Guild;
    }

    public void OnSingle()
    {
        partyType = SummonerGroup.Single;
    }

    public void OnNextPlay()
    {
        OnClose();
    }

    public void OnEnter()
    {
        UIToggle activeToggle = UIToggle.GetActiveToggle(c_nToogleGroupID);

        if(null == activeToggle) return;
        if(null == _stage) return;

        var empty = new List<int>();

        // The same empty list instance is passed for both list arguments.
        PvERoomRpcHelper.PvEMatchCreate(MatchType.PvERaidBoss, _stage.Id, partyType, empty, empty, (r, e) =>
        {
            if(null == e)
            {
                // Only a successful reply updates the cached user list; errors go to the common
                // error popup and the dialog stays open.
                Cache.Status.ListBossRoommUserInfo = r.UserList; 

                OnClose();
            }
            else RpcExceptionHandling.ShowCommonPopup(e, null);
        });
    }

    public void UpdateModeData(l_Stage stage)
    {
        _stage = stage;
    }

    #endregion

    #region Others

    public UIToggle[] CheckToggle;

    private SummonerGroup partyType;

    private l_Stage _stage;

    #endregion
}
