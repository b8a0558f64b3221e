/*
 * Fills an option row's title and value labels from the stat option's localized text and level,
 * using the active message formats.
 */
using UnityEngine;

public class ItemOptionText : MonoBehaviour
{
    [SerializeField]
    UILabel _OptionText;
    [SerializeField]
    UILabel _OptionValue;

    public void StatTypeValueOn(StatOption StatType, int StatLevel)
    {
        StatOptionMessage message = LocalSwitch.GetLocalStatOptionMessage((int)StatType);
        _OptionText.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.ItemStatTitleActive, message.Text);
        _OptionValue.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.ItemStatNumActive, StatLevel);
    }

    public void StatTypeValueOff(StatOption StatType, int StatLevel)
    {
        StatOptionMessage message = LocalSwitch.GetLocalStatOptionMessage((int)StatType);
        // Same lookup as StatTypeValueOn, but with the inactive title and number formats.
        _OptionText.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.ItemStatTitleDeActive, message.Text);
        _OptionValue.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.ItemStatNumDeActive, StatLevel);
    }
}
