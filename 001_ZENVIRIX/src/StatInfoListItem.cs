/*
 * Fills one stat row: the name from the stat type, the scaled value, the level, and the equipment
 * and passive levels. Any zero value shows the EmptyString message.
 */
using UnityEngine;
using UIHelp;

/// <summary>
/// 스텟 리스트 ui
/// 캐릭터 전투력 인포에서 사용
/// </summary>
public class StatInfoListItem : UIScrollListBase
{
    public UISprite     BgSpr;
    public UILabel      StatNameLabel;
    public UILabel      PowerLabel;
    public UILabel      LevelLabel;
    public UILabel      EquipAndPassiveLabel;

    public virtual void UpdateStat(CharacterStatInfo statData, int index)
    {
        // The result is nonzero for even indexes, so rows 0, 2, 4 hide the background and rows 1,
        // 3 keep it.
        int isOdd = (index + 1) % 2;
        if(0 != isOdd)
        {
            BgSpr.gameObject.SetActive(false);
        }

        StatOptionMessage statMessage   = LocalSwitch.GetLocalStatOptionMessage((int)statData.StatType);
        StatNameLabel.text              = statMessage.Text;

        // Stored values are scaled by 1000; for example, 1500 becomes 1.5 and is formatted with
        // the stat's Data pattern.
        float statValue = statData.StatValue * 0.001F;
        if(0.0F == statValue)
        {
            PowerLabel.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.EmptyString);
        }
        else
        {
            PowerLabel.text                 = string.Format(statMessage.Data, statValue);
        }

        if(0 == statData.StatLevel)
        {
            //ui<번호>
            LevelLabel.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.EmptyString);
        }
        else
        {
            //ui<번호>
            LevelLabel.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.LevelNum, statData.StatLevel);
        }
        
        //ui<장비,특성>
        if (0 == statData.EquipStatLevel && 0 == statData.PassiveStatLevel)
        {
            EquipAndPassiveLabel.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.EmptyString);
        }
        else
        {
            // Shown when either level is nonzero, with equipment first and passive second.
            EquipAndPassiveLabel.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.EquipNPointNum, statData.EquipStatLevel, statData.PassiveStatLevel);
        }
    }
}
