/*
 * Fills one option row: the localized option name, a base fill showing where a value lies between
 * a minimum and a maximum read from system variables, and separate increase or decrease sliders
 * for the gap to a compare value. Update recomputes everything on each call, while Reset only
 * empties the base fill.
 */
using UnityEngine;

[System.Serializable]
public class BowOptionSlider
{
    public UISlider optionValueSlider;
    public UISlider incValueSlider;
    public UISlider decValueSlider;
    public UILabel optionNameLabel;

	public string optionNameTextCode = string.Empty;
    public string sliderMinCode = string.Empty;
	public string sliderMaxCode = string.Empty;

	public bool reverseMinMax = false;
    
    /// <summary>
    /// Maps the value into 0..1 using the int min and max looked up by code. For example, min 0,
    /// max 200 and value 50 give 0.25, or 0.75 with reverseMinMax.
    /// </summary>
    float GetScrollRate(float value)
    {
        if (value == 0) return 0; // 바 표시 안하기.

		float minValue = l_SystemVariable.GetData<int>(sliderMinCode);
        float maxValue = l_SystemVariable.GetData<int>(sliderMaxCode);
        float temp = value - minValue;
        float temp2 = maxValue - minValue;
        float temp3 = temp / temp2;
		if(reverseMinMax)
			temp3 = 1 - temp3;

		return temp3;
    }

    public void Update(float value, float compareValue = -1)
    {
		// A negative compareValue, such as the default -1, turns comparison off.
		bool isCompare = (compareValue >= 0);

		UI_MESSAGE eTemp = (UI_MESSAGE)System.Enum.Parse(typeof (UI_MESSAGE),optionNameTextCode);
        optionNameLabel.text = LocalSwitch.GetLocalUIString((int)eTemp);

        float rate = GetScrollRate(value);
        float compareRate = GetScrollRate(compareValue);

		if (decValueSlider != null)
			decValueSlider.gameObject.SetActive(false);
		if (incValueSlider != null)
			incValueSlider.gameObject.SetActive(false);

		// Example: rate 0.6 against compareRate 0.4 sets the base fill to 0.4 and the increase
		// slider to 0.6. Both overlay sliders must be assigned; otherwise only the base fill is
		// set.
		if( isCompare == true &&
			rate != compareRate && 
			incValueSlider != null && decValueSlider != null)
        {
            if (rate > compareRate)
            {
                incValueSlider.gameObject.SetActive(true);
                incValueSlider.value = rate;
                optionValueSlider.value = compareRate;
            }
            else
            {
                decValueSlider.gameObject.SetActive(true);
                decValueSlider.value = compareRate;
                optionValueSlider.value = rate;
            }
        }
        else
        {
            optionValueSlider.value = rate;        		
		}
    }

    public void Reset()
    {
        optionValueSlider.value = 0;
    }
}
