/*
 * Shows a short toast message that closes itself and then runs an optional callback. The static
 * factories open the popup through the base scene and call Initialize, which stores the message,
 * the callback, the start time and the stay time. Update then closes the toast once, either when
 * the popup animation has stopped or when the stay time has passed.
 */
using System;
using UnityEngine;

public class SimpleToastPopup : BaseDialog
{
    #region Constants
    /// <summary>
    /// Default stay time in milliseconds, 2.3 seconds.
    /// </summary>
    private const int   cnst_defaultToastStay   = 2300;
    #endregion


    #region SerializeFiled    
    [SerializeField]
    private UILabel      MessageLabel;
    [SerializeField]
    private Animation    PopupAni;
    #endregion

    private float       secCount;

    #region Action Callback
    private Action          endingCallback = null;
    #endregion

    private int m_stayMillis;
    private float m_timeStamp;
    private bool m_closed;


    public override EPopUpType Type
    {
        get
        {
            return EPopUpType.SimpleToastPopup;
        }
    }

    public static SimpleToastPopup CreateSimpleToastPopup(string msg, Action callback, int a_stayMillis = cnst_defaultToastStay)
    {
        SimpleToastPopup popup = (SimpleToastPopup)UIManager.BaseScene.ShowPopUpType(EPopUpType.SimpleToastPopup, null);
        popup.Initialize(msg, callback, a_stayMillis);
        return popup;
    }

    /// <summary>
    /// Builds the message from the item name. isPost picks one pair of messages and false picks the
    /// other; within each pair a count above 1 uses the counted form, and 0 or 1 uses the uncounted
    /// form. Counts get digit grouping, so 12345 becomes "12,345" under a culture that separates
    /// groups with commas.
    /// </summary>
    public static SimpleToastPopup CreateSimpleToastPopup(
        string itemName,
        int count = 0,
        bool isPost = false,
		Action callback = null,
        int a_stayMillis = cnst_defaultToastStay
        )
    {
        string messageBase = string.Empty;

        if (isPost)
        {
            if (count > 1)
            {
                string countText    = string.Format("{0:#,0}", count);

                messageBase         = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.SimpleToastGetLabel_03, countText, itemName);
            }
            else
            {
                messageBase         = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.SimpleToastGetLabel, itemName);
            }
        }
        else
        {
            if (count > 1)
            {
                string countText    = string.Format("{0:#,0}", count);
                messageBase         = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.SimpleToastGetLabel_05, countText, itemName);
            }
            else
            {
                messageBase         = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.SimpleToastGetLabel_04, itemName);
            }
        }

        return CreateSimpleToastPopup(messageBase, callback, a_stayMillis);
    }


	public override void Show()
    {
        FmodAudioController.Instance.playOneShot("UI", "UI_ToastPop");
		base.Show();
    }

    /// <summary>
    /// The ending callback runs after the base close, for both the timed close and the
    /// animation-driven close.
    /// </summary>
    public override void OnClose()
    {
        base.OnClose();

        if (endingCallback != null)
        {
            endingCallback();
        }
    }

    public void Initialize(string msg, Action callback, int a_stayMillis = cnst_defaultToastStay)
    {
        MessageLabel.text = msg;
        endingCallback = callback;
        // realtimeSinceStartup is used, so the stay time runs in real time and is not scaled by
        // Time.timeScale.
        m_timeStamp = Time.realtimeSinceStartup;
        m_stayMillis = a_stayMillis;
        m_closed = false;
    }

    void Update()
    {
        if (m_closed)
            return;

        if (PopupAni != null && !PopupAni.isPlaying)
        {
               m_closed = true;
               OnClose();
               return;
        }

        // Closes once the elapsed milliseconds exceed the stay time: with 2300 and a start at 10.0
        // s, it closes on the first frame after 12.3 s. A stay time of 0 or less turns this timer
        // off and leaves only the animation check. Setting it to 0 after closing, together with
        // m_closed, keeps it from firing again.
        if (m_stayMillis > 0 && m_stayMillis < (int)((Time.realtimeSinceStartup - m_timeStamp) * 1000f))
        {
            m_closed = true;
            OnClose();
            m_stayMillis = 0;
        }
    }
}
