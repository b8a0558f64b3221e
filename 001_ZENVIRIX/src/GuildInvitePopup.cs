/*
 * Lets a guild member search players by name and invite them. SearchFriend validates the input,
 * calls SearchGuildMember and stores the results. SearchList rebuilds the scroll list from the
 * stored results, and InviteGuildMember removes an invited player from them and rebuilds the list
 * again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UIHelp;

public class GuildInvitePopup : BasePopupForm
{
    public UIDraggablePanel2 scrollContent;

    public GameObject EmptyListObj;
    public GameObject ListObj;

    public UIInput searchNameInput;
    public UILabel searchTitleLabel;

    private List<vt_Profile> searchResultList;

    public override EFormType Type
    {
        get
        {
            return EFormType.GuildInvitePopup;
        }
    }

    private void Awake()
    {
        EmptyListObj.gameObject.SetActive(true);
        ListObj.gameObject.SetActive(false);

        searchTitleLabel.text = string.Empty;
    }

    private void Start()
    {
    }

    private void Update()
    {

    }

    /// <summary>
    /// Null or empty input does nothing. When CheckStringMinMax returns true for the
    /// CharacterNameStringMin and CharacterNameStringMax system values, a notice popup is shown
    /// instead and no search is sent.
    /// </summary>
    public void SearchFriend()
    {
        if (searchNameInput.value == null || searchNameInput.value == string.Empty)
        {
            return;
        }
        else
        {
            if (UIHelper.CheckStringMinMax(searchNameInput.value, l_SystemVariable.GetData<int>("CharacterNameStringMin"), l_SystemVariable.GetData<int>("CharacterNameStringMax")))
            {
                NoticeFriendPopup popup = UIManager.BaseScene.ShowPopUpType(EPopUpType.NoticeFriendPopup) as NoticeFriendPopup;
                popup.Set(UIHelper.GetLocalSwitchUI(UI_MESSAGE.NoResourcesPopup_01),
                  UIHelper.GetLocalSwitchUI(UI_MESSAGE.NoticeFriendPopup_Message_15), searchNameInput.value, string.Empty);

                return;
            }
            else
            {
                GuildRpcHelper.SearchGuildMember(searchNameInput.value, (r, e) =>
                {
                    if (e == null)
                    {
                        searchResultList = r;

                        // searchNameInput.value is read again when the reply arrives, so the title
                        // shows whatever the field holds at that moment, together with the result
                        // count.
                        searchTitleLabel.text = string.Format(UIHelper.GetLocalSwitchUI(UI_MESSAGE.FriendSearchLabel,searchNameInput.value, r.Count));
                        SearchList();
                    }
                    else
                    {
                        RpcExceptionHandling.ShowCommonPopup(e);
                    }
                });
            }
        }
        
    }

    private void SearchList()
    {
        // The scroll view is cleared before either branch, so an empty result leaves no old rows
        // behind. Rows are bound by index into searchResultList, and negative indices are skipped.
        scrollContent.RemoveAll();

        int searchListCount = searchResultList.Count;
        if(searchListCount == 0)
        {
            EmptyListObj.SetActive(true);
        }
        else
        {
            EmptyListObj.SetActive(false);
            ListObj.SetActive(true);

            scrollContent.Init(searchListCount, (item, index)=>
            {
                var com = item.Target.GetComponent<GuildInviteRequestListItem>();
                if(index >= 0)
                {
                    vt_Profile Info = searchResultList[index];
                    com.OnSetItemDataForInvite(this, Info);
                }
            });
        }

        scrollContent.ResetPosition();
    }
    
    public void InviteGuildMember(long playerId, string name)
    {
        GuildRpcHelper.InviteGuildMember(playerId, e =>
        {
            if (e == null)
            {
                Popup_LabelOnlyPopup popup = UIManager.BaseScene.ShowResourcePopUp(EPopUpType.Popup_LabelOnlyPopup) as Popup_LabelOnlyPopup;
                popup.SetLabeStyle(E_LABELSTYLE.LABEL_ONLY, UIHelper.GetLocalSwitchUI(UI_MESSAGE.GuildPopupInviteSuccess,name));
                popup.SetButtonStyle(E_BUTTONSTYLE.BUTTON_OKONLY, null, null);

                // After a successful invite the player is dropped from the local results and the
                // list is rebuilt, so the same entry cannot be invited again from this search.
                searchResultList.RemoveFirst(x => x.PlayerId == playerId);
                SearchList();
            }
            else
            {
                RpcExceptionHandling.ShowCommonPopup(e);
            }
        });
    }
}
