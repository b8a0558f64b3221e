/*
 * Coroutine that downloads a URL with WWW, polling each frame until it is done or the timeout
 * passes (a_timeout seconds, or 20 when a_timeout is 0). It then reports bytes, text and error, or
 * 0, null and "Time Out" if it timed out.
 */
using System;
using System.Collections;
using UnityEngine;

public static class UdwHelper
{
	public const int RetryLimitCount = 2;

	private const float _krTimeOut = 5f;

	private const float _defaultTimeOut = 20f;

	public static IEnumerator RequestWWW(string _url, Action<int, string, string> resultCallback, int a_timeout = 0)
	{
		bool isDone = false;
		float timeOut = 0f;
		float timeOutLimit = (a_timeout == 0) ? 20f : a_timeout;
		WWW www = new WWW(_url);
		while (!isDone)
		{
			timeOut += Time.deltaTime;
			if (timeOut >= timeOutLimit)
			{
				isDone = true;
			}
			else
			{
				isDone = www.isDone;
			}
			yield return null;
		}
		if (resultCallback != null)
		{
			// Checked again because the loop also ends on timeout.
			if (www.isDone)
			{
				resultCallback(www.bytesDownloaded, www.text, www.error);
			}
			else
			{
				resultCallback(0, null, "Time Out");
			}
		}
		try
		{
			www.Dispose();
		}
		catch
		{
		}
	}
}
