/*
 * Lists the player's active hot-time buffs from Cache.Me.HotBuffers, binding one row per buff when
 * the dialog is shown. On close, if the lobby main form is the current form, it is asked to
 * refresh its hot-time buff display.
 */
using System;

using UnityEngine;

public class HotTimePopup : BaseDialog
{
    [SerializeField]
    private UIDraggablePanel2 _scroll = null;

    public override EPopUpType Type { get { return EPopUpType.HotTimepopup; } }

    public static HotTimePopup CreateHotTimePopup()
    {
        HotTimePopup popup = UIManager.BaseScene.ShowPopUpType(EPopUpType.HotTimepopup, null) as HotTimePopup;
        return popup;
    }

    public override void Show()
    {
        base.Show();

        initialize();
    }

    public override void OnClose()
    {
        base.OnClose();

        LobbyMainForm form = UIManager.BaseScene.currentForm as LobbyMainForm;

        if (form != null)
        {
            form.RefreshHotTimeBuff();
        }
    }

    private void initialize()
    {
        HotTimeListItem tempItem = null;

        this._scroll.Init(Cache.Me.HotBuffers.Count,
            (item, index) =>
            {
                if (index >= 0)
                {
                    // Each row is reached through the item's ScrollList, cast to HotTimeListItem.
                    tempItem = item.ScrollList as HotTimeListItem;
                    tempItem.SetData(Cache.Me.HotBuffers[index]);
                }
            });
    }
}
