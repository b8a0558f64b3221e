/*
 * Prologue video player. It mutes the FMOD BGM while the video plays and restores the saved volume
 * when playback ends or is skipped. It ensures an AudioListener exists before the base start
 * logic, then shows a localized skip button and starts captions from the intro caption table.
 */
using System;
using UnityEngine;

public class PrologueVideoManager : VideoManager
{
	public static string s_PrologueVideoPanel_PATH = "Prefab/UI/PrologueVideoPanel";

	[SerializeField]
	private VideoCaptionController m_captionController;

	protected override void OnStart()
	{
		AutoAttatAudioListener();
		base.OnStart();
	}

	static AudioListener s_audioListener;
	/// <summary>
	/// Finds any AudioListener in the scene once and caches it. If none exists, it adds one to the
	/// lobby UI camera and caches that instead.
	/// </summary>
	private static void AutoAttatAudioListener()
	{
		if (s_audioListener == null)
		{
			s_audioListener = UnityEngine.Object.FindObjectOfType<AudioListener>();
			if (null == s_audioListener)
			{
				GameObject lobbyCameraObject = UIManager.Instance.GetScene<LobbySceneUI>().uiCamera.gameObject;
				s_audioListener = lobbyCameraObject.AddComponent<AudioListener>();
			}
		}
	}

	private float m_bgmVolumeBackup;

	[SerializeField]
	private UIButton m_skipBtn;
    [SerializeField]
    private UILabel m_skipLabel;

    [SerializeField]
	private UILabel m_caption;

	protected override void OnVideoPlayed()
	{
		// The current BGM volume is saved before it is set to zero, so that both skip and end can
		// put it back.
		m_bgmVolumeBackup = FmodAudioController.Instance.BGMVolume;
		FmodAudioController.Instance.SetBGMSoundVolume(0.0f);
        m_skipLabel.text = TextTableSystem.Instance.uiTextMessageTable.GetUIMessage(13);
        m_skipBtn.gameObject.SetActive(true);
		m_captionController.StartCaption(TextTableSystem.Instance.introCaptionTable, m_caption);
    }

    public void OnPlaySkip()
	{
		mediaPlayerCtrler.Stop();
		mediaPlayerCtrler.UnLoad();
		videoPanel.gameObject.SetActive(false);
		Destroy(gameObject);
		FmodAudioController.Instance.SetBGMSoundVolume(m_bgmVolumeBackup);
	}

	public override void OnPlayEnd()
	{
		base.OnPlayEnd();
		Destroy(gameObject);
		FmodAudioController.Instance.SetBGMSoundVolume(m_bgmVolumeBackup);
	}
}
