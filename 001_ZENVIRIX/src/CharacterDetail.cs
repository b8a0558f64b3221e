/*
 * Fills a character-detail panel from the parent form's DetailInfo and a c_PlayerStatus: name,
 * level and experience, base stats, arena record, equipped skills, spent stat points per tab,
 * equipment cards and a 3D model. Init must run first, because it stores the status and DetailInfo
 * that every other method reads, and then it calls SetData to build everything. Equipment cards
 * come from a pool once and are then reused, and a switch swaps the four body slots between armour
 * and costume items. Renaming goes from a popup, through a local check, to an RPC whose callback
 * updates the stored name and redraws the left panel.
 */
using System.Collections.Generic;
using UIHelp;
using UnityEngine;

public class CharacterDetail : MonoBehaviour
{
    public CharDetailInfo ParentForm;

    public UILabel CharGuildName;

    public UILabel CharName;

    public UILabel CharLevel;

    public UILabel CharAttack;

    public UILabel CharDefense;

    public UILabel CharHealth;

    public UILabel CharExpPer;

    public UISlider CharExpSli;

    public GameObject Helmet;

    public GameObject Chest;

    public GameObject Vambrace;

    public GameObject Boots;

    public GameObject Weapon;

    public GameObject Vehicle;

    public GameObject Accessory;

    /// <summary>
    /// Indexed by the slot number given to SetEquipInfo: 0 helmet/hair, 1 chest/top, 2
    /// vambrace/arm, 3 boots/bottom, 4 weapon, 5 accessory, 6 vehicle, so it needs at least seven
    /// entries.
    /// </summary>
    public GameObject[] NoEquip;

    public UILabel CosInvenLabel;

    public UILabel ArenaRankLabel;

    public UILabel ArenaRank2Label;

    public UILabel ArenaPointLabel;

    public UILabel ArenaWinCountLabel;

    public UILabel ArenaWinPerLabel;

    public UILabel SkillPageNumLabel;

    /// <summary>
    /// SkillIconSetting uses only indices 0 and 1, for equip slots 1 and 2.
    /// </summary>
    public List<UITexture> SkillIconList;

    public UILabel AttackPerSecLabel;

    public UILabel ViabilityLabel;

    public UILabel ShootingPointLabel;

    public UILabel SurvivePointLabel;

    public UILabel TechniquePointLabel;

    public CharDetailSkillIcon[] SkillIconScripts;

    public GameObject RenameButton;

    /// <summary>
    /// Each card field starts null and gets a pooled card the first time SetEquipItem runs; later
    /// SetData calls reuse the same card.
    /// </summary>
    private ItemCard HelmetCard;

    private ItemCard ChestCard;

    private ItemCard VambraceCard;

    private ItemCard BootsCard;

    private ItemCard WeaponCard;

    private ItemCard VehicleCard;

    private ItemCard AccessoryCard;

    [HideInInspector]
    public SkeletalModel CharacterModel;

    /// <summary>
    /// True means the four body slots show costume items; false means armour.
    /// </summary>
    private bool BCostume;

    private bool Wait = true;

    private vCharacterDetailInfo DetailInfo;

    private vt_PlayerItem LeftItem;

    private c_PlayerStatus PlayerStatus;

    /// <summary>
    /// Read in ClickRename and sent with the RPC, so the charged price matches the one shown on the
    /// popup's OK button.
    /// </summary>
    private int renamePrice;

    private string renameName;

    private Popup_LabelMessageInput renamePopup;

    /// <summary>
    /// Clears every label and hides the skill icons so nothing stale shows before Init fills them;
    /// SkillIconSetting later turns on only occupied slots.
    /// </summary>
    private void Awake()
    {
        CharGuildName.text = string.Empty;
        CharName.text = string.Empty;
        CharLevel.text = string.Empty;
        CharAttack.text = string.Empty;
        CharDefense.text = string.Empty;
        CharHealth.text = string.Empty;
        CharExpPer.text = string.Empty;
        CharExpSli.value = 0f;
        ArenaRankLabel.text = string.Empty;
        ArenaRank2Label.text = string.Empty;
        ArenaPointLabel.text = string.Empty;
        ArenaWinCountLabel.text = string.Empty;
        ArenaWinPerLabel.text = string.Empty;
        SkillPageNumLabel.text = string.Empty;
        AttackPerSecLabel.text = string.Empty;
        ViabilityLabel.text = string.Empty;
        ShootingPointLabel.text = string.Empty;
        SurvivePointLabel.text = string.Empty;
        TechniquePointLabel.text = string.Empty;
        for (int i = 0; i < SkillIconList.Count; i++)
        {
            SkillIconList[i].gameObject.SetActive(false);
        }
    }

