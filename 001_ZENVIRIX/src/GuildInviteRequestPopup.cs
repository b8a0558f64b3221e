/*
 * Shows pending join requests for the player's guild and lets them be accepted or rejected. Start
 * loads the list once. Each accept or reject removes the player locally after the server confirms,
 * then redraws. On close, the callback given to SetGuildEditTab learns whether any request was
 * accepted.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UIHelp;

public class GuildInviteRequestPopup : BasePopupForm
{
    public UIDraggablePanel2 scrollContent;

    public GameObject EmptyListObj;
    public GameObject ListObj;

    private List<vt_Profile> RequestedMembers;

    private GuildEditTab EditTab;

    private Action<bool> OnCloseCallback;

    /// <summary>
    /// Set only by a successful accept and never cleared. Rejects alone leave it false, so the
    /// close callback is told to sync only when membership grew.
    /// </summary>
    private bool NeedSync;

    public override EFormType Type
    {
        get
        {
            return EFormType.GuildInviteRequestPopup;
        }
    }

    private void Awake()
    {
        EmptyListObj.gameObject.SetActive(false);
        ListObj.gameObject.SetActive(false);
    }

    private void Start()
    {
        GetRequestedMembers();
    }

    private void Update()
    {

    }

    //정보 창 초기세팅
    public void SetGuildEditTab(GuildEditTab tab, Action<bool> onCloseCallback)
    {
        EditTab = tab;
        OnCloseCallback = onCloseCallback;
    }

    private void GetRequestedMembers()
    {
        GuildRpcHelper.GetRequestedMembers((r, e) =>
        {
            if(e == null)
            {
                RequestedMembers = r;
                RefreshList();
            }
            else
            {
                RpcExceptionHandling.ShowCommonPopup(e);
            }
        });
    }

    private void RefreshList()
    {
        // Also keeps Cache.Me.CachedGuildEnterance.ExistRequestJoin in step with the list, and
        // that flag drives the join-request and manage-tab badges in GuildForm_AfterJoin. Example:
        // rejecting the only pending request leaves a count of 0 and clears the flag.
        scrollContent.RemoveAll();

        int requestMemberCount = RequestedMembers.Count;
        if (requestMemberCount == 0)
        {
            Cache.Me.CachedGuildEnterance.ExistRequestJoin = false;
            EmptyListObj.SetActive(true);
        }
        else
        {
            Cache.Me.CachedGuildEnterance.ExistRequestJoin = true;
            ListObj.SetActive(true);

            scrollContent.Init(requestMemberCount, (item, index) =>
            {
                           var com = item.Target.GetComponent<GuildInviteRequestListItem>();
                if (index >= 0)
                {
                    vt_Profile Info = RequestedMembers[index];
                    com.OnSetItemDataForRequest(this, Info);
                }
            });

            scrollContent.ResetPosition();
        }
    }

    //수락됬을때 교체
    public void AcceptGuildMember(long playerId, string name)
    {
        GuildRpcHelper.AcceptGuildMember(playerId, e =>
        {
            if (e == null)
            {
                Popup_LabelOnlyPopup popup = UIManager.BaseScene.ShowResourcePopUp(EPopUpType.Popup_LabelOnlyPopup) as Popup_LabelOnlyPopup;
                popup.SetLabeStyle(E_LABELSTYLE.LABEL_ONLY, UIHelper.GetLocalSwitchUI(UI_MESSAGE.GuildPopupAcceptJoin, name));
                popup.SetButtonStyle(E_BUTTONSTYLE.BUTTON_OKONLY, null, null);

                NeedSync = true;
                RequestedMembers.RemoveFirst(x => x.PlayerId == playerId);
                RefreshList();
            }
            else
            {
                RpcExceptionHandling.ShowCommonPopup(e);
            }
        });
    }

    //거절됬을때 교체
    public void RejectGuildMember(long playerId)
    {
        GuildRpcHelper.RejectGuildMember(playerId, e =>
        {
            if (e == null)
            {
                RequestedMembers.RemoveFirst(x => x.PlayerId == playerId);
                RefreshList();
            }
            else
            {
                RpcExceptionHandling.ShowCommonPopup(e);
            }
        });
    }

    public override void OnClose()
    {
        base.OnClose();

        // The callback is optional. When set, it runs after the base close with NeedSync, which is
        // true after a single accept even if every other request was rejected.
        if (OnCloseCallback != null)
            OnCloseCallback(NeedSync);
    }
}
