/*
 * Animates an NGUI slider from one value to another over time, where values above 1 stand for
 * extra full laps of the bar. StartAniamtion starts a run. Update then waits out any delay set by
 * SetDelayTime and advances linearly. It wraps the shown value into 0..1 and calls the
 * value-change delegate once for each time the bar passes full.
 */
using UnityEngine;

public class SliderAnimation : MonoBehaviour {
    private UISlider slider;
    private float delayTime;

    public delegate void EventFunc();

    private float valueLen;
    private float startVal;
    private float targetVal;
    private float moveTime;
    private float checkTime;
    private bool slidermove;

    private EventFunc eventFunc;

	// Use this for initialization
	void Awake () 
    {
        slider = gameObject.GetComponent<UISlider>();
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (slider == null)
            return;

        if (delayTime > 0.0f)
        {
            delayTime -= Time.deltaTime;
            return;
        }

        if (slidermove)
        {
            checkTime += Time.deltaTime;

            if (checkTime < moveTime)
            {
                // Worked case: before 0.5, after 2.3 and time 1 give valueLen 1.8. At 0.5 seconds
                // the value is 1.4, which wraps to 0.4 and fires the delegate once. startVal drops
                // to -0.5 so later frames stay continuous.
                float value = startVal + (checkTime / moveTime) * valueLen;
                while (value > 1.0f)
                {
                    value -= 1.0f;
                    startVal -= 1.0f;
                    if (eventFunc != null)
                        eventFunc();
                }
                slider.value = value;
            }
            else
            {
                slidermove = false;
                // startVal already carries the wraps made during the run, so only laps not yet
                // reported fire here. In the case above, -0.5 + 1.8 = 1.3 gives one more call, two
                // in total. A zero move time lands here on the first frame and fires every lap at
                // once.
                float endValue = startVal + valueLen;
                while (endValue > 1.0f)
                {
                    endValue -= 1.0f;
                    if (eventFunc != null)
                        eventFunc();
                }
                while (targetVal > 1.0f)
                    targetVal -= 1.0f;
                slider.value = targetVal;
            }
        }
	}

    public void StartAniamtion(float _before, float _after, float _moveTime)
    {
        if( slider != null )
            slider.value = _before;
        
        slidermove = true;

        startVal = _before;
        targetVal = _after;
        moveTime = _moveTime;
        checkTime = 0.0f;

        valueLen = _after - _before;
        // A negative distance is turned forward by adding whole laps, so 0.8 to 0.3 moves 0.5
        // forward through full rather than backward.
        while (valueLen < 0.0f)
        {
            valueLen = 1.0f + valueLen;
        }
        while (startVal > 1.0f)
            startVal -= 1.0f;
        if (slider != null)
        {
            // The value shown is wrapped into 0..1 here, matching the wrapped startVal used by the
            // interpolation.
            for (; _before > 1.0f; _before -= 1.0f) ;
            slider.value = _before;
        }
    }

    public void SetDelayTime(float delay)
    {
        // The delay is counted down in Update before any movement, so it can be set before or
        // after StartAniamtion.
        delayTime = delay;
    }

    public void SetValueChangeDelegate(EventFunc func)
    {
        eventFunc = func;
    }
}
