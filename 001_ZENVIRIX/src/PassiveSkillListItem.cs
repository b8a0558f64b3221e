/*
 * Fills one passive-skill slot from a player stat option. SetItemData matches the option's type
 * and level to a table row, then runs InfoSetting, SetListItem and SelectSetting in that order.
 * InfoSetting picks which of the two inspector icon sets, equip or unequip, is live and sizes the
 * skill-tree connector lines. SetListItem then decides locking and writes icon, name and level
 * text into that chosen set, so it relies on _StatInfo already being set. OnEnchant opens or
 * refreshes the detail popup for the stored row.
 */
using UnityEngine;

public class PassiveSkillListItem : UIScrollListBase {
    private const float cPer = 0.001f;

    [SerializeField] private UILabel  Name;
    [SerializeField] private UILabel  Sp;
    [SerializeField] private StatInfo EquipInfo;
    [SerializeField] private StatInfo UnEquipInfo;
    [SerializeField] private GameObject LockObj;
    [SerializeField] public GameObject SkillTreeObj;

    [SerializeField] private SkillTree SkillTree_On;
    [SerializeField] private SkillTree SkillTree_Off;

    [System.NonSerialized] public l_StatOption StatData;
    [System.NonSerialized] public bool DetailPopupEnable = true;

    private bool      OnlyShow ;
    /// <summary>
    /// Holds a copy of whichever StatInfo InfoSetting selects. StatInfo is a struct, so the copy
    /// still points at the same GameObjects and widgets, and writes through it reach the shown
    /// objects.
    /// </summary>
    private StatInfo  _StatInfo = new StatInfo();

    #region Struct

    [System.Serializable]
    private struct StatInfo {
        public GameObject Select  ;
        public UITexture  Icon    ;
        public GameObject GrayShape;
        public GameObject Parent  ;
    }
    [System.Serializable]
    private struct SkillTree {
        public GameObject Parent;
        public UISprite   Right ;
        public UISprite   Up    ;
        public UISprite   Down  ;
    }

    #endregion Struct

    public void SetItemData(vt_StatOption data, bool onlyShow = false) {
        if(data == null) return;

        OnlyShow   = onlyShow ;

        // Stat Data
        l_StatOption statOption = l_StatOption.List.Find(x => (x.StatType == data.StatType && x.StatOptionLevel == data.StatOptionLevel));

        // The row must match both type and level. With no match nothing on the item changes and
        // only an error is logged.
        if (statOption != null) {
            StatData = statOption;
            InfoSetting   ();
            SetListItem   ();
            SelectSetting (false);
        }
        else Debug.LogError("statOption is NULL!");
    }

    private void InfoSetting() {
        l_StatOptionGroup Group = l_StatOptionGroup.List.Find(x => (x.StatType == (int)StatData.StatType));

        // A UseEquipBtn of 1 picks the equip set; any other value picks the unequip set.
        _StatInfo = (Group.UseEquipBtn == 1) ? EquipInfo : UnEquipInfo;

        NGUITools.SetActive(EquipInfo.Parent  , Group.UseEquipBtn == 1);
        NGUITools.SetActive(UnEquipInfo.Parent, Group.UseEquipBtn == 0);

        TreeLineSetting(Group);
    }

    private void TreeLineSetting(l_StatOptionGroup group) {
        UIWidget widget = gameObject.GetComponent<UIWidget>();
        if(widget != null) {
            float addSize = 30.0f ;
            float margin  = 30.0f ;

            #region Widget Size
            // Right line width scales with the arrow count plus 30 per arrow. For example, a
            // 100-wide widget with ArrowRight 1 gives 100 + 30 = 130, and ArrowRight 0 gives 0.
            int OnRight   = (int)(widget.localSize.x * group.ArrowRight) + (int)(addSize * group.ArrowRight);
            // Vertical lines span the widget height once per arrow, so height 80 with ArrowUp 2
            // gives 160. Both the On and Off trees get the same sizes, so switching between them
            // keeps the layout.
            int OnUp      = (int)widget.localSize.y * group.ArrowUp;
            int OnDown    = (int)widget.localSize.y * group.ArrowDown;

            SkillTree_On.Right .width  = OnRight;
            SkillTree_On.Up    .height = OnUp   ;
            SkillTree_On.Down  .height = OnDown ;

            SkillTree_Off.Right .width  = OnRight;
            SkillTree_Off.Up    .height = OnUp   ;
            SkillTree_Off.Down  .height = OnDown ;
            #endregion Widget Size
        } 

        // Level 1 or above shows the On tree; level 0 shows the Off tree.
        bool SkillOn  = StatData.StatOptionLevel >= 1 ? true : false ;

        NGUITools.SetActive(SkillTree_On .Parent, SkillOn );
        NGUITools.SetActive(SkillTree_Off.Parent, !SkillOn);
    }

