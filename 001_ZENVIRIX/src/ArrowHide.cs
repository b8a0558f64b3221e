/*
 * Turns a set of attached objects on or off, through one shared method or parameterless show and
 * hide wrappers.
 */
using UnityEngine;

public class ArrowHide : MonoBehaviour {

    public GameObject[] arrowAttachObjects;

	public void ArrowActive(bool isActive)
	{
        foreach (GameObject wp in arrowAttachObjects)
        {
            // Null entries are skipped so an empty slot does not throw.
            if (wp != null)
            {
                wp.SetActive(isActive);
            }
        }
    }

    public void OnHideArrow()
	{
		ArrowActive(false);
	}

	public void OnShowArrow()
	{
		ArrowActive(true);
	}
}
