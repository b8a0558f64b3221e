/*
 * Drives an option slider that shows a base value between optionMin and optionMax. When comparing,
 * it also shows an overlay slider and an up or down icon for the difference. Start finds the
 * overlay sliders, icons and name label under the slider, and marks the control valid only when
 * all four overlay parts exist. On an invalid control, UpdateSlider does nothing beyond the log
 * that ClassVerification writes.
 */
using UnityEngine;

public class InventoryOptionSldier : BaseForm 
{
    public UILabel optionLabel;

    UISlider baseOptionSlider;
    UISlider compareIncreaseOptionSlider;
    UISlider compareDecreaseOptionSlider;
    GameObject increaseSpriteObj;
    GameObject decreaseSpriteObj;

    public float optionMin;
    public float optionMax;

	/// <summary>
	/// Set through SetReverseCompare; it flips slider positions only.
	/// </summary>
	private bool isReverseCompare = false;

    protected bool isValid = false;
    string baseOptionSliderName;
    public void Start()
    {
        baseOptionSlider = transform.GetComponent<UISlider>();

        if (baseOptionSlider != null)
        {
            baseOptionSliderName = baseOptionSlider.name;

            compareDecreaseOptionSlider = baseOptionSlider.transform.FindChild("DiffValSlider01").GetComponent<UISlider>();
            compareIncreaseOptionSlider = baseOptionSlider.transform.FindChild("DiffValSlider02").GetComponent<UISlider>();

            increaseSpriteObj = baseOptionSlider.transform.FindChild("IconUpSprite").gameObject;
            decreaseSpriteObj = baseOptionSlider.transform.FindChild("IconDownSprite").gameObject;

            optionLabel = baseOptionSlider.transform.FindChild("OptionNameLabel").GetComponent<UILabel>();
            if (compareIncreaseOptionSlider != null && compareDecreaseOptionSlider != null && increaseSpriteObj != null && decreaseSpriteObj != null)
            {
                isValid = true;
                compareIncreaseOptionSlider.gameObject.SetActive(false);
                compareDecreaseOptionSlider.gameObject.SetActive(false);
                increaseSpriteObj.gameObject.SetActive(false);
                decreaseSpriteObj.gameObject.SetActive(false);
            }
        }
        ClassVerification();
    }

    public void SetReverseCompare( bool bReverse )
    {
    	isReverseCompare = bReverse;
    }
    
    /// <summary>
    /// Example: optionMin 0, optionMax 100 and value 30 give 0.3, or 0.7 when reversed. Values
    /// outside the range are not clamped.
    /// </summary>
    public float GetSliderRate(float value)
    {
        float tempValue = value - optionMin;
        float tempMaxValue = optionMax - optionMin;
        float returnValue = tempValue / tempMaxValue;
        if( isReverseCompare )
        	returnValue = 1.0f - returnValue;
        return returnValue;
    }

    public void UpdateSlider(float baseValue, float compareValue, bool bCompare)
    {
        if (ClassVerification())
        {
            compareIncreaseOptionSlider.gameObject.SetActive(false);
            compareDecreaseOptionSlider.gameObject.SetActive(false);
            increaseSpriteObj.gameObject.SetActive(false);
            decreaseSpriteObj.gameObject.SetActive(false);

            baseOptionSlider.value = GetSliderRate(baseValue);

            // The branch depends on the raw values, not the rates, so reversing moves the fills
            // but does not change which icon shows.
            if( bCompare == true )
            {
	            // Example: base 80 against compare 50 sets the base fill to the rate for 50 and
	            // the increase overlay to the rate for 80, so the overlay shows the gain.
	            if( baseValue > compareValue ) //inc
	            {
	                baseOptionSlider.value = GetSliderRate(compareValue);
	                increaseSpriteObj.gameObject.SetActive(true);
	                compareIncreaseOptionSlider.gameObject.SetActive(true);
	                compareIncreaseOptionSlider.value = GetSliderRate(baseValue);
	            }
	            else if( baseValue < compareValue )//dec
	            {
	                // The base fill keeps the baseValue rate and the decrease overlay extends to
	                // the compareValue rate. Equal values show only the base fill.
	                decreaseSpriteObj.gameObject.SetActive(true);
	                compareDecreaseOptionSlider.gameObject.SetActive(true);
	                compareDecreaseOptionSlider.value = GetSliderRate(compareValue);
	            }
            }
        }
    }

    public bool ClassVerification()
    {
        if (!isValid)
        {
            EditorDebug.Log("유효하지 않은 슬라이더 : " + baseOptionSliderName);
        }
        return isValid;
    }
}
