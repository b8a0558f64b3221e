/*
 * Shows one reward entry as a name and an icon. SetData records the reward type and id and hides
 * both icons. It then sends skill-stat rewards to SetStatData and every other type to
 * SetSpecialOptionData, and each of these turns on only the icon it fills.
 */
using UnityEngine;

public class SpecialOptionArena : UIScrollListBase {

    public UILabel NameLabel;
    public UITexture ActiveIconTexture;
    public UITexture PassiveIconTexture;

    //Data
    [System.NonSerialized]
    public int RewardUIType;
    [System.NonSerialized]
    public int Id;

    private void Awake()
    {
        // Both icons start hidden so that only the one chosen by the data becomes visible.
        ActiveIconTexture.gameObject.SetActive(false);
        PassiveIconTexture.gameObject.SetActive(false);
    }

    private void Start()
    {
    }

    private void Update()
    {
    }

    public void SetData(int rewardUIType, int id)
    {
        RewardUIType = rewardUIType;
        Id = id;
        PassiveIconTexture.gameObject.SetActive(false);
        ActiveIconTexture.gameObject.SetActive(false);
        // Only SkillStatData treats the id as a stat type; any other reward type treats it as a
        // special option id.
        if (rewardUIType == (int)global::RewardUIType.SkillStatData)
        {
            SetStatData(id);
        }
        else
        {
            SetSpecialOptionData(id);
        }
    }

    //SkillStatData
    public void SetStatData(int statType)
    {
        NameLabel.text = LocalSwitch.GetLocalStatOptionMessage(statType).Text;

        l_StatOptionGroup group = l_StatOptionGroup.List.Find(x => x.StatType == statType);

        if (group != null)
        {
            l_StatType type = l_StatType.List.Find(x => x.StatType == statType);

            if (type != null)
            {
                //장착해야 할 수 있는것
                if (group.UseEquipBtn == 1)
                {
                    // Stat types with a UseEquipBtn of 1 use the active icon, which also gets its
                    // alpha texture loaded. All other stat types use the passive icon.
                    ActiveIconTexture.gameObject.SetActive(true);
                    ActiveIconTexture.mainTexture = ResourceLoader.LoadType<Texture2D>(type.AssetName, "image.assetbundle");
                    UIHelp.UIHelper.LoadAlphaTexture(ActiveIconTexture, type.AssetName, "image.assetbundle");
                }
                else
                {
                    PassiveIconTexture.gameObject.SetActive(true);
                    PassiveIconTexture.mainTexture = ResourceLoader.LoadType<Texture2D>(type.AssetName, "image.assetbundle");
                }
            }
        }
    }

    //SpecialOption
    public void SetSpecialOptionData(int specialOptionId)
    {
        // The passive icon is turned on before the lookup, so it is visible even when no row
        // matches the id.
        PassiveIconTexture.gameObject.SetActive(true);
        l_SpecialOption specialOption = l_SpecialOption.List.Find(x => x.Id == specialOptionId);

        if (specialOption != null)
        {
            // The name comes from the option's Category message, not from its Id.
            SpecialOptionMessage message = LocalSwitch.GetSpecialOptionMessage(specialOption.Category);
            NameLabel.text = message.NAME;
            PassiveIconTexture.gameObject.SetActive(true);
            PassiveIconTexture.mainTexture = ResourceLoader.LoadType<Texture2D>(specialOption.AssetName, "image.assetbundle");
        }
    }
}
