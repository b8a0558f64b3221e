/*
 * Base for event popups that are opened from the lobby with two callbacks and that the player can
 * hide for the rest of the day. A PlayerPrefs key built from the popup type and the player id
 * stores the day of the month on which hiding was chosen.
 */
using UnityEngine;
using System;

public abstract class EventPopupBase : BaseDialog
{
    protected const string  prefsKey = "{0}_{1}";
    protected System.Action CloseCallback = null;
    protected System.Action LobbyPopupEndCallback = null;

    /// <summary>
    /// Reads that stored day, which is 0 when unset. A stored 14 blocks the popup only while
    /// today's day of the month is 14, and since days run from 1 to 31, a 0 never blocks.
    /// </summary>
    public static bool CanOpenPopup(EPopUpType a_type)
    {
        string key = string.Format(prefsKey, a_type, Cache.Me.SelectedPlayer.PlayerId);
        int lastDay = PlayerPrefs.GetInt(key, 0);
        return lastDay != DateTime.Now.Day;
    }

    protected void SetNotOpenPopup(bool notOpening)
    {
        string key = string.Format(prefsKey, Type, Cache.Me.SelectedPlayer.PlayerId);
        PlayerPrefs.SetInt(key, notOpening ? DateTime.Now.Day : 0);
    }

    /// <summary>
    /// Opens the popup asynchronously only on the lobby main form and attaches both callbacks to
    /// it. Outside the lobby, or when no popup is created, the lobby end callback runs at once so
    /// the caller's sequence goes on.
    /// </summary>
    public static void CreatePopup(EPopUpType pt, System.Action _CloseCallback, System.Action _LobbyPopupEndCallback)
    {
        BaseForm baseForm = UIManager.BaseScene.currentForm;
        if (baseForm is LobbyMainForm)
        {
            UnitySingletonPersistent<GameManager>.I.StartCoroutine(
                UIManager.BaseScene.ShowPopUpTypeAcync<EventPopupBase>(
                    pt,
                    (popup) =>
                    {
                        if (popup != null)
                        {
                            popup.CloseCallback += _CloseCallback;
                            popup.LobbyPopupEndCallback += _LobbyPopupEndCallback;
                        }
                        else if (_LobbyPopupEndCallback != null)
                            _LobbyPopupEndCallback.Invoke();
                    }));
        }
        else if (_LobbyPopupEndCallback != null)
            _LobbyPopupEndCallback.Invoke();
    }

    public override void OnClose()
    {
        // The close callback runs before the base close.
        if (CloseCallback != null)
            CloseCallback();

        base.OnClose();
    }
}
