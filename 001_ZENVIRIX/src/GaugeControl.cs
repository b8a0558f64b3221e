/*
 * Drives NGUI sliders that animate toward a gauge value. AddGaugeValue records where to animate
 * from in prevGauge, applies the change to curGauge and sets checkTime to delayTime. Each Update
 * counts checkTime down and lerps from prevGauge to curGauge. HPGaugeControl adds damage and heal
 * sliders with a 1.5 second delay. MultiHPGaugeControl splits a total HP over stacked bars sized
 * by hpList, and changes bar and color when the animated value leaves the current bar. Update must
 * be called every frame.
 */
using System;
using UnityEngine;

[Serializable]
public class GaugeControl
{
	public UISlider  curSlider;

	/// <summary>
	/// Animation length in seconds; checkTime counts down from it.
	/// </summary>
	protected float delayTime = 0.5f;

	public float maxGauge     = 100;

	public float curGauge     = 100;
	public float prevGauge    = 100;

	public bool  isPlay;

	protected float checkTime;
	protected float ratio;

	public virtual void AddGaugeValue(int val)
	{
		if (val == 0) return;

		if (!isPlay)
			prevGauge = curGauge;
		else
			prevGauge = Mathf.Lerp (curGauge, prevGauge, checkTime / delayTime);

		// 현재값 변조
		curGauge += val; 
		// Clamped to 0..maxGauge; for example, 90 + 30 with max 100 gives 100.
		curGauge = Mathf.Max (0f,curGauge);
		curGauge = Mathf.Min (curGauge, maxGauge);

		checkTime = delayTime;
	}

	public virtual void Update()
	{
		if (curSlider == null ) return;

		if (maxGauge <= 0)
		{
			curSlider.value = 0f;
			return;
		}

		if (checkTime <= 0f)
		{
			curSlider.value = curGauge / maxGauge;
			return;
		}

		if (checkTime > 0f)
		{
			checkTime -= Time.deltaTime;
			checkTime  = Mathf.Max (checkTime,0f);

			isPlay = true;
			
			// Runs from prevGauge at t = 1 (checkTime equals delayTime) to curGauge at t = 0.
			ratio  = Mathf.Lerp(curGauge, prevGauge, checkTime / delayTime);
			ratio /= maxGauge;

			// A drop shows the new value at once; only a rise is animated.
			if (prevGauge > curGauge)
			{
				curSlider.value = curGauge / maxGauge;
			}
			else if (prevGauge <= curGauge)
			{
				curSlider.value = ratio; 
			}
		}
	}

	public virtual void AsyncGaugeValue(int resultGauge, int val)
	{
		// Sets curGauge so that adding val lands on resultGauge. Example: result 80 with val 20
		// animates from 60 to 80. With val 0 it jumps straight to resultGauge and starts no
		// animation.
		curGauge = resultGauge - val;

		if (val != 0)
		{
			AddGaugeValue(val);
		}
	}
}

[Serializable]
public class HPGaugeControl : GaugeControl
{
	public UISlider healSlider;
	public UISlider damageSlider;

	public void Init()
	{
		healSlider.gameObject.SetActive(false);
		damageSlider.gameObject.SetActive(false);

		delayTime = 1.5f;
	}

	public override void Update()
	{
		if (curSlider == null || damageSlider == null || healSlider == null) return;

		if (maxGauge <= 0)
		{
			curSlider.value = 0f;
			damageSlider.gameObject.SetActive(false);
			healSlider.gameObject.SetActive(false);
			return;
		}

		if (checkTime <= 0f)
		{
			curSlider.value = curGauge / maxGauge;
			damageSlider.gameObject.SetActive(false);
			healSlider.gameObject.SetActive(false);
			return;
		}

		if (checkTime > 0f)
		{
			checkTime -= Time.deltaTime;
			checkTime  = Mathf.Max (checkTime,0f);

			isPlay = true;
			
			ratio  = Mathf.Lerp(curGauge, prevGauge, checkTime / delayTime);
			ratio /= maxGauge;

			// On a drop, the main bar jumps down and damageSlider trails from the old value. On a
			// rise, healSlider marks the target and the main bar grows. Equal values leave every
			// slider as it is.
			if (prevGauge > curGauge)
			{
				curSlider.value = curGauge / maxGauge;
				damageSlider.gameObject.SetActive(true);
				healSlider.gameObject.SetActive(false);
				damageSlider.value = ratio;
			}
			else if (prevGauge < curGauge)
			{
				curSlider.value = ratio;
				damageSlider.gameObject.SetActive(false);
				healSlider.gameObject.SetActive(true);
				healSlider.value = curGauge / maxGauge;
			}
		}
	}

}

