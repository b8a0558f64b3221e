/*
 * Fills a popup with the selected player's name, guild, level and experience progress, and lets a
 * button toggle descriptions in a scrollable stat list. Show calls Refresh, which makes an arena
 * entry request; the labels are filled only inside that request's callback.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CharacterDetailPopup : BasePopupForm
{
    [SerializeField] private UILabel nameLabel;
    [SerializeField] private UILabel guildNameLabel;
    
    [SerializeField] private UILabel levelLabel;
    [SerializeField] private UISlider expSlider;

    [SerializeField] private UITexture arenaRankMarkSprite;

    [SerializeField] private UILabel arenaRankLabel;
    [SerializeField] private UILabel arenaScroeLabel;
    [SerializeField] private UILabel arenaEndTimeCountLabel;

    [SerializeField] private UIDraggablePanel2 statInfosScrollView;

    private bool showDesc = true;

    public override void Show()
    {
        base.Show();
        Refresh();
    }

    private void UpdateUIData()
    {
        nameLabel.text = UIHelp.UIHelper.GetMyNationalAthleteName();

        vt_Guild currentGuildInfo = Cache.Me.GetSelectedGuildInfo();
       
        // With no selected guild, the guild label keeps whatever text it already had.
        if (currentGuildInfo != null)
        {
            guildNameLabel.text = currentGuildInfo.Name;
        }

        levelLabel.text = String.Format("Lv.{0}", Cache.Me.SelectedPlayer.Level);

        var characterEntity =
            l_Character.List.Find(
                new Predicate<l_Character>((l_Character e) => { return e.Level == Cache.Me.SelectedPlayer.Level; }));

        // The float cast avoids integer division; for example, Exp 50 and NeedExp 200 give 0.5
        // instead of 0.
        expSlider.value = (float)Cache.Me.SelectedPlayer.Exp / characterEntity.NeedExp;
    }

    public void Refresh()
    {
        InfoUpdate();
    }

    public void OnCloseButtonClicked()
    {
        OnClose();
    }

    public void OnDetailViewButtonClicked()
    {
        // showDesc starts true, so the first click hides descriptions. Items without a
        // CharacterStatListItem are skipped.
        showDesc = !showDesc;
        if (statInfosScrollView.ItemList.Count > 0)
        {
            foreach (var item in statInfosScrollView.ItemList)
            {
                CharacterStatListItem statListItem = item.Target.GetComponent<CharacterStatListItem>();
                if (statListItem != null)
                {
                    statListItem.ShowDesc(showDesc);
                }
            }
        }
    }

    private void InfoUpdate()
    {
        // The callback ignores both arguments and updates the UI regardless of the result.
        ArenaRpcHelper.EnterArena((r, e) =>
        {
            UpdateUIData();
        });
    }
}