    private void Start()
    {
    }

    private void Update()
    {
    }

    /// <summary>
    /// ParentForm.DetailInfo must already be filled, because SetData and everything it calls read
    /// the stored DetailInfo; each icon script gets the whole skill list of the page.
    /// </summary>
    public void Init(c_PlayerStatus status)
    {
        PlayerStatus = status;
        DetailInfo = ParentForm.DetailInfo;
        for (int i = 0; i < SkillIconScripts.Length; i++)
        {
            SkillIconScripts[i].SetSkills(DetailInfo.SkillPageInfo.Skills);
        }
        SetData();
    }

    /// <summary>
    /// Cards must exist before ClickCosInvenSwitch, because it calls RefreshEquip, which fills
    /// them. Setting BCostume to true and then toggling it means every SetData call lands on the
    /// armour view.
    /// </summary>
    public void SetData()
    {
        SetEquipItem(Helmet, ref HelmetCard);
        SetEquipItem(Chest, ref ChestCard);
        SetEquipItem(Vambrace, ref VambraceCard);
        SetEquipItem(Boots, ref BootsCard);
        SetEquipItem(Weapon, ref WeaponCard);
        SetEquipItem(Vehicle, ref VehicleCard);
        SetEquipItem(Accessory, ref AccessoryCard);
        BCostume = true;
        ClickCosInvenSwitch();
        SetModel();
        LeftInfo();
        RightInfo();
        SetButton();
    }

    /// <summary>
    /// Only a first-time build sets facing, idle animation and placement; a reused model keeps its
    /// earlier parent and pose.
    /// </summary>
    public void SetModel()
    {
        if (CharacterModel == null)
        {
            CharacterModel = MakeModel();
            CharacterModel.SetModelActive(true);
            CharacterModel.IsFacingCameraEnable = false;
            CharacterModel.PlayAnimation("StandBranch");
            SetModelPosition();
        }
        else
        {
            CharacterModel.SetModelActive(true);
        }
    }

    private void SetButton()
    {
        // The rename button appears only when the shown player is the viewer's own selected
        // player.
        RenameButton.SetActive(DetailInfo.Player.PlayerId == Cache.Me.SelectedPlayer.PlayerId);
    }

    private SkeletalModel MakeModel()
    {
        // The look merges costume items, equipped items and the player's data, so the model shows
        // whatever the costume builder chooses from both lists.
        PlayerLook look = vt_PlayerCostume.GetPlayerLook(DetailInfo.CostumeItem, DetailInfo.EquipItem, DetailInfo.Player);
        NetLookInfo netLookInfo = new NetLookInfo(DetailInfo.Player.BodyType, look);
        SkeletalModel skeletalModel = Singleton<ModelManager>.Instance.CreateHumanModel(netLookInfo);
        return skeletalModel;
    }

    private void SetModelPosition()
    {
        Transform modelTransform = CharacterModel.SkeletalGameObject.transform;
        // Reparenting keeps the world pose, and then local position and rotation are reset, so the
        // model sits exactly on the ModelPosition anchor.
        modelTransform.SetParent(ParentForm.ModelPosition, true);
        modelTransform.localPosition = Vector3.zero;
        modelTransform.localRotation = Quaternion.identity;
    }

