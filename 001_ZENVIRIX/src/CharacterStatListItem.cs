/*
 * Draws one stat's name, "+level" text and scaled value into NGUI labels, using the localized
 * message for the stat type. The two subclasses add either the equip and passive values or the
 * description text.
 */
using UnityEngine;

[System.Serializable]
public class CharacterStatElementBase
{
    public UILabel statNameLabel;
    public UILabel statLevelLabel;
    public UILabel statValueLabel;

    public virtual void UpdateStat(CharacterStatInfo stat, bool drawBackground)
    {
        StatOptionMessage message = LocalSwitch.GetLocalStatOptionMessage((int)stat.StatType);

        statNameLabel.text = message.Text;
        statLevelLabel.text = string.Format("+{0}", stat.StatLevel);

        // Stored values are in thousandths: 1500 becomes 1.5, which is then formatted with the
        // message's Data format string.
        float value = stat.StatValue * 0.001f;

        statValueLabel.text = string.Format(message.Data, value);
    }
}


[System.Serializable]
public class CharacterStatGroup : CharacterStatElementBase
{
    public UILabel equipStatValueLabel;
    public UILabel passiveStatValueLabel;

    /// <summary>
    /// Declared with new, so a call through a CharacterStatElementBase reference runs only the base
    /// method and leaves the equip and passive labels untouched.
    /// </summary>
    public new virtual void UpdateStat(CharacterStatInfo stat, bool drawBackground)
    {
        base.UpdateStat(stat, drawBackground);

        StatOptionMessage message = LocalSwitch.GetLocalStatOptionMessage((int)stat.StatType);

        float value = stat.EquipStatValue * 0.001f;
        float passive = stat.PassiveStatValue * 0.001f;

        equipStatValueLabel.text = string.Format(message.Data, value);
        passiveStatValueLabel.text = string.Format(message.Data, passive);
    }
}


[System.Serializable]
public class CharacterStatGroupWithDescription : CharacterStatElementBase
{
    public UILabel statDescriptionLabel;

    public new virtual void UpdateStat(CharacterStatInfo stat, bool drawBackground)
    {
        base.UpdateStat(stat, drawBackground);

        StatOptionMessage message = LocalSwitch.GetLocalStatOptionMessage((int)stat.StatType);

        statDescriptionLabel.text = message.Desc;
    }
}


public class CharacterStatListItem : UIScrollListBase
{
    public CharacterStatGroup stat;

    private bool isShowDesc = true;

    public void ShowDesc(bool isShow)
    {
    }

    public virtual void UpdateStat(CharacterStatInfo statData, bool drawBackground)
    {
    }
}
