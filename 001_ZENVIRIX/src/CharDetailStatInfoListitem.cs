/*
 * Fills one scroll list row for a character stat with its localized name, its total value and an
 * "equip / skill" breakdown. SetData looks up the stat's unit type and appends "%" to the name for
 * unit type 1. All three values use the localized message's Data format string. Start and Update
 * are empty.
 */
using UnityEngine;
using UIHelp;

public class CharDetailStatInfoListitem : UIScrollListBase 
{
    public UILabel NameLabel;
    public UILabel ValueLabel;
    public UILabel StatPerLabel;

	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void SetData(CharDetailStatInfo.StatInfo statInfo)
    {

        // A stat missing from l_StatType leaves unitType at 0, so no suffix is added.
        l_StatType stat = l_StatType.List.Find(x => x.StatType == (int)statInfo.StatOptionType);
        int unitType = 0;
        if (stat != null)
        {
            unitType = stat.UnitType;
        }

        NameLabel.text = LocalSwitch.GetLocalStatOptionMessage((int)statInfo.StatOptionType).Text;

        if (unitType == 1)
        {
            NameLabel.text = LocalSwitch.GetLocalStatOptionMessage((int)statInfo.StatOptionType).Text + "%";
        }

        string valueFormat = LocalSwitch.GetLocalStatOptionMessage((int)statInfo.StatOptionType).Data;
        string equipValueText = string.Format(valueFormat, statInfo.EquipStatOptionValue);
        string skillValueText = string.Format(valueFormat, statInfo.SkillStatOptionValue);

        var equipValue = statInfo.EquipStatOptionValue;
        var skillValue = statInfo.SkillStatOptionValue;
        // The total is the equip part plus the skill part; e.g. 12 and 3 show 15 as the value and
        // "12 / 3" as the breakdown, each through the same format.
        float totalValue = equipValue + skillValue;

        string totalValueText = string.Format(valueFormat, totalValue);

        ValueLabel.text = totalValueText;
        StatPerLabel.text = equipValueText + " / " + skillValueText;
    }
}
