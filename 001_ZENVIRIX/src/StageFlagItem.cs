/*
 * Shows one stage marker on a chapter map. SetData stores the chapter, stage row, index and
 * controller, and when a row is given, Refresh lights stars up to the stored clear rank, marks
 * whether the stage is open and labels it with its one-based index. Clicking an open stage hands
 * it to the chapter controller, while a locked stage shows an OK-only popup.
 */
using PVEDataHelp;
using System;
using System.Collections.Generic;
using UIHelp;
using UnityEngine;

public class StageFlagItem : MonoBehaviour
{
	[Serializable]
	private class StageElement
	{
		public GameObject StageEnable;

		public List<GameObject> Stars;

		public UILabel StageNum;

		public Transform StageFxTrans;

		public BoxCollider Collider;
	}

	[SerializeField]
	private StageElement StageInfo;

	private int _ChapterID;

	private l_Stage _StageData;

	private bool _StageOpen;

	private int _FlagIndex;

	private ChapterController chapController;

	public GameObject StageFxObj
	{
		get
		{
			return StageInfo.StageFxTrans.gameObject;
		}
	}

	public l_Stage StageData
	{
		get
		{
			return _StageData;
		}
	}

	public void SetData(int chapterID, l_Stage stageData, int index, ChapterController chapterController)
	{
		_ChapterID = chapterID;
		_StageData = stageData;
		_FlagIndex = index;
		chapController = chapterController;
		// Refresh reads _StageData.Id, so a null row only stores the fields.
		if (!(_StageData == null))
		{
			Refresh();
		}
	}

	public void SetSelectFx(bool active)
	{
		// Toggles the effect only when its state actually changes.
		if (StageInfo.StageFxTrans.gameObject.activeSelf != active)
		{
			NGUITools.SetActive(StageInfo.StageFxTrans.gameObject, active);
		}
	}

	private void Refresh()
	{
		SetRank();
		bool isChapterOpen = PVEDataHelper.IsOpenChapter(_ChapterID);
		// A stage counts as open only if its chapter is open as well.
		_StageOpen = (isChapterOpen ? PVEDataHelper.GetStageIsOpen(_ChapterID, _StageData.Id) : false);
		NGUITools.SetActive(StageInfo.StageEnable, _StageOpen);
		if (StageInfo.StageNum != null)
		{
			StageInfo.StageNum.text = $"{_FlagIndex + 1}";
		}
	}

	private void SetRank()
	{
		// All stars are switched off first, so a stage with no stored info shows none. Otherwise
		// the first clearRank stars are lit; for example, rank 2 with three stars lights the first
		// two.
		for (int i = 0; i < StageInfo.Stars.Count; i++)
		{
			StageInfo.Stars[i].SetActive(value: false);
		}
		BattlePVESingleStage stageInfo = PVEDataHelper.GetStageInfo(_ChapterID, _StageData.Id);
		if (stageInfo != null)
		{
			int clearRank = stageInfo.ClearRank;
			for (int j = 0; j < StageInfo.Stars.Count; j++)
			{
				StageInfo.Stars[j].SetActive((j < clearRank) ? true : false);
			}
		}
	}

	public void OnStageClick()
	{
		if (_StageOpen)
		{
			chapController.SelectStage(_StageData);
			return;
		}
		Popup_LabelOnlyPopup popup = UIManager.BaseScene.ShowResourcePopUp(EPopUpType.Popup_LabelOnlyPopup) as Popup_LabelOnlyPopup;
		if (popup != null)
		{
			popup.SetLabeStyle(E_LABELSTYLE.LABEL_ONLY, UIHelper.GetLocalSwitchUI(UI_MESSAGE.UnclearedPreviousStage));
			popup.SetButtonStyle(E_BUTTONSTYLE.BUTTON_OKONLY);
		}
	}
}
