/*
 * Animates the number on this object's UILabel from OriginValue to ChangeValue over about Duration
 * seconds, then calls an optional end callback. OnEnable starts the coroutine at once, so the
 * values and callback must be set before the object is enabled. Each frame's integer goes into a
 * localized message chosen by UIMessageCode, with thousands separators when Comma is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UIHelp;

public class UILabelCounting : MonoBehaviour
{
	private UILabel CountingLabel;
	private float originValue;
	private long changeValue;
	private System.Action OnEndCallback;

	public bool Comma;
	public string UIMessageCode = "BattleResultGetNum02";
	public float Duration = 0.8f;

	public float OriginValue
	{
		get { return originValue; }
		set
		{
			originValue = value;
		}
	}

	public long ChangeValue
	{
		get { return changeValue; }
		set
		{
			changeValue = value;
		}
	}

	void Awake()
	{
		CountingLabel = this.gameObject.GetComponent<UILabel>();
	}

	void Start()
	{
	}

	void Update()
	{
		

	}

	void OnEnable()
	{
		StartCoroutine(LabelCounting());
	}

	public void SetCallback (System.Action callBack)
	{
		OnEndCallback = callBack;
	}

	public IEnumerator LabelCounting()
	{
		if (IsLabelNullorSameValue(CountingLabel, OriginValue, ChangeValue)) { yield return null; }

		float _Duration = Duration;
		float _Offset = 0.0f;
		if (OriginValue < ChangeValue)
		{
			// Rate per second chosen so the gap closes in Duration seconds, e.g. 0 to 400 with 0.8
			// gives 500 per second.
			_Offset = (ChangeValue - OriginValue) / _Duration;

			while (OriginValue < ChangeValue)
			{
				OriginValue += _Offset * Time.deltaTime;
				SetLabel((int)OriginValue);

				yield return null;
			}
		}
		else
		{
			_Offset = (OriginValue - ChangeValue) / _Duration;

			while (OriginValue > ChangeValue)
			{
				OriginValue -= _Offset * Time.deltaTime;
				SetLabel((int)OriginValue);

				yield return null;
			}
		}

		// The last frame's step can pass the target, so the exact final value is written after the
		// loop.
		SetLabel(ChangeValue);
		if(OnEndCallback != null)
			OnEndCallback();
	}

	private bool IsLabelNullorSameValue(UILabel Label, float OriginValue, long ChangeValue)
	{
		if (Label == null) { return true; }
		if ((long)OriginValue == ChangeValue) { return true; }

		return false;
	}

	public void SetLabel (long Value)
	{
		if (CountingLabel != null)
		{
			string strValue = Comma ? Value.ToString("##,##0") : Value.ToString();
			// UIMessageCode must name a UI_MESSAGE member, or Enum.Parse throws.
			CountingLabel.text = UIHelper.GetLocalSwitchUI((UI_MESSAGE)System.Enum.Parse(typeof(UI_MESSAGE),UIMessageCode),strValue);
		}
	}
}
