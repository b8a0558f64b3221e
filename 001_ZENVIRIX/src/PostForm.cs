/*
 * Drives a popup mail form that splits the player's cached mail into GM mail and user mail, and
 * marks unread items. Show starts a mail request for entries 0 to 100; on success the callback
 * rebuilds both lists and the unread flags from Cache.Me.ListMail, then updates the three
 * new-marks. On failure it shows an error popup instead. On close, a true NewItem triggers an
 * inventory refresh and a time-box request on the lobby form before base.OnClose runs.
 */
using System;
using System.Collections.Generic;

using UnityEngine;


public class PostForm : BaseTabForm
{
	public override EFormType Type { get { return EFormType.PostForm; } }

	public override E_STYLE Style { get { return E_STYLE.POPUP; } }

	[SerializeField]
	private GameObject NewPresentMark;

	[SerializeField]
	private GameObject NewReceiveMark;

	[SerializeField]
	private GameObject NewGMMark;

	/// <summary>
	/// Rebuilt on each successful RequestMailList: true when any user mail has ReadFlag 0.
	/// </summary>
	private bool newReceive = false;

	private bool newGM = false;

	private enum E_TAB
	{
		PRESENT,
		RECEIVE,
		SEND
	}

	/// <summary>
	/// When true, OnClose reloads inventory and asks the lobby form for its time boxes.
	/// </summary>
	public bool NewItem;

	public List<vt_Mail> listUserMail;

	public List<vt_Mail> listGMMail;

	public override void Show()
	{
		base.Show();
        RequestMailList(null);
        AchievementUtil.IncreaseQuestCount(QuestCode.OpenMail);
	}

	public override void OnClose()
	{
        if (NewItem) {
            RefreshReadyForm();
			// The lobby is looked up in the form history first; if it is not there, the UI-new
			// state is requested and the currently active LobbyMainForm is used instead.
			LobbyMainForm lobbyMainForm = UIManager.BaseScene.GetPrevForm<LobbyMainForm>();
            if (lobbyMainForm == null) {
				RefreshPostFormNewMark();
				lobbyMainForm = UIManager.BaseScene.GetActiveForm<LobbyMainForm>();
			}
			if (lobbyMainForm != null) {
				lobbyMainForm.RequestTimeBoxes();
			}
		}

        base.OnClose();
	}

    public void RefreshReadyForm(Action func = null)
    {
        Debug.Log("Call RefreshReadyForm!");
        // The caller's func runs only after a successful inventory fetch and the InventoryForm
        // refresh; on error only the popup is shown.
        InventoryRpcHelper.GetInventoryItem((e) =>
        {
            if (e != null)
            {
                RpcExceptionHandling.ShowCommonPopup(e);
            }
            else
            {
                _RefreshReadyForm();

                if (func != null)
                {
                    func();
                }

            }

        }
        );
    }
    
    public void RequestMailList(Action callback)
    {
        MailRpcHelper.GetMails(0,100, (e) =>{
            // Unity's overloaded equality makes a destroyed form compare equal to null, so a reply
            // arriving after the form is gone touches no fields.
            if (this == null) {
                return;
            }
			if (e == null) {
				if (listGMMail == null) {
					listGMMail = new List<vt_Mail>();
				}
				if (listUserMail == null) {
					listUserMail = new List<vt_Mail>();
				}
				
				// Flags are cleared before the rescan so that mail read since the last request no
				// longer lights a mark.
				newGM = false;
				newReceive = false;
				listGMMail.Clear();
				listUserMail.Clear();
				vt_Mail tempMail = null;
				for (int i = 0; i < Cache.Me.ListMail.Count; i++) {
					tempMail = Cache.Me.ListMail[i];
					// Sender id 0 counts as GM mail; e.g. one unread mail from sender 0 plus two
					// read user mails gives newGM true, newReceive false.
					if (tempMail.SenderAccountId == 0) {
						newGM |= tempMail.ReadFlag == 0;
						listGMMail.Add (tempMail);
					} else {
						newReceive |= tempMail.ReadFlag == 0;
						listUserMail.Add (tempMail);
					}
				}
				
				RefeshNewMarkInPopup ();
				
				if (callback != null) {
					callback ();
				}
			} else {
				RpcExceptionHandling.ShowCommonPopup(e);
			}
        });
	}

	public void RefeshNewMarkInPopup ()
	{
		// The present mark follows the cached gift count, not the mail lists.
		SetActive (Cache.Me.ListGift.Count != 0, NewPresentMark);
		SetActive (newReceive, NewReceiveMark);
		SetActive (newGM, NewGMMark);
	}
	
	private void _RefreshReadyForm()
    {
        InventoryForm form = UIManager.BaseScene.GetActiveForm<InventoryForm>();
        if (form != null)
        {
            form.RefreshSeverList();
        }
    }

	/// <summary>
	/// Calls SetActive only when the state actually changes.
	/// </summary>
	private void SetActive (bool active, GameObject gameObject)
	{
		if (gameObject.activeSelf != active) {
			gameObject.SetActive(active);
		}
	}

	private void RefreshPostFormNewMark ()
	{
		// Only errors are handled; the returned result is ignored here.
		CharacterRpcHelper.GetUINew(
			(r, e) =>
			{
				if (e != null) {
					RpcExceptionHandling.ShowCommonPopup(e);
				}
			}
			);
	}
}
