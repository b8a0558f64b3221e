/*
 * Notice popup that shows one tutorial panel at a time. ShowTutorial hides every panel, activates
 * the one whose index equals the enum value, and saves the type's name in PlayerPrefs with the
 * value 1.
 */
using UnityEngine;

public class TutorialUICommon : BaseDialog
{
	public enum TutorialType
	{
		ActiveSkill,
        PassiveSkill,
		ItemEnchante,
        BattleItem,
	}

	public GameObject[] TutorialPanels;

	public override EPopUpType Type { get { return EPopUpType.Tutorial_Popup_Notice;} }

	public TutorialUICommon()
	{

	}

	void Start()
	{
		
	}
	
	void Update()
	{
		
	}

	public void ShowTutorial(TutorialType type)
	{
		foreach( GameObject panel in TutorialPanels)
		{
			NGUITools.SetActive(panel.gameObject, false);
		}
		// TutorialPanels needs an entry for each TutorialType in declaration order; for example,
		// ItemEnchante maps to index 2.
		NGUITools.SetActive(TutorialPanels[(int)type], true);

		PlayerPrefs.SetInt(type.ToString(), 1);
		PlayerPrefs.Save();
	}
}
