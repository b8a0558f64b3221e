/*
 * Reconnect prompt with quit and reconnect buttons. Initialize fills default localized texts once,
 * SetLabelMessage overwrites them, and SetAction rebinds both buttons' click handlers.
 */
using System;

public class Popup_ReconnectPopup : BaseDialog
{
    private bool m_init = false;
    public UIButton QuitButton;
    public UIButton ReconnectButton;
    public UILabel MessageLabel;
    public UILabel ExitLabel;
    public UILabel ReconnectLabel;

	public override EPopUpType Type
	{
        get { return EPopUpType.Popup_ReconnectPopup;}
	}

    public void Initialize()
    {
        // After the first call this returns early, so texts set later by SetLabelMessage are not
        // overwritten.
        if (m_init)
        {
            return;
        }

        MessageLabel.text = TextTableSystem.Instance.uiTextMessageTable.GetUIMessage((int)RICH_TEXT_MESSAGE.RECONNECT_POPUP_TEXT_SUB);
        ExitLabel.text = TextTableSystem.Instance.uiTextMessageTable.GetUIMessage((int)RICH_TEXT_MESSAGE.RECONNECT_POPUP_TEXT_BUTTON_EXIT);
        ReconnectLabel.text = TextTableSystem.Instance.uiTextMessageTable.GetUIMessage((int)RICH_TEXT_MESSAGE.RECONNECT_POPUP_TEXT_BUTTON_RECONNECT);
        m_init = true;
    }

    public void SetAction(EventDelegate _quitbutton, EventDelegate _reconnectbutton)
    {
        // Clearing before adding keeps repeated calls from stacking handlers.
        QuitButton.onClick.Clear();
        QuitButton.onClick.Add(_quitbutton);
        ReconnectButton.onClick.Clear();
        ReconnectButton.onClick.Add(_reconnectbutton);
        // The reconnect button also closes the popup after its handler; the quit button does not
        // close it.
        ReconnectButton.onClick.Add(new EventDelegate(OnClose));
    }

    public void SetLabelMessage(string message, string exitMsg, string reTryMsg)
    {
        MessageLabel.text = message;
        ExitLabel.text = exitMsg;
        ReconnectLabel.text = reTryMsg;
    }

    public override void OnClose()
    {
        base.OnClose();
    }
}
