/*
 * Dialog with one object per WordType, indexed by enum value (FinishWord 0, BossName 1). Show
 * hides all of them; Active turns one on, and SetText writes to that object's first child label.
 * Closing only hides the dialog.
 */
using UnityEngine;

public class BattleWordBox : BaseDialog
{
	public enum WordType
	{
		FinishWord,
		BossName
	}
	public GameObject[] WordObjects;

	public override EPopUpType Type
	{
		get
		{
			return EPopUpType.BattleWordBox;
		}
	}

	public override void Show()
	{   
		base.Show();

		foreach(GameObject wordObject in WordObjects)
		{
			NGUITools.SetActive(wordObject, false);
		}
	}

	public override void OnClose()
	{
		base.OnHide();
	}

	public void Active(WordType type)
	{
		NGUITools.SetActive(WordObjects[(int)type], true);
	}

	public void SetText(WordType type, string text)
	{
		UILabel label = WordObjects[(int)type].GetComponentInChildren<UILabel>();
		label.text = text;
	}
}