    private void LeftInfo()
    {
        CharGuildName.text = DetailInfo.GuildName;
        CharName.text = UIHelper.GetNationalAthleteName(DetailInfo.Player);
        CharLevel.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.LevelNum, DetailInfo.Player.Level);
        // Relies on l_Character.List holding a row for the player's level, since levelData is used
        // without a null check.
        l_Character levelData = l_Character.List.Find((l_Character x) => x.Level == DetailInfo.Player.Level);
        // Multiplying by 1f forces float division. For example, Exp 450 with NeedExp 1000 gives
        // 0.45: the slider shows 0.45 and the label "45.00%". The "00.00" format pads to two
        // integer digits, so 5% shows as "05.00%".
        float expRate = DetailInfo.Player.Exp / (levelData.NeedExp * 1f);
        CharExpSli.value = expRate;
        CharExpPer.text = string.Format("{0:00.00}%", expRate * 100f);
        SetBaseStat();
    }

    private void SetBaseStat()
    {
        // With no status, these three labels keep their current text, which is empty after Awake.
        if (PlayerStatus != null)
        {
            CharAttack.text = PlayerStatus.CalcAttack.ToString();
            CharDefense.text = PlayerStatus.CalcShield.ToString();
            CharHealth.text = PlayerStatus.CalcHealth.ToString();
        }
    }

    private void RightInfo()
    {
        // Both rank labels show the same arena rank value.
        ArenaRankLabel.text = DetailInfo.SeasonArenaBattleInfo.ArenaRank.ToString();
        ArenaRank2Label.text = DetailInfo.SeasonArenaBattleInfo.ArenaRank.ToString();
        ArenaPointLabel.text = DetailInfo.SeasonArenaBattleInfo.ArenaPoint.ToString();
        ArenaWinCountLabel.text = DetailInfo.SeasonArenaBattleInfo.WinCount.ToString();
        // The rate stays 0 when no battles were played, so nothing divides by zero. 7 wins of 20
        // give 35 and show "35%"; 2 of 3 give 66.67, and the int cast truncates it to "66%".
        float winRate = 0f;
        if (DetailInfo.SeasonArenaBattleInfo.TotalBattleCount > 0)
        {
            winRate = DetailInfo.SeasonArenaBattleInfo.WinCount / (float)DetailInfo.SeasonArenaBattleInfo.TotalBattleCount * 100f;
        }
        ArenaWinPerLabel.text = string.Format("{0}%", (int)winRate);
        // The page index is shown plus one, so CurrentSkillPages 0 is displayed as page 1.
        SkillPageNumLabel.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.Info_StatPage, DetailInfo.Player.CurrentSkillPages + 1);
        SkillIconSetting();
        // "#,0.0" adds group separators and one decimal; 12345.67 shows as "12,345.7".
        AttackPerSecLabel.text = string.Format("{0:#,0.0}", CalcCharacterDPS());
        ViabilityLabel.text = string.Format("{0:#,0.0}", UIHelper.getViabilityForm(PlayerStatus));
        // Tab ids 1, 2 and 3 select the stat option groups whose Tab matches, and the helper
        // counts the points used by learned options in that tab.
        ShootingPointLabel.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.Just_StatPointUnit, PresetDataHelp.PresetDataHelper.GetUseSpCount(GetUseStatOptionList(1)));
        SurvivePointLabel.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.Just_StatPointUnit, PresetDataHelp.PresetDataHelper.GetUseSpCount(GetUseStatOptionList(2)));
        TechniquePointLabel.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.Just_StatPointUnit, PresetDataHelp.PresetDataHelper.GetUseSpCount(GetUseStatOptionList(3)));
    }

    private void SkillIconSetting()
    {
        // Equipped value 1 or 2 marks the two skill slots. A StatType of 0 left in the array means
        // the slot is empty. If no l_StatType row matches, the icon is still shown but keeps its
        // previous texture.
        int[] skillList = new int[2];
        vt_StatOption firstSkill = DetailInfo.SkillPageInfo.Skills.Find((vt_StatOption x) => x.Equipped == 1);
        if (firstSkill != null)
        {
            skillList[0] = (int)firstSkill.StatType;
        }
        vt_StatOption secondSkill = DetailInfo.SkillPageInfo.Skills.Find((vt_StatOption x) => x.Equipped == 2);
        if (secondSkill != null)
        {
            skillList[1] = (int)secondSkill.StatType;
        }
        bool firstEmpty = skillList[0] == 0;
        if (firstEmpty)
        {
            SkillIconList[0].gameObject.SetActive(false);
        }
        else
        {
            SkillIconList[0].gameObject.SetActive(true);
            l_StatType firstStatType = l_StatType.List.Find((l_StatType x) => x.StatType == skillList[0]);
            if (firstStatType != null)
            {
                SkillIconList[0].mainTexture = ResourceLoader.LoadType<Texture2D>(firstStatType.AssetName, "image.assetbundle");
            }
        }
        bool secondEmpty = skillList[1] == 0;
        if (secondEmpty)
        {
            SkillIconList[1].gameObject.SetActive(false);
        }
        else
        {
            SkillIconList[1].gameObject.SetActive(true);
            l_StatType secondStatType = l_StatType.List.Find((l_StatType x) => x.StatType == skillList[1]);
            if (secondStatType != null)
            {
                SkillIconList[1].mainTexture = ResourceLoader.LoadType<Texture2D>(secondStatType.AssetName, "image.assetbundle");
            }
        }
    }

    /// <summary>
    /// Returns learned options (StatOptionLevel above 0) whose StatType matches any group of the
    /// given tab, in skill-list order. The break stops a skill from being added twice when several
    /// groups in the tab share its StatType.
    /// </summary>
    private List<vt_StatOption> GetUseStatOptionList(int tabId)
    {
        List<vt_StatOption> result = new List<vt_StatOption>();
        List<vt_StatOption> learnedSkills = DetailInfo.SkillPageInfo.Skills.FindAll((vt_StatOption x) => x.StatOptionLevel > 0);
        List<l_StatOptionGroup> tabGroups = l_StatOptionGroup.List.FindAll((l_StatOptionGroup x) => x.Tab == tabId);
        for (int i = 0; i < learnedSkills.Count; i++)
        {
            for (int j = 0; j < tabGroups.Count; j++)
            {
                if ((int)learnedSkills[i].StatType == tabGroups[j].StatType)
                {
                    result.Add(learnedSkills[i]);
                    break;
                }
            }
        }
        return result;
    }

    /// <summary>
    /// The first call takes an "ItemCardSmall" from the pool. Parenting with worldPositionStays
    /// false makes the card take the slot's local layout. It stays hidden until SetEquipInfo
    /// decides whether the slot has an item.
    /// </summary>
    private void SetEquipItem(GameObject targetObj, ref ItemCard item)
    {
        if (item == null)
        {
            GameObject cardObject = GameObjectAllocator.AllocatePool("ItemCardSmall", "commonui.assetbundle");
            item = cardObject.GetComponent<ItemCard>();
        }
        item.transform.SetParent(targetObj.transform, false);
        item.gameObject.SetActive(false);
    }

    /// <summary>
    /// Flips BCostume and relabels the button: string 97 while costume is shown, string 95 while
    /// armour is shown. It then redraws all seven slots.
    /// </summary>
    public void ClickCosInvenSwitch()
    {
        if (!BCostume)
        {
            CosInvenLabel.text = LocalSwitch.GetLocalUIString(97);
            BCostume = true;
        }
        else
        {
            CosInvenLabel.text = LocalSwitch.GetLocalUIString(95);
            BCostume = false;
        }
        RefreshEquip();
    }

    /// <summary>
    /// The price comes from a system variable each time the popup opens. The confirm action passes
    /// the typed name to RenameRpcCall.
    /// </summary>
    public void ClickRename()
    {
        renamePrice = l_SystemVariable.GetData<int>("ChangeCharacterNameCashCount");
        renamePopup = (UIManager.BaseScene.ShowPopUpType(EPopUpType.Popup_LabelMessageInput) as Popup_LabelMessageInput);
        renamePopup.SetTitle(LocalSwitch.GetLocalUIString(1645));
        renamePopup.SetDesc(LocalSwitch.GetLocalUIString(1646));
        renamePopup.SetConfirmAction(RenameRpcCall);
        renamePopup.SetOkButtonType(Popup_LabelMessageInput.OkButton_Type.Price, renamePrice);
        renamePopup.SetInputStartingMesasge(LocalSwitch.GetLocalUIString(1279));
        renamePopup.SetSubLabel(LocalSwitch.GetLocalUIString(556), LocalSwitch.GetLocalUIString(1519));
    }

    /// <summary>
    /// Weapon, accessory and vehicle always read the same categories; only slots 0–3 switch between
    /// armour and costume subcategories. The accessory is looked up under the Armor main category.
    /// Find returns the first match, so only one item per slot is ever shown.
    /// </summary>
    public void RefreshEquip()
    {
        List<vt_PlayerItem> equipItem = DetailInfo.EquipItem;
        vt_PlayerItem targetItem = null;
        targetItem = equipItem.Find((vt_PlayerItem x) => x.Item.MainCategory == ItemMainCategory.Weapon);
        SetEquipInfo(targetItem, WeaponCard, 4);
        if (!BCostume)
        {
            targetItem = equipItem.Find((vt_PlayerItem x) => x.Item.MainCategory == ItemMainCategory.Armor && x.Item.SubCategory == ItemSubCategory.Helmet);
            SetEquipInfo(targetItem, HelmetCard, 0);
            targetItem = equipItem.Find((vt_PlayerItem x) => x.Item.MainCategory == ItemMainCategory.Armor && x.Item.SubCategory == ItemSubCategory.Chest);
            SetEquipInfo(targetItem, ChestCard, 1);
            targetItem = equipItem.Find((vt_PlayerItem x) => x.Item.MainCategory == ItemMainCategory.Armor && x.Item.SubCategory == ItemSubCategory.Vambrace);
            SetEquipInfo(targetItem, VambraceCard, 2);
            targetItem = equipItem.Find((vt_PlayerItem x) => x.Item.MainCategory == ItemMainCategory.Armor && x.Item.SubCategory == ItemSubCategory.Boots);
            SetEquipInfo(targetItem, BootsCard, 3);
        }
        else
        {
            targetItem = equipItem.Find((vt_PlayerItem x) => x.Item.MainCategory == ItemMainCategory.Costume && x.Item.SubCategory == ItemSubCategory.Hair);
            SetEquipInfo(targetItem, HelmetCard, 0);
            targetItem = equipItem.Find((vt_PlayerItem x) => x.Item.MainCategory == ItemMainCategory.Costume && x.Item.SubCategory == ItemSubCategory.Top);
            SetEquipInfo(targetItem, ChestCard, 1);
            targetItem = equipItem.Find((vt_PlayerItem x) => x.Item.MainCategory == ItemMainCategory.Costume && x.Item.SubCategory == ItemSubCategory.Arm);
            SetEquipInfo(targetItem, VambraceCard, 2);
            targetItem = equipItem.Find((vt_PlayerItem x) => x.Item.MainCategory == ItemMainCategory.Costume && x.Item.SubCategory == ItemSubCategory.Bottom);
            SetEquipInfo(targetItem, BootsCard, 3);
        }
        targetItem = equipItem.Find((vt_PlayerItem x) => x.Item.MainCategory == ItemMainCategory.Armor && x.Item.SubCategory == ItemSubCategory.Accessory);
        SetEquipInfo(targetItem, AccessoryCard, 5);
        targetItem = equipItem.Find((vt_PlayerItem x) => x.Item.MainCategory == ItemMainCategory.Vehicle);
        SetEquipInfo(targetItem, VehicleCard, 6);
    }

    /// <summary>
    /// The int picks the NoEquip placeholder for the slot. Exactly one of card and placeholder ends
    /// up active, and a shown card opens OnShowItemDetail when clicked.
    /// </summary>
    private void SetEquipInfo(vt_PlayerItem tempItem, ItemCard targetCard, int dummy)
    {
        if (tempItem != null)
        {
            targetCard.gameObject.SetActive(true);
            targetCard.UpdateItem(ItemCard.ItemCardSize.Small, tempItem, false, DetailInfo.Player.BodyType, 0);
            targetCard.SetClick(OnShowItemDetail, false);
            NoEquip[dummy].SetActive(false);
        }
        else
        {
            NoEquip[dummy].SetActive(true);
            targetCard.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Checks run in order: minimum length, maximum length, then bad words. Length counts UTF-16
    /// chars, and the limits come from system variables. The first failure shows its own message
    /// popup and returns false.
    /// </summary>
    private bool RenameCheck(string name)
    {
        string newName = name;
        int length = newName.Length;
        int minLength = l_SystemVariable.GetData<int>("CharacterNameStringMin");
        if (length < minLength)
        {
            Singleton<UIManager>.Instance.ShowLabelOnlyPopup(LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.MESSAGE_TITLE), LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.LIMIT_CREATE_NAME), E_BUTTONSTYLE.BUTTON_SYSTEM, E_LABELSTYLE.LABEL_ONLY, null, null);
            return false;
        }
        int maxLength = l_SystemVariable.GetData<int>("CharacterNameStringMax");
        if (length > maxLength)
        {
            Singleton<UIManager>.Instance.ShowLabelOnlyPopup(LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.MESSAGE_TITLE), LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.LIMIT_CREATE_NAME_MAX), E_BUTTONSTYLE.BUTTON_SYSTEM, E_LABELSTYLE.LABEL_ONLY, null, null);
            return false;
        }
        if (Singleton<ChattingManager>.Instance.IncludeBadWordForName(newName))
        {
            Singleton<UIManager>.Instance.ShowLabelOnlyPopup(LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.MESSAGE_TITLE), LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.CREATE_NAME_BAD), E_BUTTONSTYLE.BUTTON_SYSTEM, E_LABELSTYLE.LABEL_ONLY, null, null);
            return false;
        }
        return true;
    }

    /// <summary>
    /// On a failed check the rename popup stays open, because only the RPC callback closes it.
    /// </summary>
    private void RenameRpcCall(string name)
    {
        renameName = name;
        if (RenameCheck(renameName))
        {
            AuthRpcHelper.Rename(renameName, renamePrice, RenameRpcCallback);
        }
    }

    /// <summary>
    /// Refreshes the top HUD's energy info after the paid rename and stores the new name locally.
    /// LeftInfo is the success popup's OK action, so the name label redraws when the user confirms
    /// it. The input popup is then closed and its reference cleared.
    /// </summary>
    private void RenameRpcCallback(string name)
    {
        if (UIManager.BaseScene.topHud != null)
        {
            UIManager.BaseScene.topHud.UpdateEnergyInfo(null);
        }
        DetailInfo.Player.PlayerName = name;
        string title = LocalSwitch.GetLocalUIString(178);
        string message = LocalSwitch.GetLocalUIString(1647);
        message = string.Format(message, name);
        Singleton<UIManager>.I.ShowLabelOnlyPopup(title, message, E_BUTTONSTYLE.BUTTON_OKONLY, E_LABELSTYLE.LABEL_ONLY, LeftInfo, null);
        if (renamePopup != null)
        {
            renamePopup.OnClose();
            renamePopup = null;
        }
    }

    /// <summary>
    /// The item object is cast to vt_PlayerItem and shown with the viewed player's body type.
    /// </summary>
    public void OnShowItemDetail(object item, ItemCard card)
    {
        LeftItem = (vt_PlayerItem)item;
        ItemDetailInfoPopup itemDetailInfoPopup = UIManager.BaseScene.ShowFormType(EFormType.ItemDetailInfoPopup, false) as ItemDetailInfoPopup;
        itemDetailInfoPopup.SetDetailItem(LeftItem, null, false, null, true, DetailInfo.Player.BodyType);
        itemDetailInfoPopup.ShowShadow(true);
    }

    /// <summary>
    /// Returns 0 when no weapon is equipped; otherwise the first weapon item found is combined with
    /// PlayerStatus.
    /// </summary>
    public float CalcCharacterDPS()
    {
        float dps = 0f;
        vt_PlayerItem weaponItem = DetailInfo.EquipItem.Find((vt_PlayerItem x) => x.Item.MainCategory == ItemMainCategory.Weapon);
        if (weaponItem != null)
        {
            dps = UIHelp.UIHelper.getDPS(weaponItem, PlayerStatus);
        }
        return dps;
    }
}
