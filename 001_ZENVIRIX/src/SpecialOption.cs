/*
 * A Unity component that fills one option panel in either a special or a normal mode. Each setter
 * activates one of `_specialMain` and `_normalMain` and deactivates the other, and both modes
 * share `_iconTexture`. A special option is read by id from the `l_SpecialOption` table and hides
 * the whole object when no row matches.
 */
using UnityEngine;

public class SpecialOption : MonoBehaviour {

	[SerializeField]
	UITexture		_iconTexture;
	[SerializeField]
	GameObject		_specialMain;
	[SerializeField]
	UILabel			_specialName;
	[SerializeField]
	UILabel			_specialLevel;
	[SerializeField]
	UILabel			_specialDesc;

	[SerializeField]
	GameObject		_normalMain;
	[SerializeField]
	UILabel			_normalName;
	[SerializeField]
	UILabel			_normalDesc;

	l_SpecialOption	_optionTable;

	public void	SetSpecialOption(int SpecialOptionId) {
		// The matching row is kept in `_optionTable`; a null result means the id is unknown.
		_optionTable = l_SpecialOption.List.Find(x=>x.Id == SpecialOptionId);
		if(_optionTable == null)	{
			SetVisible(false);
			return;
		}
		
		_specialMain.SetActive(true);
		_normalMain.SetActive(false);

		_specialLevel.text =  UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.LevelNum, _optionTable.Level);


		_iconTexture.mainTexture	= ResourceLoader.LoadType<Texture2D>(_optionTable.AssetName, "image.assetbundle");

		SpecialOptionMessage specialMessage = LocalSwitch.GetSpecialOptionMessage(_optionTable.Category);

		_specialName.text			= specialMessage.NAME;


		l_SpecialOptionCondition	specialCondition		= l_SpecialOptionCondition.List.Find(x=>x.Id == _optionTable.ConditionID);
		// The description is built in two passes: condition text is substituted first, then the
		// three effect rows.
		string						tempDesc				= UIHelp.UIHelper.GetLocalSpecialCondition(specialMessage.DESC, specialCondition);

		l_SpecialOptionEffect		specialEffect1		= l_SpecialOptionEffect.List.Find(x=>x.Id == _optionTable.EffectID1);
		l_SpecialOptionEffect		specialEffect2		= l_SpecialOptionEffect.List.Find(x=>x.Id == _optionTable.EffectID2);
		l_SpecialOptionEffect		specialEffect3		= l_SpecialOptionEffect.List.Find(x=>x.Id == _optionTable.EffectID3);

		tempDesc = UIHelp.UIHelper.GetLocalSpecialEffect(tempDesc, specialEffect1, specialEffect2, specialEffect3);



		_specialDesc.text = tempDesc;
	
	}

	public void SetNormalOption(StatOption optionType, int optionValue) {
		_specialMain.SetActive(false);
		_normalMain.SetActive(true);
		l_StatType statType = l_StatType.List.Find(x=>x.StatType == (int)optionType);
		Texture2D optionTexture = ResourceLoader.LoadType<Texture2D>(statType.AssetName, "image.assetbundle");
		// On a failed load the previously assigned icon stays in place.
		if(optionTexture != null)
		{
			_iconTexture.mainTexture = optionTexture;
		}
		// Converting to float keeps the division below from truncating, so with a unit of 100 a
		// value of 150 shows as 1.5.
		float formatValue = optionValue;
		//stat option에 따른 표현법이 다르다.
		formatValue /= StatOptionHelper.GetUnitValueByStatTypeForUI((StatOption)statType.StatType);


		StatOptionMessage	message = StatOptionMessage.GetStatOptionMessage((int)optionType);		
		_normalName.text = message.Text;
		// The message's Data string is used as a format with the scaled value as its only
		// argument.
		_normalDesc.text = string.Format(message.Data,formatValue);
	}


	public void	SetVisible(bool bVisible) {
		// This toggles the whole GameObject, unlike the setters, which switch only the child
		// groups.
		this.gameObject.SetActive(bVisible);
	}
}
