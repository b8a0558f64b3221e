/*
 * Builds one choice card of the survival post-battle result screen from a result table row. Index
 * 1 reads the row's first set of columns and any other index reads the second set; these cover HP
 * and shield recovery, a chase option, or an item change. CreateSurvivalResultListItem loads the
 * prefab, instantiates it under a parent and initializes it. Initialization copies the chosen
 * columns into fields, clears the highlight and fills the title and info parts. OnClick highlights
 * the card and passes bChangeItem to the callback unless SetButtonLock has been called.
 * SetSelectItem later shows the chosen item in the item-change section.
 */
using System;
using UnityEngine;

public class SurvivalResultListItem : MonoBehaviour
{
	[SerializeField] GameObject obj_TitleA			= default( GameObject);
	[SerializeField] GameObject obj_TitleB			= default( GameObject);
	[SerializeField] GameObject obj_InfoA 			= default( GameObject);
	[SerializeField] Transform tran_InfoAItemCard	= default( Transform);
	[SerializeField] GameObject obj_InfoB			= default( GameObject);
	[SerializeField] GameObject obj_InfoB1HP		= default( GameObject);
	[SerializeField] GameObject obj_InfoB1Shield	= default( GameObject);
	[SerializeField] GameObject obj_InfoB2HP		= default( GameObject);
	[SerializeField] GameObject obj_InfoB2Shield	= default( GameObject);
	[SerializeField] GameObject obj_BGOn			= default( GameObject);
	[SerializeField] GameObject obj_BGOff			= default( GameObject);
	[SerializeField] UILabel label_TitleA			= default( UILabel ); 
	[SerializeField] UILabel label_TitleB			= default( UILabel ); 
	[SerializeField] UILabel label_TitleBSub		= default( UILabel ); 
	[SerializeField] UILabel label_InfoB1HP			= default( UILabel ); 
	[SerializeField] UILabel label_InfoB1Shield		= default( UILabel ); 
	[SerializeField] UILabel label_InfoB2HP			= default( UILabel ); 
	[SerializeField] UILabel label_InfoB2Shield		= default( UILabel ); 

	/// <summary>
	/// Each flag is true only when its table value equals 1; any other value counts as false.
	/// </summary>
	bool bRestoreHPIncrease		= false;
	bool bRestartShieldIncrease	= false;
	bool bChase					= false;
	bool bChangeItem			= false;
	bool bButtonLock             = false;
	/// <summary>
	/// A localization id used by both title layouts.
	/// </summary>
	int titleMsgId				= 0;
	int restoreHP				= 0;
	int restoreShield			= 0;
	ESurvivialResultType resultType = ESurvivialResultType.Battle;

	Action<bool> buttonCallback = null; 

	ItemCard selectItemCard = null;

	/// <summary>
	/// Makes a new instance on every call instead of taking one from a pool, and returns it already
	/// initialized.
	/// </summary>
	public static SurvivalResultListItem CreateSurvivalResultListItem(int index, l_SurvivalBattleResult resultInfo, Transform tran, Action<bool> callback)
    {
		GameObject prefab = ResourceLoader.Load("SurvivalResultListItem", "newui.assetbundle");
		GameObject itemObj = UnityEngine.Object.Instantiate(prefab) as GameObject;
		itemObj.transform.SetParent(tran, false);
		SurvivalResultListItem item = itemObj.GetComponent<SurvivalResultListItem>();
		item.InitSurvivalResultListItem(index, resultInfo, callback);
		return item;
    }      

	public void InitSurvivalResultListItem(int index, l_SurvivalBattleResult resultInfo, Action<bool> callback)
    {
		// Only index 1 selects the first column set; 0, 2 or any other index reads the second.
		bool isA = index == 1;
		bRestoreHPIncrease	  = (isA? resultInfo.RestoreHP1Increase:resultInfo.RestoreHP2Increase) == 1;
		bRestartShieldIncrease= (isA? resultInfo.RestoreShield1Increse:resultInfo.RestoreShield2Increase) == 1;
		bChase				  = (isA? resultInfo.Chase1:resultInfo.Chase2) == 1;
		bChangeItem           = (isA? resultInfo.ChangeWepon1:resultInfo.ChangeWepon2) == 1;
		titleMsgId			  = isA? resultInfo.LocalId1:resultInfo.LocalId2;
		restoreHP			  = isA? resultInfo.RestoreHP1:resultInfo.RestoreHP2;
		restoreShield		  = isA? resultInfo.RestoreShield1:resultInfo.RestoreShield2;
		resultType			  = (ESurvivialResultType)resultInfo.BattleResultType;
		buttonCallback        = callback;

		// Each card starts unhighlighted.
		SetButtonEnable(false);
		setting_Title();
		setting_Info();
	}

