/*
 * Shows a character's details, chosen by the static CachedPlayerId and CachedBot, which must be
 * set before the form opens. It has detail, statistics and recent battle record tabs, and Awake
 * hides all three panels. Once BaseModelForm has loaded the model, InitModel places it and opens
 * the detail tab unless GoToTab has already chosen one. Each tab fetches its data through helpers
 * that cache the server replies in DetailInfo and BattleStatisticsInfoList, so later switches
 * reuse them. PlayerStatus is computed once from the detail info.
 */
using System.Collections.Generic;
using UnityEngine;

public class CharDetailInfo : BaseModelForm
{
    [System.NonSerialized]
    public static long CachedPlayerId;
    [System.NonSerialized]
    public static bool CachedBot;

    [SerializeField]
    private UIToggle[] Toggles;

    [HideInInspector]
    public Transform ModelPosition;

    public CharacterDetail _CharacterDetail;
    public CharacterStatistics _CharacterStatistics;
	public CharacterBattleRecord _CharacterBattleRecord;

    public GameObject RecentBattleTab;

    [HideInInspector] public vCharacterDetailInfo DetailInfo = null;
    [HideInInspector] public List<BattleStatisticsInfo> BattleStatisticsInfoList;

    bool isGotoTab;
    c_PlayerStatus PlayerStatus;

    public override EFormType Type { get { return EFormType.CharDetailInfo; } }

    public override BaseForm.E_STYLE Style{ get{ return E_STYLE.NORMAL; } }

    void Awake()
    {
		Singleton<ModelManager>.Instance.SkeletalObjectDisable();
		Singleton<RecentBattleRecord>.Instance.LoadXML();           // 미리 로드해놓기

        _CharacterDetail.gameObject.SetActive(false);
        _CharacterStatistics.gameObject.SetActive(false);
		_CharacterBattleRecord.gameObject.SetActive (false);
    }

    void Start()
    {
        // The recent battle tab appears only when viewing the player's own selected character.
        if (CachedPlayerId == Cache.Me.SelectedPlayer.PlayerId)
            RecentBattleTab.SetActive(true);
        else
            RecentBattleTab.SetActive(false);
    }

    /// <summary>
    /// Turns on only toggle tabId and opens that tab; ids outside 0 to 2 change the toggles only.
    /// isGotoTab stops InitModel from forcing the detail tab afterwards.
    /// </summary>
    public void GoToTab(int tabId)
    {
        isGotoTab = true;

        //toggles
        for (int i = 0; i < Toggles.Length; ++i)
        {
            Toggles[i].value = tabId == i;
        }

        switch (tabId)
        {
            case 0:     OnCharacterDetail();        break;
            case 1:     OnCharacterStatistics();    break;
            case 2:     OnCharacterBattleRecord();  break;
        }
    }

    public override void OnClose()
    {
        base.OnClose();
		Singleton<RecentBattleRecord>.Instance.ReleaseList();
    }

    protected override void InitModel()
    {
        BgmUtil.PlayLobbySubBgm();
        modelGo.transform.localPosition = new Vector3(900f, 0f, 0f);
        // FindChild returns null if the model has no Model/Dummy_Character path.
        ModelPosition = modelGo.transform.FindChild("Model/Dummy_Character");

        if (!isGotoTab)
            OnCharacterDetail();
    }

    public void OnCharacterDetail()
    {
        GetCharacterDetailInfo(() =>
        {
            _CharacterDetail.gameObject.SetActive(true);
            _CharacterStatistics.gameObject.SetActive(false);
			_CharacterBattleRecord.gameObject.SetActive (false);

            GetPlayerStatus();
            _CharacterDetail.Init(PlayerStatus);
        });
    }

    public void OnCharacterStatistics()
    {
        GetBattleStatisticsInfo(() =>
        {
            // The model belongs to the detail panel, so the other tabs hide it before switching.
            if (_CharacterDetail.CharacterModel != null)
                _CharacterDetail.CharacterModel.SetModelActive(false);

			_CharacterDetail.gameObject.SetActive(false);
			_CharacterStatistics.gameObject.SetActive(true);
			_CharacterBattleRecord.gameObject.SetActive (false);

            _CharacterStatistics.Init();
        });
    }

	public void OnCharacterBattleRecord()
	{
		// The battle record tab needs only the detail info to be loaded before Init.
		GetCharacterDetailInfo(() =>
		{
			if (_CharacterDetail.CharacterModel != null)
				_CharacterDetail.CharacterModel.SetModelActive(false);

			_CharacterDetail.gameObject.SetActive(false);
			_CharacterStatistics.gameObject.SetActive(false);
			_CharacterBattleRecord.gameObject.SetActive (true);

			_CharacterBattleRecord.Init();
		});
	}

    public void OnSkillInfo()
    {
        // DetailInfo must already be loaded, because these popups are given its data directly.
        var popup =  UIManager.BaseScene.ShowFormType(EFormType.CharDetailSKillInfo) as CharDetailSkillInfo;
        popup.SetData(DetailInfo.SkillPageInfo);
    }

    public void OnStatInfo()
    {
        var popup = UIManager.BaseScene.ShowFormType(EFormType.CharDetailStatInfo) as CharDetailStatInfo;
        popup.SetData(DetailInfo, PlayerStatus);
    }

    #region Helper
    public void GetCharacterDetailInfo(System.Action onCallback)
    {
        // The first call fetches from the server and caches the reply; on error the callback never
        // runs, so the tab does not switch. Later calls run the callback at once.
        if (DetailInfo == null)
        {
            CharacterRpcHelper.GetCharacterDetailInfo(CachedPlayerId, CachedBot, (r, e) =>
            {
                if (e == null)
                {
                    DetailInfo = r;
                    onCallback();
                }
            });
        }
        else
        {
            onCallback();
        }
    }

    public void GetBattleStatisticsInfo(System.Action onCallback)
    {
        // Statistics depend on the detail info, so that loads first; the statistics list is then
        // fetched once and cached the same way.
        GetCharacterDetailInfo(() =>
        {
            if (BattleStatisticsInfoList == null)
            {
                CharacterRpcHelper.GetBattleStatisticsInfo(CachedPlayerId, (r, e) =>
                {
                    if (e == null)
                    {
                        BattleStatisticsInfoList = r;
                        onCallback();
                    }
                });
            }
            else
            {
                onCallback();
            }
        });
    }
    #endregion

    void GetPlayerStatus()
    {
        // Computed once per form instance; later calls keep the first result.
        if (PlayerStatus == null)
        {
            var weaponId = DetailInfo.CostumeItem.Weapon;
            l_Weapon weapon = null;
            // A positive costume weapon id means the equipped weapon item is used; otherwise the
            // default look weapon for the body type is used.
            if (weaponId > 0)
            {
                var item = DetailInfo.EquipItem.Find(x => x.Item.MainCategory == ItemMainCategory.Weapon);
                weapon = l_Weapon.List.Find(x => x.Id == item.ItemId);
            }
            else
            {
                weapon = l_Weapon.List.Find(x => x.Id == l_Equip.GetBaseLookItemId(DetailInfo.Player.BodyType, EquipSlotType.Weapon));
            }     
            // Base character stats come from the table row whose level matches the player's level.
            l_Character lcharacter = l_Character.List.Find(e => e.Level == DetailInfo.Player.Level);

            PlayerStatus = c_PlayerStatus.CalculatePlayerStatus(DetailInfo.SkillPageInfo.Skills, DetailInfo.EquipItem, lcharacter, DetailInfo.Player.BodyType, weapon);
        }
    }
}
