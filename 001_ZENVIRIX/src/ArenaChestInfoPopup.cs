/*
 * Popup that shows an arena rank's name, description and per-chest reward details. SetData looks
 * up the rank and fills each chest slot from the arena box item of matching rank. Each slot shows
 * a zero-padded hour/minute cool time and a stack count, and the last slot can also show a tip.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class ArenaChestInfoPopup : BasePopupForm
{
    public UILabel ArenaNameLabel;
    public UILabel DescLabel;
    public UILabel TipLabel;
    /// <summary>
    /// Slot i is matched with the arena box item whose Rank is i + 1.
    /// </summary>
    public List<Chest> ChestObject;
    public override EFormType Type
    {
        get { return EFormType.ArenaChestInfoPopup; }
    }

    void Start()
    {

    }

    void Update()
    {

    }

    public void SetData(int arenaRank)
    {        
        // An unknown rank leaves every label unchanged.
        var arenaRankInfo = l_ArenaRank.List.Find(x => x.ArenaRankId == arenaRank);
        
        if (arenaRankInfo != null)
        {
            //ArenaName 
            ArenaNameLabel.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.ArenaInfo_LoungeInfo_Desc_ArenaName,
                LocalSwitch.GetArenaRankMessage(arenaRankInfo.ArenaRankId).ArenaName, arenaRank);
            DescLabel.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.ArenaInfo_ArenaBoxInfo_Desc, arenaRank);
            //ChestTime
            for (int i = 0; i < ChestObject.Count; i++)
            {
                var chest = ChestObject[i];
                // A slot with no matching item keeps its previous labels.
                var itemInfo = l_Item.List.Find(x => x.SubCategory == ItemSubCategory.ArenaBox && x.ArenaRank == arenaRank && x.Rank == i+1);
                
                if (itemInfo != null)
                {
                    // CoolTime is split into hours and leftover minutes. For example, 5400 gives 1
                    // and 30, shown as "01" and "30"; 90000 gives 25 and 0, shown as "25" and
                    // "00".
                    var hour = itemInfo.CoolTime / 60 / 60;
                    var min = itemInfo.CoolTime / 60 % 60;

                    var hourReformat = hour.ToString();
                    var minReformat = min.ToString();
                    if (hour < 10)
                    {
                        hourReformat = string.Format("0{0}", hour);
                    }
                    if (min < 10)
                    {
                        minReformat = string.Format("0{0}", min);
                    }

                    var format = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.HHMM);
                    // The padded values are handed to the localized HH:MM format as GetHH and
                    // GetMM.
                    chest.TimeLabel.text = format.Replace(new { GetHH = hourReformat, GetMM = minReformat });
                    chest.CardNumLabel.text = itemInfo.Stack.ToString();
                    // 큰보상 추가피/골드정보 : [n번째 pp/pc 추가]
                    if (ChestObject.Count == i + 1 && itemInfo.Plv > 0)
                    {
                        if (itemInfo.Plv > 0)
                        {
                            TipLabel.gameObject.SetActive(true);
                            TipLabel.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.ArenaInfo_ArenaBoxInfo_FixInfo, itemInfo.Plv);
                        }
                        else
                        {
                            TipLabel.gameObject.SetActive(false);
                        }
                    }
                }
            }
        }
    }
    [System.Serializable]
    public class Chest
    {
        public UILabel TimeLabel;
        public UILabel CardNumLabel;
    }
}
