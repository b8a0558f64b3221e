/*
 * Base video player for the splash, logo, intro and prologue players. Start hooks the player's end
 * event and activates it. A coroutine then waits for READY, seeks to zero, plays at the effects
 * volume and calls OnVideoPlayed. Each frame, UpdatePlay either fades the screen color from ready
 * to enable or sets white at once. Any exception shows an error popup and ends playback through
 * OnPlayEnd.
 */
using System;
using UnityEngine;
using System.Collections;

/// <summary>
/// prologueVideo, introVideo가 같은 요소를 갖고 있어 통합함
/// </summary>
public class VideoManager : MonoBehaviour
{
	[SerializeField]
	private MediaPlayerCtrl m_mediaPlayerCtrler;
	protected MediaPlayerCtrl mediaPlayerCtrler
	{
		get { return m_mediaPlayerCtrler; }
	}

	[SerializeField]
	private UIPanel m_videoPanel;
	protected UIPanel videoPanel
    {
		get { return m_videoPanel; }
    }

	[SerializeField]
	private Renderer m_screenRenderer;
	protected Renderer screenRenderer
	{
		get { return m_screenRenderer; }
	}

	private Material m_screenMaterial;
	protected Material screenMaterial
	{
		get { return m_screenMaterial; }
	}

	[SerializeField]
	private float m_colorBlendMax = 2.0f;

	[SerializeField]
	private Color m_readyColor = Color.black;

	protected Color readyColor
	{
		get { return m_readyColor; }
	}

	[SerializeField]
	private Color m_enableColor = Color.white;
	protected Color enableColor
    {
		get { return m_enableColor; }
    }

	//이펙트 끄기
	[SerializeField]
	private bool m_useBlend = false;

	//블렌드정보
	private bool m_colorBlendStart = false;
	protected bool colorBlendStart
	{
		get { return m_colorBlendStart; }
	}

	private float m_playStartTime;
	private float m_deltaTime;
	private Color m_newMaterialColor;

	private void Start()
	{
		OnStart();
	}

	protected virtual void OnStart()
	{
		try
		{
			// Renderer.material gives this renderer its own material instance, so the color
			// changes below do not alter the shared asset. If it is null, the method returns
			// before hooking the end event or starting the coroutine.
			m_screenMaterial = m_screenRenderer.material;
			if (null == m_screenMaterial)
				return;
			
			mediaPlayerCtrler.OnEnd = OnPlayEnd;
			
			mediaPlayerCtrler.gameObject.SetActive(true);
			
		}
		catch (Exception e)
		{
			HandleException(e);
		}
		// This line is also reached after a caught exception, because the catch only reports the
		// error and ends playback; it does not return.
		StartCoroutine("StartPlay");
	}

	protected IEnumerator StartPlay()
	{
		while (mediaPlayerCtrler.GetCurrentState() != MediaPlayerCtrl.MEDIAPLAYER_STATE.READY)
		{
			yield return null;
		}

		try
		{
			mediaPlayerCtrler.SeekTo(0);
			mediaPlayerCtrler.SetVolume(OptionInfo.I.FXSVolume);
			mediaPlayerCtrler.Play();
			OnVideoPlayed();
			// This is the origin of the fade. With the default 2-second blend, 0.5s later the
			// color is 25% of the way from the ready color to the enable color.
			m_playStartTime = Time.time;
			m_colorBlendStart = true;

			if (m_useBlend)
			{
				m_screenMaterial.SetColor(ShaderPropertyIDs._Color, m_readyColor);
			}
		}
		catch (Exception e)
		{
			HandleException(e);
			yield break;
		}

	}

	/// <summary>
	/// 비디오가 시작될 시점을 콜백
	/// </summary>
	protected virtual void OnVideoPlayed()
	{
	}

	private void Update()
	{
		try
		{
			UpdatePlay();
		}
		catch (Exception e)
		{
			HandleException(e);
		}
	}

	protected virtual void UpdatePlay()
	{
		if (!m_colorBlendStart)
			return;

		if (mediaPlayerCtrler.GetCurrentState() != MediaPlayerCtrl.MEDIAPLAYER_STATE.PLAYING)
			return;

		if (m_screenMaterial.GetTexture(ShaderPropertyIDs._MainTex) == null)
			return;

		// 블렌드 하지 않는다면 바로 화면을 보여줌
		if (m_useBlend)
		{
			m_deltaTime = Time.time - m_playStartTime;

			if (m_deltaTime >= m_colorBlendMax)
			{
				m_colorBlendStart = false;
				return;
			}

			m_newMaterialColor = Color.Lerp(m_readyColor, m_enableColor, m_deltaTime / m_colorBlendMax);
			// Alpha is forced to 1, so alpha values in the ready or enable color never make the
			// screen translucent.
			m_newMaterialColor.a = 1.0f;
			m_screenMaterial.SetColor(ShaderPropertyIDs._Color, m_newMaterialColor);
		}
		else
		{
			m_newMaterialColor = Color.white;
			m_screenMaterial.SetColor(ShaderPropertyIDs._Color, m_newMaterialColor);
			m_colorBlendStart = false;
		}
	}

	void OnDestroy()
	{
		OnDestroyCall();
	}

	protected virtual void OnDestroyCall()
	{
		m_screenMaterial.SetColor(ShaderPropertyIDs._Color, m_readyColor);
		mediaPlayerCtrler.UnLoad();
	}

	public virtual void OnPlayEnd()
	{
		mediaPlayerCtrler.UnLoad();
		videoPanel.gameObject.SetActive(false);       
	}

	private void HandleException(Exception e)
	{
		UIManager.ErrorCodePopup(e);
		// The call goes through the virtual OnPlayEnd, so subclass end logic such as callbacks or
		// self-destruction also runs after an error.
		this.OnPlayEnd();
		return;
	}

}
