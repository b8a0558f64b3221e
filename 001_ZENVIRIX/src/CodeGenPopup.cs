/*
 * Drives the private raid code dialog. It can show a code the player already owns, create a new
 * code for the current raid, or take a typed code, check it and hand it to the raid start
 * callback. Each action runs an RPC whose callback opens a follow-up popup: CodeRequestPopup, an
 * input popup or a message popup. This dialog hides itself with OnHide meanwhile and comes back
 * through Show when that popup closes. The clickLock flag is shared by every path: it blocks
 * repeat clicks and makes OnClose and OnBack do nothing while a request or child popup is pending.
 */
using System;
using UnityEngine;
using UIHelp;
using System.Collections.Generic;

public class CodeGenPopup : BaseDialog {
    /// <summary>
    /// Set at the start of each request and cleared in its callbacks; while true, GenerateCode and
    /// InputCode ignore clicks and OnClose/OnBack return early.
    /// </summary>
    private bool clickLock = false;

    private int m_lastRaidId;
    private int m_curRaidId;
    /// <summary>
    /// Receives the entered code and its raid id once a typed code passes the expiry and rank
    /// checks in InputCode.
    /// </summary>
    private System.Action<string, int> CallbackRaidStart;

    public override EPopUpType Type { get { return EPopUpType.CodeGenPopup; } }

    /// <summary>
    /// Clears Cache.ClipboardData so the input popup shows no stale placeholder, then asks the
    /// server for a private raid the player already owns. A non-empty code means one exists, so it
    /// is shown straight away in place of this dialog.
    /// </summary>
    public void ShowFinalize(int a_lastRaid, int a_raidid, System.Action<string, int> a_callbackRaidStart) {
        this.m_lastRaidId = a_lastRaid;
        this.m_curRaidId = a_raidid;
        this.CallbackRaidStart = a_callbackRaidStart;

        this.clickLock = true;
        Cache.ClipboardData = string.Empty;

        // Locked during the query so the dialog can't be closed or clicked before the answer
        // arrives; the lock is lifted when the answer comes back and set again only if a code is
        // shown.
        BattleBossRaidRPCHelper.QueryPrivateOwner((vPrivateBossRaid r, Exception e) => {
            this.clickLock = false;
            if (e != null) {
                RpcExceptionHandling.ShowCommonPopup(e);
            } else {
                if (!string.IsNullOrEmpty(r.Code)) {
                    this.clickLock = true;
                    var codePopup = UIManager.BaseScene.ShowPopUpType<CodeRequestPopup>(EPopUpType.CodeRequestPopup);
                    // The lock stays on while the code popup is open, and its close callback
                    // unlocks and re-shows this dialog, which OnHide hides below.
                    codePopup.ShowFinalize(r.Code, r.UtcExpire, onCloseCallback: () => {
                        this.clickLock = false;
                        this.Show();
                    });
                    this.OnHide();
                }
            }
        });
    }
    void releaseClickLock() {
        this.clickLock = false;
    }
    /// <summary>
    /// Asks the server for a new private key for m_curRaidId and shows the returned code with its
    /// expiry; on error only the lock is released and this dialog stays visible.
    /// </summary>
    public void GenerateCode() {
        if (!clickLock) {
            clickLock = true;

            BattleBossRaidRPCHelper.CreatePrivateKey(m_curRaidId, (vPrivateBossRaid ci, Exception e) => {
                if (e != null) {
                    RpcExceptionHandling.ShowCommonPopup(e);
                    clickLock = false;
                } else {
                    var codePopup = UIManager.BaseScene.ShowPopUpType<CodeRequestPopup>(EPopUpType.CodeRequestPopup);
                    codePopup.ShowFinalize(ci.Code, ci.UtcExpire, onCloseCallback: () => {
                        clickLock = false;
                        Show();
                    });
                    OnHide();
                }
            });
        }
    }

