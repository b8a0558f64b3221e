/*
 * Fills one row of the battle detail result list from one category's statistics for the selected
 * player and the opponent. SetData shows one of two layouts. Whip, Decoy and NoGroggy get a
 * count-and-ratio layout. Every other category gets a two-bar layout: the top bar shows the summed
 * value NValue and the bottom bar shows Count against TotalCount. The caller passes the largest
 * damage, Dumpling and Rice values, so both players' top bars share one scale. GetName and
 * GetIconName turn the category into a localized title and a sprite name.
 */
using UnityEngine;

public class PVPDetailResultListItem : UIScrollListBase
{
    /// <summary>
    /// Root of the single-bar layout. SetData activates it only for Whip, Decoy and NoGroggy, and
    /// activates Type2 for every other category.
    /// </summary>
    public GameObject Type1;
    public GameObject Type2;
    public UILabel Type1NameLabel;
    public UISprite Type1IconSpr;
    public UILabel Type1MyCountLabel;
    public UILabel Type1EnemyCountLabel;
    public UISlider Type1MySlider;
    public UISlider Type1EnemySlider;

    /// <summary>
    /// Widgets of the two-bar layout. The top label and slider carry NValue, and the bottom label
    /// and slider carry Count relative to TotalCount.
    /// </summary>
    public UILabel Type2NameLabel;
    public UISprite Type2IconSpr;
    public UILabel Type2MyTopLabel;
    public UILabel Type2EnemyTopLabel;
    public UILabel Type2MyBottomLabel;
    public UILabel Type2EnemyBottomLabel;
    public UISlider Type2MyTopSlider;
    public UISlider Type2EnemyTopSlider;
    public UISlider Type2MyBottomSlider;
    public UISlider Type2EnemyBottomSlider;

    /// <summary>
    /// Fill sprites of the four Type2 bars. SetData resets their colors on every call before
    /// recoloring by category, so a row that changes category never keeps colors from its previous
    /// one.
    /// </summary>
    public UISprite Type2MyTopSpr;
    public UISprite Type2MyBottomSpr;
    public UISprite Type2EnemyTopSpr;
    public UISprite Type2EnemyBottomSpr;


	void Start ()
    {
        
	}
	
	void Update ()
    {
	    
	}

    /// <summary>
    /// Called by the scroll panel for each row. maxDmg, maxHealth and maxShield are the larger of
    /// the two players' NValue in the Total, Dumpling and Rice rows. A maximum of zero leaves the
    /// matching top bars empty instead of dividing by zero.
    /// </summary>
    public void SetData(PVPDetailResultLog.UserDetailResultInfo info , int maxDmg , int maxHealth , int maxShield)
    {
        // Both layouts are hidden first because the same row object can be filled with a different
        // category.
        Type1.SetActive(false);
        Type2.SetActive(false);

        // These three categories are shown by use count only, and their NValue is not displayed.
        if (info.Category == PVPDetailResultLog.BattleDetailCategory.Whip || info.Category == PVPDetailResultLog.BattleDetailCategory.Decoy
            || info.Category == PVPDetailResultLog.BattleDetailCategory.NoGroggy)
        {
            Type1.SetActive(true);

            Type1NameLabel.text = GetName(info.Category);
            Type1IconSpr.spriteName = GetIconName(info.Category);

            Type1MyCountLabel.text = info.MyInfo.Count.ToString();
            Type1EnemyCountLabel.text = info.EnemyInfo.Count.ToString();
            // The ratio is Count over TotalCount, and a TotalCount of zero keeps the bar at 0. For
            // these skill rows TotalCount is a configured graph maximum, so 3 uses against a
            // maximum of 10 fill the bar to 0.3.
            float value = 0;
            if(info.MyInfo.TotalCount > 0)
            {
                value = info.MyInfo.Count / (float)info.MyInfo.TotalCount;
            }
            Type1MySlider.value = value;
            // Reset so the enemy bar does not inherit my ratio when the enemy TotalCount is zero.
            value = 0;
            if (info.EnemyInfo.TotalCount > 0)
            {
                value = info.EnemyInfo.Count / (float)info.EnemyInfo.TotalCount;
            }
            Type1EnemySlider.value = value;
        }
        else
        {
            Type2.SetActive(true);
            Type2NameLabel.text = GetName(info.Category);
            Type2IconSpr.spriteName = GetIconName(info.Category);

            Type2MyTopLabel.text = info.MyInfo.NValue.ToString();
            Type2EnemyTopLabel.text = info.EnemyInfo.NValue.ToString();

            
            // value and enemyvalue are kept in separate variables because the percentage label
            // further down reuses both.
            float value = 0;
            float enemyvalue = 0;
            if (info.MyInfo.TotalCount > 0)
            {
                value = info.MyInfo.Count / (float)info.MyInfo.TotalCount;
            }
            Type2MyBottomSlider.value = value;
            if (info.EnemyInfo.TotalCount > 0)
            {
                enemyvalue = info.EnemyInfo.Count / (float)info.EnemyInfo.TotalCount;
            }
            Type2EnemyBottomSlider.value = enemyvalue;
            // Top bars default to empty. Only the category branches below scale them, and only
            // when their maximum is positive.
            Type2MyTopSlider.value = 0;
            Type2EnemyTopSlider.value = 0;

            // Default bar colors, which the damage branch below replaces.
            Type2MyTopSpr.color = NGUIText.ParseColor32("188E4FFF");
            Type2MyBottomSpr.color = NGUIText.ParseColor32("0F59ABFF");

            Type2EnemyTopSpr.color = NGUIText.ParseColor32("188E4FFF");
            Type2EnemyBottomSpr.color = NGUIText.ParseColor32("0F59ABFF");

            // The default bottom text shows just the count. Categories ordered before ArrowRain
            // replace it with the percentage form.
            Type2MyBottomLabel.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.BattleResultDetail_GraphCount, info.MyInfo.Count);
            Type2EnemyBottomLabel.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.BattleResultDetail_GraphCount, info.EnemyInfo.Count);
           