[Serializable]
public class MultiHPGaugeControl : GaugeControl
{
  public UISlider healSlider;
  public UISlider damageSlider;

	public UISprite curGaugeSprite;
  public UISprite backGaugeSprite;

  public UILabel gaugeCountLabel;
  /// <summary>
  /// curHP tracks the summed total, while curGauge holds only the current bar's share, which Update
  /// shifts by bar sizes.
  /// </summary>
  public int maxHP;
  public int curHP;
  public int activeHP;

  /// <summary>
  /// Key into hpDic whose value activeHP mirrors; chosen by ActiveHP.
  /// </summary>
  public long activeHPID;

  /// <summary>
  /// HP per account; AsyncGaugeValue sums these values into the total.
  /// </summary>
  public System.Collections.Generic.Dictionary<long, int> hpDic = new System.Collections.Generic.Dictionary<long, int>();

  /// <summary>
  /// Hex colors parsed by NGUIText.ParseColor32 and picked by bar count modulo the list length.
  /// </summary>
  public string[] HpColorList = new string[]{"FFFF32FF", "FF9600FF", "0FA5AFFF", "963CFFFF"};

  private int tempIndex = 3;

	/// <summary>
	/// One-based index of the current bar in hpList.
	/// </summary>
	public int curGaugeCount = 3;

  public System.Collections.Generic.List<int> hpList
  {
    get;
    private set;
  }
  public void Init()
	{
      hpList = new System.Collections.Generic.List<int>();
      healSlider.gameObject.SetActive(false);
      damageSlider.gameObject.SetActive(false);
  }

	public override void AddGaugeValue(int val)
	{
		if (val == 0) return;

		// Unlike the base class, there is no clamping and no mid-animation lerp. curGauge may
		// leave 0..maxGauge, and Update's loops move it into a neighbouring bar.
		if (!isPlay)
			prevGauge = curGauge;

		// 현재값 변조
    curHP += val;
		curGauge += val;

    if(curGaugeCount <= hpList.Count && curGaugeCount > 0)
      maxGauge = hpList[curGaugeCount - 1];

		checkTime = delayTime;
	}

  public override void AsyncGaugeValue(int resultGauge, int val)
	{
      // These two lines set activeHP to resultGauge.
      int hpDelta = activeHP - resultGauge;
      activeHP -= hpDelta;
      hpDic[activeHPID] = activeHP;

      resultGauge = 0;

      foreach(int hp in hpDic.Values)
      {
        resultGauge += hp;
      }

      // Shifts curGauge by the change from curHP to the new total, minus val, so the following add
      // lands on the total. Example: hpDic {A:50, B:30}, A active, resultGauge 40, val −10 gives a
      // total of 70. With curHP 80 and curGauge 30, curGauge = 70 − 80 + 30 + 10 = 30 and curHP =
      // 80; adding −10 then leaves 70 and 20.
      curGauge = resultGauge - curHP + curGauge - val;
      curHP = resultGauge - val;

      if (val != 0)
      {
          AddGaugeValue(val);
      }
  }

