/*
 * Plus and minus buttons parse the input field with Convert.ToSingle, add or subtract Step, and
 * write the result back as text.
 */
using UnityEngine;
using UnityEngine.UI;

public class ValueChangeHandler : MonoBehaviour 
{
	public InputField InputText;
	public float Step = 1;

	public void OnClickPlus()
	{
		// Text that Convert.ToSingle cannot parse, including an empty string, throws
		// FormatException.
		float value = System.Convert.ToSingle(InputText.text);
		value += Step;
		InputText.text = value.ToString();
	}

	public void OnClickMinus()
	{
		float value = System.Convert.ToSingle(InputText.text);
		value -= Step;
		InputText.text = value.ToString();
	}
}