            // This relies on enum order: Total through ArrowRain are the damage rows, scaled by
            // the larger Total damage of the two players. For example, with Total damage 400
            // against 250, maxDmg is 400, so a headshot row holding 100 damage fills to 0.25.
            if(info.Category <= PVPDetailResultLog.BattleDetailCategory.ArrowRain)
            {
                if (maxDmg > 0)
                {
                    Type2MyTopSlider.value = info.MyInfo.NValue / (float)maxDmg;
                    Type2EnemyTopSlider.value = info.EnemyInfo.NValue / (float)maxDmg;
                }
                Type2MyTopSpr.color = NGUIText.ParseColor32("E6B100FF");
                Type2EnemyTopSpr.color = NGUIText.ParseColor32("E6B100FF");

                // ArrowRain fails this check, so its bottom label keeps the plain count text and
                // its bottom bar keeps the default color.
                if (info.Category < PVPDetailResultLog.BattleDetailCategory.ArrowRain)
                {
                    Type2MyBottomSpr.color = NGUIText.ParseColor32("C83D3DFF");
                    Type2EnemyBottomSpr.color = NGUIText.ParseColor32("C83D3DFF");

                    // Formats a percentage with at least two integer digits and one decimal: Count
                    // 3 of TotalCount 8 gives 37.5, and Count 1 of 20 gives 05.0. For the Total
                    // row the ratio is hits over shots fired; for hit-location rows it is that
                    // location's share of all hits.
                    string nmber = string.Format("{0:00.0}", value * 100f);
                    Type2MyBottomLabel.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.BattleResultDetail_GraphRatio, nmber, info.MyInfo.Count, info.MyInfo.TotalCount);
                    nmber = string.Format("{0:00.0}", enemyvalue * 100f);
                    Type2EnemyBottomLabel.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.BattleResultDetail_GraphRatio, nmber, info.EnemyInfo.Count, info.EnemyInfo.TotalCount);
                }
            }
            else if(info.Category == PVPDetailResultLog.BattleDetailCategory.Dumpling)
            {
                // Dumpling rows are scaled by the larger Dumpling NValue of the two players, so
                // that player's bar is full.
                if(maxHealth > 0)
                {
                    Type2MyTopSlider.value = info.MyInfo.NValue / (float)maxHealth;
                    Type2EnemyTopSlider.value = info.EnemyInfo.NValue / (float)maxHealth;
                }
            }
            else if (info.Category == PVPDetailResultLog.BattleDetailCategory.Rice)
            {
                // Rice rows use the same scheme, with the larger Rice NValue as the full bar.
                if (maxShield > 0)
                {
                    Type2MyTopSlider.value = info.MyInfo.NValue / (float)maxShield;
                    Type2EnemyTopSlider.value = info.EnemyInfo.NValue / (float)maxShield;
                }
            }
        }
    }

    /// <summary>
    /// Maps a category to its localized title through one message key per category. Any value not
    /// listed, such as Max, yields an empty string.
    /// </summary>
    private string GetName(PVPDetailResultLog.BattleDetailCategory category)
    {
        string name = string.Empty;

        switch (category)
        {
            case PVPDetailResultLog.BattleDetailCategory.Total:
                name = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.BattleResultDetail_1);
                break;

            case PVPDetailResultLog.BattleDetailCategory.HeadShot:
                name = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.BattleResultDetail_2);
                break;

            case PVPDetailResultLog.BattleDetailCategory.Weak:
                name = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.BattleResultDetail_3);
                break;

            case PVPDetailResultLog.BattleDetailCategory.BodyShot:
                name = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.BattleResultDetail_4);
                break;

            case PVPDetailResultLog.BattleDetailCategory.VehicleHeadShot:
                name = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.BattleResultDetail_5);
                break;

            case PVPDetailResultLog.BattleDetailCategory.VehicleBodyShot:
                name = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.BattleResultDetail_6);
                break;

            case PVPDetailResultLog.BattleDetailCategory.FireArrow:
                name = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.BattleResultDetail_7);
                break;

            case PVPDetailResultLog.BattleDetailCategory.IceArrow:
                name = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.BattleResultDetail_8);
                break;

            case PVPDetailResultLog.BattleDetailCategory.PoisonArrow:
                name = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.BattleResultDetail_9);
                break;

            case PVPDetailResultLog.BattleDetailCategory.LightningArrow:
                name = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.BattleResultDetail_10);
                break;

            case PVPDetailResultLog.BattleDetailCategory.ArrowRain:
                name = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.BattleResultDetail_11);
                break;

            case PVPDetailResultLog.BattleDetailCategory.Dumpling:
                name = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.BattleResultDetail_12);
                break;

            case PVPDetailResultLog.BattleDetailCategory.Rice:
                name = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.BattleResultDetail_13);
                break;

            case PVPDetailResultLog.BattleDetailCategory.Whip:
                name = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.BattleResultDetail_14);
                break;

            case PVPDetailResultLog.BattleDetailCategory.Decoy:
                name = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.BattleResultDetail_15);
                break;

            case PVPDetailResultLog.BattleDetailCategory.NoGroggy:
                name = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.BattleResultDetail_16);
                break;
        }

        return name;
    }

    /// <summary>
    /// Maps a category to a sprite name. Values not listed, such as Max, leave the name empty.
    /// </summary>
    private string GetIconName(PVPDetailResultLog.BattleDetailCategory category)
    {
        string name = string.Empty;

        switch (category)
        {
            case PVPDetailResultLog.BattleDetailCategory.Total:
                name = "Icon_TotalShoot";
                break;

            case PVPDetailResultLog.BattleDetailCategory.HeadShot:
                name = "Icon_HeadShoot";
                break;

            case PVPDetailResultLog.BattleDetailCategory.Weak:
                name = "Icon_WeakShoot";
                break;

            case PVPDetailResultLog.BattleDetailCategory.BodyShot:
                name = "Icon_BodyShoot";
                break;

            case PVPDetailResultLog.BattleDetailCategory.VehicleHeadShot:
                name = "Icon_VehicleHeadShoot";
                break;

            case PVPDetailResultLog.BattleDetailCategory.VehicleBodyShot:
                name = "Icon_VehicleBodyShoot";
                break;

            case PVPDetailResultLog.BattleDetailCategory.FireArrow:
                name = "Icon_FireArrow";
                break;

            case PVPDetailResultLog.BattleDetailCategory.IceArrow:
                name = "Icon_IceArrow";
                break;

            case PVPDetailResultLog.BattleDetailCategory.PoisonArrow:
                name = "Icon_PoisonArrow";
                break;

            case PVPDetailResultLog.BattleDetailCategory.LightningArrow:
                name = "Icon_LightingArrow";
                break;

            case PVPDetailResultLog.BattleDetailCategory.ArrowRain:
                name = "Icon_ArrowRain";
                break;

            case PVPDetailResultLog.BattleDetailCategory.Dumpling:
                name = "Icon_Dumpling";
                break;

            case PVPDetailResultLog.BattleDetailCategory.Rice:
                name = "Icon_RiceBall";
                break;

            case PVPDetailResultLog.BattleDetailCategory.Whip:
                name = "Icon_Spur";
                break;

            case PVPDetailResultLog.BattleDetailCategory.Decoy:
                name = "Icon_DecoyDoll";
                break;

            case PVPDetailResultLog.BattleDetailCategory.NoGroggy:
                name = "Icon_Nogroggy";
                break;
        }

        return name;
    }
}