	public override void Update()
	{
      if (curSlider == null || healSlider == null || damageSlider == null) return;

      if (HpColorList.Length < 1) return;

		if (maxGauge <= 0)
		{
			curSlider.value = 0f;

	        healSlider.gameObject.SetActive(false);
	        damageSlider.gameObject.SetActive(false);
			return;
		}

		if (delayTime <= 0f)
		{
            if(curGaugeCount < hpList.Count)
                maxGauge = hpList[curGaugeCount - 1];

            curGauge = Mathf.Max (0f, curGauge);
            curGauge = Mathf.Min (maxGauge, curGauge);

			curSlider.value = curGauge / maxGauge;

	        healSlider.gameObject.SetActive(false);
	        damageSlider.gameObject.SetActive(false);

			return;
		}

		if (checkTime > 0f)
		{
			checkTime -= Time.deltaTime;
			checkTime  = Mathf.Max (checkTime, 0f);

			isPlay = true;
			
            ratio  = Mathf.Lerp(curGauge, prevGauge, checkTime / delayTime);

            // Recorded before the loops, so colors are refreshed only when a bar boundary is
            // crossed.
            bool gaugeChanged = ratio < 0f || ratio > maxGauge;

            // HP가 직전 사이즈 범위에서 벗어나는 경우
            while (ratio < 0f)
            {
                // Below zero: step down a bar and add its size to both ends, which shifts the lerp
                // result by the same amount. Example with bars of 100: cur −20 and prev 10 at t
                // 0.5 give −5; after the shift, cur 80 and prev 110 give 95. Below the first bar
                // the result is held at 0.
                curGaugeCount--;

                if (curGaugeCount < 1)
                {
                    ratio = 0f;
                    break;
                }
                else
                {
                    if(curGaugeCount < hpList.Count)
                      maxGauge   = hpList[curGaugeCount - 1];

                    curGauge  += maxGauge;
                    prevGauge += maxGauge;

                    ratio      = Mathf.Lerp(curGauge, prevGauge, checkTime / delayTime);
                }
            }
            while (ratio > maxGauge)
            {
                // Above the bar size: step up a bar and subtract its size from both ends. At the
                // last bar the result is held at 1 before the division below.
                if (curGaugeCount >= hpList.Count)
                {
                    ratio = 1f;
                    break;
                }
                else
                {
                    curGaugeCount++;

                    if(curGaugeCount <= hpList.Count)
                      maxGauge   = hpList[curGaugeCount - 1];

                    curGauge  -= maxGauge;
                    prevGauge -= maxGauge;

                    ratio      = Mathf.Lerp(curGauge, prevGauge, checkTime / delayTime);                    
                }
            }

            if (gaugeChanged)
            {
                // 게이지 개수에 따른 슬라이더 및 본게이지 색상 변경
                ChangeHPBarColor();
            }
            
            ratio /= maxGauge;

			if (prevGauge > curGauge)
			{
				curSlider.value = curGauge / maxGauge;

                healSlider.gameObject.SetActive(false);
                damageSlider.gameObject.SetActive(true);
                damageSlider.value = ratio;
			}
			else if (prevGauge < curGauge)
			{
				curSlider.value = ratio;

                healSlider.gameObject.SetActive(true);
                damageSlider.gameObject.SetActive(false);
                healSlider.value = curGauge / maxGauge;
      		}
		}
		else
		{
			// With no animation pending, only isPlay is cleared, so the next AddGaugeValue starts
			// from curGauge.
			isPlay = false;
		}
	}

	public void ChangeHPBarColor()
	{
		if(curGaugeCount < 1 || HpColorList.Length < 1)
            return;

		// With four colors, bar 3 uses index 3 in front and index 2 behind, while bar 5 wraps to
		// index 1 and index 0. A single bar hides the back sprite and clears the label.
		tempIndex = curGaugeCount % HpColorList.Length;
		curGaugeSprite.color = NGUIText.ParseColor32(HpColorList[tempIndex], 0);
		if(curGaugeCount > 1) {
			tempIndex = (curGaugeCount - 1) % HpColorList.Length; 
			backGaugeSprite.enabled = true;
    		backGaugeSprite.color = NGUIText.ParseColor32(HpColorList[tempIndex], 0);
            if(gaugeCountLabel != null)
                gaugeCountLabel.text = string.Format("X{0}", curGaugeCount);
		} else {
			backGaugeSprite.enabled = false;
            if(gaugeCountLabel != null)
                gaugeCountLabel.text = string.Empty;
		}
	}

  public void ActiveHP(long accountIdx)
  {
    int temp = 0;
    
    // An unknown accountIdx leaves the previous selection unchanged.
    if(hpDic.TryGetValue(accountIdx, out temp))
    {
      activeHP = temp;
      activeHPID = accountIdx;
    }
  }

}