	public void SetButtonLock()
	{
		bButtonLock = true;
	}

	void setting_Title()
	{
		obj_TitleA.SetActive(!bChase);
		obj_TitleB.SetActive(bChase);

		if (!bChase)
		{
			label_TitleA.text = LocalSwitch.GetLocalUIString(titleMsgId);
		}
		else 
		{
			// Turns the current shield as a fraction of the calculated shield into a percentage
			// and adds the base chase rate from system variables. Example: shield 30 of 60 gives
			// 0.5, so 50 is added; with a base of 40 the rate is 90. With a base of 60 it is 110,
			// which is shown as 100. The cast truncates, so 0.333 adds 33.
			float value = (float)Cache.Room.Me.Status.shield / Cache.Room.Me.Ability.CalcShield;
			int rate = l_SystemVariable.GetData<int>(SystemVariable.SurvivalBasicChaseRate) + (int)(value * 100);
			
			label_TitleB.text = LocalSwitch.GetLocalUIString(titleMsgId);
			label_TitleBSub.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.SurvivalBattleResultChoiceDetail6, rate > 100?100:rate);
		}
	}

	void setting_Info()
	{
		// Item-change cards show section A; every other card shows section B.
		obj_InfoA.SetActive(bChangeItem);
		obj_InfoB.SetActive(!bChangeItem);

		// In item-change mode, section A stays empty until SetSelectItem places a card in it.
		if (bChangeItem)
		{

		}
		else
		{
			// HP and shield each show either their increase variant or their other variant, with
			// the restore amount as the argument.
			obj_InfoB1HP.SetActive(bRestoreHPIncrease);
			obj_InfoB1Shield.SetActive(bRestartShieldIncrease);
			obj_InfoB2HP.SetActive(!bRestoreHPIncrease);
			obj_InfoB2Shield.SetActive(!bRestartShieldIncrease);
	
			if (bRestoreHPIncrease)
			{
				label_InfoB1HP.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.SurvivalBattleResultChoiceDetail1 , restoreHP);
			}
			else 
			{
				label_InfoB2HP.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.SurvivalBattleResultChoiceDetail2 , restoreHP);
			}

			if (bRestartShieldIncrease)
			{
				label_InfoB1Shield.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.SurvivalBattleResultChoiceDetail3 , restoreShield);
			}
			else 
			{
				label_InfoB2Shield.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.SurvivalBattleResultChoiceDetail4 , restoreShield);
			} 
		} 
	}

	public void SetSelectItem(vt_PlayerItem item)
	{
		// Makes section A visible even on a card that is not in item-change mode.
		if (!obj_InfoA.activeSelf)
			obj_InfoA.SetActive(true);

		// The pooled small card is created once and reused on later selections.
		if(selectItemCard == null)
		{
			var cardObj = GameObjectAllocator.AllocatePool("ItemCardSmall" , "commonui.assetbundle");
			selectItemCard = cardObj.GetComponent<ItemCard>();
			selectItemCard.transform.SetParent(tran_InfoAItemCard, false);
		}
		selectItemCard.UpdateItem(ItemCard.ItemCardSize.Small, item, false, Cache.Me.SelectedPlayer.BodyType);
		selectItemCard.SetActiveCollider(false);
	}

	/// <summary>
	/// Only obj_BGOn follows enable. obj_BGOff is only ever switched on here. The activeSelf checks
	/// skip calls that would change nothing.
	/// </summary>
	public void SetButtonEnable( bool enable)
	{
		if (obj_BGOn.activeSelf != enable)
			obj_BGOn.SetActive(enable);
		
		if (!obj_BGOff.activeSelf)
			obj_BGOff.SetActive(true);
	}

	public void OnClick()
	{
		// Nothing shown clears bButtonLock, so once it is locked every later click is ignored.
		if (bButtonLock)
			return;

		// Highlights only this card; other cards are not unhighlighted here.
		SetButtonEnable(true);

		if (buttonCallback != null)
			buttonCallback(bChangeItem); 
	}
}