    public void InputCode() {
        if (!clickLock) {
            clickLock = true;

            var inputCodePopup = UIManager.BaseScene.ShowPopUpType<Popup_LabelMessageInput>(EPopUpType.Popup_LabelMessageInput);
            inputCodePopup.SetTitle(UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.CodeGenInputTitle));
            inputCodePopup.SetDesc(UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.CodeGenInputTip));
            // Cache.ClipboardData holds the last code shown by CodeRequestPopup, so it is offered
            // as the placeholder.
            if (!string.IsNullOrEmpty(Cache.ClipboardData)) {
                inputCodePopup.SetPlaceHolder(Cache.ClipboardData);
            }
            inputCodePopup.SetConfirmAction((str) => {
                BattleBossRaidRPCHelper.QueryPrivateCode(str, (vPrivateBossRaid r, Exception e) => {
                    if (e != null) {
                        clickLock = false;

                        RpcExceptionHandling.ShowCommonPopup(e);
                        Show();
                    } else {
                        l_Raid l_r = l_Raid.List.Find(x => x.Id == r.RaidId);

                        // UtcExpire is compared with the server time in DateTime.ToBinary form,
                        // the same form CodeRequestPopup decodes with DateTime.FromBinary; a code
                        // whose expiry has passed is reported as not found.
                        if (UIHelper.GetNowServerTime().ToBinary() > r.UtcExpire) {
                            clickLock = false;
                            Singleton<UIManager>.I.ShowLabelOnlyWithUIString(UI_MESSAGE.CodeGenTitle, 
                                UI_MESSAGE.CodeGenNotFound, 
                                () => { Show(); },
                                () => { Show(); },
                                E_BUTTONSTYLE.BUTTON_SYSTEM,
                                E_LABELSTYLE.LABEL_ONLY);
                        } else if (Cache.Me.SelectedPlayer.TopArenaRank < l_r.RaidOpenConditionValue) {
                            // Reached when TopArenaRank is below the raid's
                            // RaidOpenConditionValue; the message shows that required value.
                            clickLock = false;
                            Singleton<UIManager>.I.ShowLabelOnlyPopup(LocalSwitch.GetLocalRaidMessage(l_r.RaidOpenConditionValue).Name,
                                UIHelper.GetLocalSwitchUI(UI_MESSAGE.CodeGenNeedMoveUp, l_r.RaidOpenConditionValue),
                                E_BUTTONSTYLE.BUTTON_SYSTEM,
                                E_LABELSTYLE.LABEL_ONLY,
                                () => { Show(); },
                                () => { Show(); });
                        } else {
                            // Stores the code's expiry in Cache.RaidCodeExpire before handing the
                            // code and raid id to CallbackRaidStart.
                            Cache.RaidCodeExpire = r.UtcExpire;
                            this.CallbackRaidStart(r.Code, r.RaidId);
                            // clickLock is cleared on this path, so this OnClose closes the popup.
                            clickLock = false;
                            OnClose();
                        }
                    }
                });
            });
            // Closing the input popup unlocks and re-shows this dialog.
            inputCodePopup.SetCloseAction(new System.Func<bool>(() => {
                clickLock = false;
                Show();
                return true;
            }));
            inputCodePopup.SetOkButtonType(Popup_LabelMessageInput.OkButton_Type.Close);
            // Hidden only after the input popup is fully set up; the close action, an error and
            // both failed checks call Show again, while the success path closes this dialog.
            OnHide();
        }
    }

    /// <summary>
    /// Ignored while clickLock is set, so a close during a pending request or an open child popup
    /// leaves the dialog and its callbacks in place.
    /// </summary>
    public override void OnClose() {
        if (clickLock) {
            return;
        }
        base.OnClose();
    }

    /// <summary>
    /// Same guard as OnClose, applied to the back action.
    /// </summary>
    public override void OnBack() {
        if (clickLock) {
            return;
        }
        base.OnBack();
    }
}
