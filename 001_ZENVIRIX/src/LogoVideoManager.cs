/*
 * Logo video player. It makes sure an AudioListener exists before the base start logic runs, and
 * shows a skip button once the video plays. At the end it destroys its own object and then runs
 * _afterAction.
 */
using UnityEngine;

public class LogoVideoManager : VideoManager {
  public static string s_LogoVideoPanel_PATH = "Prefab/UI/LogoVideoPanel";

  protected override void OnStart() {
    AutoAttatAudioListener();
    base.OnStart();
  }

  [SerializeField]
  UIButton m_skipBtn;

  static AudioListener s_audioListener;
  private static void AutoAttatAudioListener()
  {
    if (s_audioListener == null)
    {
      s_audioListener = Object.FindObjectOfType<AudioListener>();
      if (null == s_audioListener)
      {
        GameObject lobbyCameraObject = UIManager.Instance.GetScene<LobbySceneUI>().uiCamera.gameObject;
        lobbyCameraObject.AddComponent<AudioListener>();
      }
    }
  }


  protected override void OnVideoPlayed() {
    base.OnVideoPlayed();
    m_skipBtn.gameObject.SetActive(true);
  }

  /// <summary>
  /// Skip stops and unloads playback and hides the panel, then goes through OnPlayEnd, so
  /// destruction and _afterAction happen exactly as they do on a natural end.
  /// </summary>
  public void OnPlaySkip() {
    mediaPlayerCtrler.Stop();
    mediaPlayerCtrler.UnLoad();
    videoPanel.gameObject.SetActive(false);
    OnPlayEnd();
  }
  public System.Action _afterAction;

  public override void OnPlayEnd()
  {
    base.OnPlayEnd();
    Destroy(gameObject);
		if (null != _afterAction)
		{
			_afterAction();
		}
  }
}
