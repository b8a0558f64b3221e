/*
 * Scrolls one ticker message. SetMessage loads the two animation clips, lays out the label and
 * starts Play, which runs the locale's clip. If the text is wider than the panel, Play slides it
 * back and forth before restoring its position. IsPlaying stays true until the clip ends, which is
 * how the controller tells busy displays from free ones.
 */
using System.Collections;
using UnityEngine;

public class ElectronicDisplayHud : MonoBehaviour
{
	[SerializeField]
	private UIPanel panel;

	[SerializeField]
	private UILabel DisplayMsgLabel;

	[SerializeField]
	private Animation Anim;

	[SerializeField]
	private float StartDelay = 0.8f;

	[SerializeField]
	private float MoveTime = 1.5f;

	[SerializeField]
	private int PingpongCount = 1;

	private bool isPlaying;

	private bool isSlide;

	private bool isFront;

	private int differentWidth;

	private float oriPostionX;

	private float postionX;

	private Transform trans;

	private Vector3 OriPos;

	private AnimationClip clip1;

	private AnimationClip clip2;


	public bool IsPlaying
	{
		get { return isPlaying; }
	}

	public void SetMessage(string message)
	{
		SetClip();
		SetLabel(message);
		StartCoroutine(Play());
	}

	private void SetClip()
	{
		if (clip1 == null)
		{
			clip1 = Anim.GetClip("Animation_ElectronicDisPlay1");
		}
		if (clip2 == null)
		{
			clip2 = Anim.GetClip("Animation_ElectronicDisPlay2");
		}
	}

	private void SetLabel(string message)
	{
		trans = DisplayMsgLabel.transform;
		OriPos = DisplayMsgLabel.transform.localPosition;

		// UG text is anchored on the right at x 110; other languages are anchored on the left at x
		// -110.
		if (LocalSwitch.CurLocal == LocalLanguage.UG)
		{
			OriPos.x = 110;
			DisplayMsgLabel.pivot = UIWidget.Pivot.Right;
		}
		else
		{
			OriPos.x = -110;
			DisplayMsgLabel.pivot = UIWidget.Pivot.Left;
		}
		DisplayMsgLabel.transform.localPosition = OriPos;
		DisplayMsgLabel.text = message;
		DisplayMsgLabel.Update();

		// The overflow past the panel plus a 20-unit margin: a 500-wide label in a 300-wide panel
		// gives 220, so a left-pivot label slides between -330 and -110.
		differentWidth = DisplayMsgLabel.width - (int)panel.width;
		isSlide = differentWidth > 0;
		differentWidth += 20;

		if (LocalSwitch.CurLocal == LocalLanguage.UG)
		{
			isFront = true;
			postionX = trans.localPosition.x;
			oriPostionX = trans.localPosition.x + differentWidth;
		}
		else
		{
			isFront = false;
			postionX = trans.localPosition.x - differentWidth;
			oriPostionX = trans.localPosition.x;
		}
	}

	public void Stop()
	{
		StopCoroutine(Play());
		Anim.Stop();
		isPlaying = false;
		gameObject.SetActive(false);
	}

	private IEnumerator Play()
	{
		isPlaying = true;
		Anim.clip = LocalSwitch.CurLocal == LocalLanguage.UG ? clip1 : clip2;
		Anim.Play();

		while (Anim.isPlaying)
		{
			if (isSlide)
			{
				yield return SlideLabel();
			}
			else
			{
				yield return null;
			}
		}
		trans.localPosition = OriPos;
		isPlaying = false;
	}

	private IEnumerator SlideLabel()
	{
		yield return new WaitForSeconds(StartDelay);
		int count = 0;
		Vector3 pos = trans.localPosition;
		while (count < PingpongCount)
		{
			// Speed is differentWidth per MoveTime, so one end-to-end pass takes MoveTime seconds;
			// each arrival at an end counts one ping-pong.
			float moveDistance = Time.deltaTime * (differentWidth / MoveTime);
			if (isFront)
			{
				pos.x += moveDistance;
				if (pos.x > oriPostionX)
				{
					pos.x = oriPostionX;
					isFront = false;
					count++;
				}
			}
			else
			{
				pos.x -= moveDistance;
				if (pos.x < postionX)
				{
					pos.x = postionX;
					isFront = true;
					count++;
				}
			}
			trans.localPosition = pos;
			yield return null;
		}
		// Clearing isSlide makes later frames of Play only wait for the clip, so the slide happens
		// once per message.
		isFront = false;
		isSlide = false;
	}
}
