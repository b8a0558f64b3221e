/*
 * Plays the intro dialogue as typewriter text, one localized line after another, and waits for a
 * touch between lines. Show loads the lines and starts PlaySpeaking, which runs PlayTiping for
 * each line. OnTouch sets the isNext flag, which these coroutines share to skip typing and to move
 * on. After the last line and a final touch, the form closes itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class IntroForm : BaseForm
{
	private const float tipingSpeed = 0.05f;

	[SerializeField]
	private UILabel speakLabel;

	private bool isNext = true;

	private List<string> dialogList = new List<string>();

	[SerializeField]
	private Animation StartAni;

	public override EFormType Type => EFormType.IntroForm;

	public override E_STYLE Style => E_STYLE.NORMAL;

	public override void Show()
	{
		base.Show();
		dialogList.Clear();
		try
		{
			// The stored strings hold a literal backslash-n, which is turned into a real newline
			// here. If any lookup throws, the fallback line is added after the lines that loaded.
			dialogList.Add(LocalSwitch.GetLocalUIString(802).Replace("\\n", "\n"));
			dialogList.Add(LocalSwitch.GetLocalUIString(803).Replace("\\n", "\n"));
			dialogList.Add(LocalSwitch.GetLocalUIString(804).Replace("\\n", "\n"));
			dialogList.Add(LocalSwitch.GetLocalUIString(805).Replace("\\n", "\n"));
		}
		catch
		{
			dialogList.Add("Not Found String Data!!");
		}
		StartCoroutine(PlaySpeaking());
	}

	public override void OnClose()
	{
		// A nonzero last player id sends the player to character selection before the form closes.
		if (Cache.Me.Account.LastPlayerId != 0L)
		{
			MainSceneManager.Instance.CharacterSelectLobby(MainSceneManager.SelectPlayerIndex);
		}
		base.OnClose();
	}

	public IEnumerator PlaySpeaking()
	{
		speakLabel.text = string.Empty;
		int i = 0;
		while (i < dialogList.Count)
		{
			string msg = dialogList[i];
			// isNext starts true, so the first line begins without a touch; each later line waits
			// for one.
			while (!isNext)
			{
				yield return null;
			}
			StartAni.Stop();
			speakLabel.text = string.Empty;
			// The flag is reset before typing, so a touch during typing ends that line early
			// instead of skipping ahead.
			isNext = false;
			yield return StartCoroutine(PlayTiping(speakLabel, msg, null));
			StartAni.Play();
			i++;
		}
		while (!isNext)
		{
			yield return null;
		}
		yield return new WaitForSeconds(0.5f);
		OnClose();
	}

	public IEnumerator PlayTiping(UILabel label, string oriString, System.Action callback)
	{
		int curIndex = 0;
		int strLength = oriString.Length;
		char[] strArray = oriString.ToCharArray();
		string oriLabelText = label.text;
		// Adds one character every 0.05 s, so a 40-character line takes about 2 s. A touch fills
		// in the rest of the line and clears the flag, so going to the next line takes a second
		// touch.
		while (curIndex < strLength)
		{
			label.text += strArray[curIndex];
			curIndex++;
			if (isNext)
			{
				label.text = oriLabelText + oriString;
				isNext = false;
				break;
			}
			yield return new WaitForSeconds(0.05f);
		}
		if (callback != null)
		{
			callback();
		}
	}

	public void OnTouch()
	{
		isNext = true;
	}
}
