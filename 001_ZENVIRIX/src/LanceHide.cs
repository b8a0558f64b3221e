/*
 * Shows or hides the lance by toggling its GameObject's active state.
 */
using UnityEngine;

public class LanceHide : MonoBehaviour 
{
	public Transform lanceTransform;
	
	public void OnHideLance()
	{
		lanceTransform.gameObject.SetActive(false);
	}
	public void OnShowLance()
	{
		lanceTransform.gameObject.SetActive(true);
	}
}
