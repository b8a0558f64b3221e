/*
 * Intro video player. Once playback starts, it shows a localized skip button and runs captions
 * from the intro caption table. Both a skip and a natural end store the IntroVideoPlayed flag as 1
 * in PlayerPrefs before raising EndCallback.
 */
using UnityEngine;

public class IntroVideoManager : VideoManager
{
    public const string IntroVideoPlayed = "IntroVideoPlayed";

    [SerializeField]
    private VideoCaptionController m_captionController;

    [SerializeField]
    private UIButton m_skipBtn;
    [SerializeField]
    private UILabel m_skipLabel;

    [SerializeField]
    private UILabel m_caption;

    public System.Action EndCallback;

    protected override void OnVideoPlayed() {
        base.OnVideoPlayed();
        m_skipLabel.text = TextTableSystem.Instance.uiTextMessageTable.GetUIMessage(13);
        m_skipBtn.gameObject.SetActive(true);
        m_captionController.StartCaption(TextTableSystem.Instance.introCaptionTable, m_caption);
    }

    /// <summary>
    /// Skip stops the player, unloads it and hides the panel itself instead of calling OnPlayEnd,
    /// so the base end handling does not run on this path.
    /// </summary>
    public void OnPlaySkip() {
        mediaPlayerCtrler.Stop();
        mediaPlayerCtrler.UnLoad();
        videoPanel.gameObject.SetActive(false);
        PlayerPrefs.SetInt(IntroVideoPlayed, 1);
        if (EndCallback != null) EndCallback();
    }

    public override void OnPlayEnd() {
        base.OnPlayEnd();
        PlayerPrefs.SetInt(IntroVideoPlayed, 1);
        if (EndCallback != null) EndCallback();
    }
}
