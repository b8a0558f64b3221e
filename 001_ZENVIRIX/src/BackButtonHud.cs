/*
 * Shows or hides a back button by playing its child UITweener components from the start or in
 * reverse, and passes the back action to the scene given to Init.
 */
using UnityEngine;

public class BackButtonHud : MonoBehaviour
{
	public GameObject backButton;

	private BaseFormScene baseScene;

	private UITweener[] tweeners;

	[System.NonSerialized]
	public bool isShow;

	public void Init(BaseFormScene scene)
	{
		baseScene = scene;
		// Init must run before Show, which loops over this array.
		tweeners = backButton.GetComponentsInChildren<UITweener>();
	}

	public void OnBack()
	{
		baseScene.OnBack();
	}

	public void Show(bool bShow)
	{
		if (isShow != bShow)
		{
			if (bShow)
			{
				if (!backButton.activeSelf)
				{
					NGUITools.SetActive(backButton, state: true);
				}
				for (int i = 0; i < tweeners.Length; i++)
				{
					tweeners[i].ResetToBeginningPlay(resetOnPlay: true);
				}
			}
			else
			{
				for (int j = 0; j < tweeners.Length; j++)
				{
					tweeners[j].PlayReverse();
				}
			}
			isShow = bShow;
		}
	}
}
