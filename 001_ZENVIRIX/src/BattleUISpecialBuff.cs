/*
 * Fills a battle buff badge from a fired special option by finding its SpecialID in the special
 * option table, then setting the icon sprite and the localized name.
 */
using UnityEngine;

public class BattleUISpecialBuff : MonoBehaviour {
    public UISprite IconSprite;
    public UILabel SpecialOptionName;

    public int SpecialID;
    public long PlayerID;
    
    public void SetData(c_BattleFiredSpecialOption firedSpecialOption)
    {
        // Null input or an unknown SpecialID returns early and leaves the previous IDs, icon and
        // name unchanged.
        if (firedSpecialOption == null)
        {
            return;
        }
       
        l_SpecialOption option = l_SpecialOption.List.Find(x => x.Id == firedSpecialOption.SpecialID);
        if (option == null)
        {
            return;
        }

        SpecialID = option.Id;
        PlayerID = firedSpecialOption.PlayerID;

        IconSprite.spriteName = option.AssetName;

        int nameNo = l_SpecialOptionMessageKo.List.Find(x => x.Id == option.Category).Id;
        this.SpecialOptionName.text = LocalSwitch.GetSpecialOptionMessage(nameNo).NAME;
    }
}
