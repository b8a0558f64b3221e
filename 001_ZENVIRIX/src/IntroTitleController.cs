/*
 * On Awake, turns on the one title object matching the current local language; the other title
 * objects are not touched here.
 */
using UnityEngine;

public class IntroTitleController : MonoBehaviour {

	[SerializeField]
	private GameObject KoTitle;
	[SerializeField]
	private GameObject JpTitle;
	[SerializeField]
	private GameObject EnTitle;
	[SerializeField]
	private GameObject ThTitle;
	[SerializeField]
	private GameObject Ch_CnTitle;
	[SerializeField]
	private GameObject Ch_TwTitle;

	void Awake (){
		Controller();
	}

	private void Controller(){
		switch(LocalSwitch.AsLangEnum())	
		{
			case LocalLanguage.KO :
				KoTitle.SetActive(true);
				break;

			case LocalLanguage.JA :
				JpTitle.SetActive(true);
				break;
			
			case LocalLanguage.TH :
				ThTitle.SetActive(true);
				break;
			
			case LocalLanguage.ZH_CN :
				Ch_CnTitle.SetActive(true);
				break;
			
			case LocalLanguage.ZH_TW :
				Ch_TwTitle.SetActive(true);
				break;
				
			// Every language without its own case, English included, falls back to the English
			// title.
			default :
				EnTitle.SetActive(true);
				break;
		}
	}
}
