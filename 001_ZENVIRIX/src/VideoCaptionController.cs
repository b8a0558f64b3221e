/*
 * Shows timed captions over a video. StartCaption records the start time and resets to the first
 * entry. Each frame, elapsed time is compared with the current entry's start and end times to show
 * or hide the label. After the last entry is hidden, updates stop until StartCaption runs again.
 */
using System;
using UnityEngine;

public class VideoCaptionController : MonoBehaviour
{
	private bool m_started;

	private float m_startTime;
	private int m_captionIndex;
	private bool m_captionOn;

	private CaptionTable m_captionTable;

	private UILabel m_caption;

	private void Start()
	{
	}

	private void Update()
	{
		UpdateCaption();
	}

	public void StartCaption(CaptionTable captionTable, UILabel caption)
	{
		m_captionTable = captionTable;
		m_caption = caption;

		m_captionIndex = 0;
		m_captionOn = false;
		m_startTime = Time.timeSinceLevelLoad;

		m_caption.gameObject.SetActive(m_captionOn);

		m_started = true;
	}

	private void UpdateCaption()
	{
		if (!m_started)
		{
			return;
		}

		var deltaTime = Time.timeSinceLevelLoad - m_startTime;
		if (m_captionOn)
		{
			if (deltaTime < m_captionTable.data[m_captionIndex].m_endTime)
			{
				return;
			}

			OnCaptionHide();
		}
		else
		{
			if (deltaTime < m_captionTable.data[m_captionIndex].m_startTime)
			{
				return;
			}
			OnCaptionShow();
		}
	}

	private void OnCaptionShow()
	{
		m_caption.text = m_captionTable.data[m_captionIndex].m_text;
		m_captionOn = true;
		m_caption.gameObject.SetActive(m_captionOn);
	}

	private void OnCaptionHide()
	{
		m_captionOn = false;
		m_caption.gameObject.SetActive(m_captionOn);
		// The index advances only on hide, so each entry is shown and then hidden. For example,
		// with a start at 10s, an entry timed 1 to 3 is visible from 11s to 13s.
		m_captionIndex += 1;
		if (m_captionIndex >= m_captionTable.data.Count)
		{
			OnCaptionEnd();
		}
	}

	private void OnCaptionEnd()
	{
		m_started = false;
	}
}
