/*
 * Fills one list row for a character stat: localized name and description, value scaled by 0.001
 * and formatted with the message's Data pattern, level, equip level, and passive level prefixed
 * with "+". UpdateStat is virtual, so derived rows can replace it.
 */
using UnityEngine;

public class CharacterDetailListItem : UIScrollListBase
{
    [SerializeField]
    UILabel _statName = null;

    [SerializeField]
    UILabel _power = null;

    [SerializeField]
    UILabel _level = null;
    
    [SerializeField]
    UILabel _equip = null;
    
    [SerializeField]
    UILabel _passive = null;

    [SerializeField]
    UILabel _desc = null;

    public virtual void UpdateStat(CharacterStatInfo statData)
    {
        StatOptionMessage message = LocalSwitch.GetLocalStatOptionMessage((int)statData.StatType);
        _statName.text = message.Text;
        // The stored value is in thousandths; e.g. 2500 is formatted as 2.5.
        float value = statData.StatValue * 0.001f;
        _power.text = string.Format(message.Data, value);
        _level.text = string.Format("Lv.{0}", statData.StatLevel);
        _equip.text = statData.EquipStatLevel.ToString();
        _passive.text = "+" + statData.PassiveStatLevel.ToString();
        _desc.text = message.Desc;
    }
}