    private void SetListItem() {
        l_StatType Type = l_StatType.List.Find(x => (x.StatType == (int)StatData.StatType));
        if(Type != null) {
            StatOptionMessage localMessage = LocalSwitch.GetLocalStatOptionMessage((int)StatData.StatType);

            #region Check : Arena & Tutorial
            l_StatOptionGroup Group = l_StatOptionGroup.List.Find(x => (x.StatType == (int)StatData.StatType));

            // Lock rules apply in order, and later rules override earlier ones. The first rule
            // locks the option when the group's arena rank is above the player's top arena rank.
            bool IsLock = (Group.ArenaRank > Cache.Me.SelectedPlayer.TopArenaRank) ? true : false ;

            // While any tutorial plays, or the skill tutorial is unfinished, every option locks
            // except SkillUseCountDumpling. That option is unlocked even if the arena rule locked
            // it.
            if (Singleton<TutorialManager>.Instance.IsPlaying || !Singleton<TutorialManager>.Instance.CheckTutorial(TutorialCode.Skill)) {
                IsLock = true;

                if(StatData.StatType == StatOption.SkillUseCountDumpling) 
                    IsLock = false;
            }

            // Display-only use and the survival context unlock everything, overriding both rules
            // above.
            if(OnlyShow || SurvivalUtil.bInnerSurvival) {
                IsLock = false;
            }
            #endregion Check : Arena & Tutorial

            bool IsActive = _SetListItem(IsLock);

            // Locked items load the icon variant named with a "_g" suffix from the same bundle.
            string AssetName = IsLock ? Type.AssetName + "_g" : Type.AssetName;
            _StatInfo.Icon.mainTexture = ResourceLoader.LoadType<Texture2D>(AssetName,"image.assetbundle");

            Name.text = localMessage.Text;
            // Shows current level over max level, for example "3/10".
            Sp  .text = string.Format("{0}/{1}",StatData.StatOptionLevel,PresetDataHelp.PresetDataHelper.GetStatOptionMaxLevel(StatData.StatType));

            // An unlocked option still at level 0 keeps its normal icon, but tinted gray.
            if(IsActive) {
                _StatInfo.Icon.color = Color.gray;
            }
        }
    }

    private bool _SetListItem(bool isLock){
        Name.color = isLock ? Color.gray : Color.white;
        Sp  .color = isLock ? Color.gray : Color.white;

        NGUITools.SetActive(LockObj, isLock);
        NGUITools.SetActive(_StatInfo.GrayShape, isLock); //잠금시 그레이 쉐입 표시
        // True only when the option is unlocked and its level is 0; SetListItem uses it to tint
        // the icon.
        bool isActive = !isLock && StatData.StatOptionLevel < 1 ? true : false;

        return isActive;
    }

    /// <summary>
    /// Uses _StatInfo, so this only reaches the right object after InfoSetting has run.
    /// </summary>
    public void SelectSetting(bool active) { _StatInfo.Select.SetActive(active); }

    // 스킬 설명
    public void OnEnchant() {
        if (DetailPopupEnable == false)
            return;
        
        // If a popup is already open it is reused rather than opened again. A new popup is only
        // initialised when ShowPopUpType returns a SkillDetailPopup.
        if( SkillDetailPopup.IsAlive == false ) {
            SkillDetailPopup popup = UIManager.BaseScene.ShowPopUpType(EPopUpType.SkillDetailPopup) as SkillDetailPopup;
            if(popup != null) popup.Init(StatData);
        }
        else SkillDetailPopup.Instance.Init(StatData);
    }
}
