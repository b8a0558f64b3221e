/*
 * Runs a cooldown overlay. StartCoolTime sets the remaining time to the configured duration and
 * shows the object. Update counts it down each frame, shrinking a radial fill and a whole-second
 * label. StopCoolTime hides the object and reports the slot index through OnCoolTimeEnd.
 */
using UnityEngine;

public class UICoolTime : MonoBehaviour
{
	public delegate void CoolTimeEndDelegate(int slotindex);

	public enum CoolTimeType
	{
		FillNone,
		FIllRadial360
	}

	private UISprite sprite;

	/// <summary>
	/// Duration in seconds; at zero or below, Update never counts down.
	/// </summary>
	private float coolTime = 1f;

	private float checkTime;

	private GameObject cachObject;

	private CoolTimeType coolType = CoolTimeType.FIllRadial360;

	public CoolTimeEndDelegate OnCoolTimeEnd;

	private int m_slotindex;

	private UILabel cooltimelabel;

	public bool IsPlayCoolTime
	{
		get
		{
			return checkTime > 0f;
		}
	}

	private void Awake()
	{
		cachObject = base.gameObject;
		sprite = base.gameObject.GetComponent<UISprite>();
		// Without a UISprite, Awake stops here: no collider, no fill setup, and the object is not
		// hidden.
		if (sprite == null)
		{
			return;
		}
		if (base.GetComponent<Collider>() == null)
		{
			NGUITools.AddWidgetCollider(base.gameObject);
		}
		sprite.type = UIBasicSprite.Type.Filled;
		sprite.fillDirection = UIBasicSprite.FillDirection.Radial360;
		// Starts hidden; this also fires OnCoolTimeEnd if a handler is already set.
		StopCoolTime();
	}

	public void SetCoolTimeType(CoolTimeType type)
	{
		if (!(sprite == null))
		{
			coolType = type;
			switch (coolType)
			{
			case CoolTimeType.FillNone:
				sprite.type = UIBasicSprite.Type.Simple;
				break;
			case CoolTimeType.FIllRadial360:
				sprite.type = UIBasicSprite.Type.Filled;
				sprite.fillDirection = UIBasicSprite.FillDirection.Radial360;
				break;
			}
		}
	}

	public void SetCoolTimeLabel(ref UILabel _cooltime)
	{
		cooltimelabel = _cooltime;
	}

	public void SetCoolTime(float time, int slotindex)
	{
		coolTime = time;
		m_slotindex = slotindex;
	}

	public void ReduceCollTime(float time)
	{
		// When no cooldown is running checkTime is already 0, so any call ends in StopCoolTime and
		// fires OnCoolTimeEnd again.
		checkTime -= time;
		if (checkTime <= 0f)
		{
			StopCoolTime();
		}
	}

	public void StartCoolTime(int slotindex)
	{
		// Restarts from the full duration even if a cooldown is already running.
		checkTime = coolTime;
		cachObject.SetActive(true);
		m_slotindex = slotindex;
	}

	public void StopCoolTime()
	{
		checkTime = 0f;
		cachObject.SetActive(false);
		if (OnCoolTimeEnd != null)
		{
			OnCoolTimeEnd(m_slotindex);
		}
	}

	private void Update()
	{
		if (!(coolTime <= 0f) && checkTime > 0f)
		{
			checkTime -= Time.deltaTime;
			// Clamped so the fill ratio never goes negative.
			checkTime = Mathf.Max(checkTime, 0f);
			if (sprite != null && coolType != CoolTimeType.FillNone)
			{
				// Remaining fraction, e.g. 2.5 s left of 5 s gives a fill of 0.5.
				sprite.fillAmount = checkTime / coolTime;
			}
			if (cooltimelabel != null)
			{
				// Truncates, so 2.7 s shows "2" and the last second shows "0".
				cooltimelabel.text = ((int)checkTime).ToString();
			}
			if (checkTime <= 0f)
			{
				StopCoolTime();
			}
		}
	}
}
