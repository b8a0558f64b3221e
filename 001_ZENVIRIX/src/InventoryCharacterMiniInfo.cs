/*
 * Shows a compact summary of the current character: stats from Cache.Me, the level of the player
 * whose id matches the account's last player id, and a localized name chosen by body type. Start
 * caches the labels by child path, so UpdateInfo must run after it.
 */
using UnityEngine;

public class InventoryCharacterMiniInfo : BaseForm
{
    UILabel characterNameLabel;
    UILabel characterLevelLabel;
    UISlider expSlider;
    UILabel attLabel;
    UILabel defLabel;
    UILabel hpLabel;

    void Start()
    {
        characterNameLabel = transform.FindChild("LbID").GetComponent<UILabel>();
        characterLevelLabel = transform.FindChild("LbLv").GetComponent<UILabel>();
        expSlider = transform.FindChild("ExpBar").GetComponent<UISlider>();
        attLabel = transform.FindChild("IconAttack/LbAttackNumber").GetComponent<UILabel>();
        defLabel = transform.FindChild("IconDefence/LbDefenceNumber").GetComponent<UILabel>();
        hpLabel = transform.FindChild("IconHP/LbHPNumber").GetComponent<UILabel>();
    }

    public void UpdateInfo()
    {
        // The stat values come from the cached account totals, not from the selected player entry.
        defLabel.text = Cache.Me.Shield.ToString();
        hpLabel.text = Cache.Me.HP.ToString();
        attLabel.text = Cache.Me.Attack.ToString();

        var selectPlayer = Cache.Me.ListPlayer.Find(x => x.PlayerId == Cache.Me.Account.LastPlayerId);

        characterLevelLabel.text = selectPlayer.Level.ToString();

        // A body type outside the three handled cases keeps this placeholder text.
        string characterName = "invalidName";
        switch(selectPlayer.BodyType)
        {
            case BodyType.Small: characterName = LocalSwitch.GetLocalSystemMassage( SYSTEM_MESSAGE.SLIM_NAME ); break;
            case BodyType.Normal: characterName = LocalSwitch.GetLocalSystemMassage( SYSTEM_MESSAGE.STANDARD_NAME ); break;
            case BodyType.Big: characterName = LocalSwitch.GetLocalSystemMassage( SYSTEM_MESSAGE.HEAVY_NAME ); break;
        }

        characterNameLabel.text = characterName;
    }

}
