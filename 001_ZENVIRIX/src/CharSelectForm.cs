using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;


//--------------------------------------------------------------------
#region LobbyCharacterForm
public class CharSelectForm : BaseModelForm
{

    #region UI
    public override EFormType Type { get { return EFormType.CharSelectForm; } }
    public override E_STYLE Style { get { return E_STYLE.LOBBY; } } 

	#endregion

    // ** 캐릭터 커스터마이징 위해 추가. **
    private Transform manLinkPoint;
    private Transform womanLinkPoint;

	[SerializeField]
	private GameObject manProfile;		// 성형을 하지 않았다면 false상태라 보여지지 않음.
	[SerializeField]
	private GameObject womanProfile;	// 성형을 하지 않았다면 false상태라 보여지지 않음.

	[SerializeField]
	private UILabel manLevel;
	[SerializeField]
	private UILabel manName;
	[SerializeField]
	private UILabel womanLevel;
	[SerializeField]
	private UILabel womanName;

	[SerializeField]
	private UILabel manLevel_GuildOn;
	[SerializeField]
	private UILabel manName_GuildOn;
	[SerializeField]
	private UILabel manGuildName_GuildOn;

	[SerializeField]
	private UILabel womanLevel_GuildOn;
	[SerializeField]
	private UILabel womanName_GuildOn;
	[SerializeField]
	private UILabel womanGuildName_GuildOn;

	[SerializeField]
	private GameObject manNotMake;		// true  == 성형 했음   
	[SerializeField]
	private GameObject womanNotMake;	// false == 미성형 상태

	[SerializeField]
	private GameObject manGuildOnObj;
	[SerializeField]
	private GameObject manGuildOffObj;
	[SerializeField]
	private GameObject womanGuildOnObj;
	[SerializeField]
	private GameObject womanGuildOffObj;

	[SerializeField]
	private GameObject titleMenu;			// HN HS 보여주는 부분. S_Set_HN 이런거..

	private SkeletalModel modeMan;
	private SkeletalModel modelWoman;

	private SkeletalModel dummyMan;
	private SkeletalModel dummyWoman;

	private int nSelectReady;
	private bool bGotoLobby;
	private long selectPlayerIdx;

    private CharacterNameInputPopup _nameMakePopup;

    public bool hasBackMainForm { get; set; }

	// Use this for initialization

	void Awake()
    {
        manGuildOnObj.SetActive(false);
        manGuildOffObj.SetActive(false);
        womanGuildOnObj.SetActive(false);
        womanGuildOffObj.SetActive(false);
    }

	public void Init( BaseFormScene scene )
	{


	}

    public override bool OnBack()        // 뒤로가기.
    {
        if(hasBackMainForm)
        {
            StartCoroutine(rootMain.FadeShowForm(EFormType.LobbyMainForm2, false));
        }
        else
        {
            StartCoroutine( GameClosePopup.CreateClosePopup() );
        }
        return false;
    }

	public override void Show()
    {
        nSelectReady = 0;
        bGotoLobby = false;
		FriendlyMatcRpcHelper.FriendlyMatchRejectForCharSelect();	// 아직 초대를 거절해야 하는지 모른다..
        base.Show();
    }

    #region  Guild
    private IEnumerator SyncGuild()
    {
        foreach(var player in Cache.Me.ListPlayer)
        {
            yield return GuildRpcHelper.SyncMyGuildInfo(player.PlayerId);
        }

        SetPlayers();
    }

    private void SetPlayers()
    {
		vt_Player tpPlayer = Cache.Me.GetPlayerForType(BodyType.Normal);

        if (tpPlayer != null)
        {
            manProfile.SetActive(true);

            vt_Guild GuildInfo = Cache.Me.GetGuildInfoWithPlayerId(tpPlayer.PlayerId);
            if (GuildInfo != null)
            {
                manGuildOnObj.SetActive(true);
                SetPlayerInfo(tpPlayer, GuildInfo.Name, manLevel_GuildOn, manName_GuildOn, manGuildName_GuildOn);
            }
            else
            {
                manGuildOffObj.SetActive(true);
                SetPlayerInfo(tpPlayer, string.Empty, manLevel, manName, null);
            }

        }
        else
        {
            manNotMake.SetActive(true);
        }

        tpPlayer = Cache.Me.GetPlayerForType(BodyType.Small);
        if (tpPlayer != null)
        {
            womanProfile.SetActive(true);

            vt_Guild GuildInfo = Cache.Me.GetGuildInfoWithPlayerId(tpPlayer.PlayerId);
            if (GuildInfo != null)
            {
                womanGuildOnObj.SetActive(true);
                SetPlayerInfo(tpPlayer, GuildInfo.Name, womanLevel_GuildOn, womanName_GuildOn, womanGuildName_GuildOn);
            }
            else
            {
                womanGuildOffObj.SetActive(true);
                SetPlayerInfo(tpPlayer, string.Empty, womanLevel, womanName, null);
            }
        }
        else
        {
            womanNotMake.SetActive(true);
        }
    }

    private void SetPlayerInfo(vt_Player player, string guildName, UILabel levelLabel, UILabel nameLabel, UILabel guildNameLabel)
    {
        levelLabel.text = string.Format("Lv.{0}", player.Level.ToString());
		nameLabel.text = UIHelp.UIHelper.GetNationalAthleteName(player);

        if(guildNameLabel != null)
        {
            guildNameLabel.text = guildName;
        }
    }
    #endregion

    protected override void InitModel()
    {
        StartCoroutine(SyncGuild());
        manLinkPoint = modelGo.transform.FindChild("Dummy_HN_Character");
        womanLinkPoint = modelGo.transform.FindChild("Dummy_HS_Character");

		InventoryRpcHelper.GetInventoryAccountItems(delegate(System.Exception e)
		{
			if(e == null)
			{
				StartCoroutine( MakePlayer( BodyType.Normal, SetManModel, SetManDummyModel, manLinkPoint ) );
				StartCoroutine( MakePlayer( BodyType.Small, SetWomanModel, SetWomanDummyModel, womanLinkPoint ) );
			}
		});

        if (Singleton<ModelManager>.Instance.MyVechicle != null && Singleton<ModelManager>.Instance.MyVechicle.SkeletalGameObject != null)
        {
            Singleton<ModelManager>.Instance.MyVechicle.SkeletalGameObject.SetActive(false);
        }

        BgmUtil.PlayCharacterSelectBgm();

        MainSceneManager.Instance.SetLightSetting(ELightSettingType.CharacterSelect);
    }

    private void SetManModel(SkeletalModel model)
    {
        modeMan = model;
    }

    private void SetWomanModel(SkeletalModel model)
    {
        modelWoman = model;
    }

    private void SetManDummyModel(SkeletalModel model)
    {
        dummyMan = model;
    }

    private void SetWomanDummyModel(SkeletalModel model)
    {
        dummyWoman = model;
    }

    private IEnumerator MakePlayer(BodyType bodyType, Action<SkeletalModel> setModelAction, Action<SkeletalModel> setDummyAction, Transform linkPoint)
    {
        SkeletalModel model = null;
        bool playerHave = false;
        vt_Player tPlayer = Cache.Me.GetPlayerForType(bodyType);
        if (tPlayer != null)
        {
            playerHave = true;
            model = Singleton<ModelManager>.Instance.GetCharModel(tPlayer.PlayerId);

            if (model == null)
            {
                List<vt_PlayerItem> equipList = Cache.Me.ListPlayerItem;
                vt_PlayerCostume tCos = Cache.Me.GetCostumeForPlayerIdx(tPlayer.PlayerId, tPlayer.CurrentSkillPages);
                PlayerLook playerLook = vt_PlayerCostume.GetPlayerLook(tCos, equipList, tPlayer);
                Cache.Practice.SavedLook = playerLook;
                NetLookInfo costume = new NetLookInfo(tPlayer.BodyType, playerLook);
                yield return StartCoroutine(Singleton<ModelManager>.Instance.CreateHumanModelAsync(costume));
                model = ModelManager.asyncModel;
                Singleton<ModelManager>.Instance.AddCharModel(tPlayer.PlayerId, model);
                setModelAction(model);

            }
            else if(model.bowPartsInfo == null)
            {
                CharacterPartsData weapon_ = Singleton<ModelManager>.I.FindPrefabWithId(model.Costume.weapon, model.ModelBodyType, ItemMainCategory.Weapon, ItemSubCategory.ShortBow);
                model.Attach(weapon_, CharacterPartsType.WEAPON_ALL, true);
                model.SetModelActive(true);
                setModelAction(model);
                Pools.Despawn(weapon_.transform);
            }
            else
	        {
                model.SetModelActive(true);
                setModelAction(model);
	        }


        }
        else
        {
            model = Singleton<ModelManager>.Instance.GetDummyCharModel(bodyType);
            if (model == null)
            {
                model = makeDummyChar(bodyType);
                Singleton<ModelManager>.Instance.AddDummyCharModel(bodyType, model);
            }
            setDummyAction(model);
            model.SetModelActive(true);
        }


		model.IsFacingCameraEnable = false;
        setDummyPosition(bodyType, model.SkeletalGameObject.transform);
        model.PlayAnimation("Sit");
    }

    public override void OnClose()
    {
        CloseModelData();
		if (_nameMakePopup != null) {
			_nameMakePopup.OnClose ();
		}
        if(MainSceneManager.Instance != null)
        {
            MainSceneManager.Instance.SetLightSetting(ELightSettingType.Lobby);
        }
		base.OnClose();
    }

	public void manMakeChar()
	{
        if(dummyMan == null)
        {
            return;
        }

		if (nSelectReady != 0) {
			return;
		}

		nSelectReady = -1;
		titleMenu.SetActive(false);
        dummyMan.PlayAnimation("StandUp");

		if (_nameMakePopup == null) {
			_nameMakePopup = (CharacterNameInputPopup)UIManager.BaseScene.ShowPopUpType (EPopUpType.CharacterNameInputPopup);
			_nameMakePopup.setCharInfo (BodyType.Normal, this,true);
		} else {
			_nameMakePopup.Show ();
			_nameMakePopup.setCharInfo (BodyType.Normal, this,true);
		}
	}

	public void womanMakeChar()
	{
        if(dummyWoman == null)
        {
            return;
        }

		if (nSelectReady != 0) {
			return;
		}
		
		nSelectReady = 1;
		titleMenu.SetActive(false);
        dummyWoman.PlayAnimation("StandUp");

		if (_nameMakePopup == null) {
			_nameMakePopup = (CharacterNameInputPopup)UIManager.BaseScene.ShowPopUpType (EPopUpType.CharacterNameInputPopup);
			_nameMakePopup.setCharInfo (BodyType.Small, this,true);
		} else {
			_nameMakePopup.Show ();
			_nameMakePopup.setCharInfo (BodyType.Small, this,true);
		}
	}

	public void resetSitAnimation(bool bSitAnimation)
	{
		if(bSitAnimation)
		{
			if(nSelectReady == 1)
			{
                if(modelWoman != null)
                {
				    modelWoman.PlayAnimation("SitDown");
                }
                if(dummyWoman != null)
			    {
                    dummyWoman.PlayAnimation("SitDown");
                }
			} 
			else if( nSelectReady == -1)
			{
                if(modeMan != null)
                {
				    modeMan.PlayAnimation("SitDown");
                }
                if (dummyMan != null)
			    {
                    dummyMan.PlayAnimation("SitDown");
                }
			}		
			nSelectReady = 0;
		}

		titleMenu.SetActive(true);
	}

    private void setDummyPosition(BodyType dummyBody, Transform target)
    {
        if (dummyBody == BodyType.Normal)
        {
            target.SetParent(manLinkPoint, true);
        }
        else
        {
            target.SetParent(womanLinkPoint, true);
        }

        target.localPosition = Vector3.zero;
        target.localRotation = Quaternion.identity;
    }

    private SkeletalModel makeDummyChar(BodyType dummyBody)
    {
        PlayerLook baseLook = getBaseLook(dummyBody);
        NetLookInfo costume = new NetLookInfo(dummyBody, baseLook);
        SkeletalModel charModel = Singleton<ModelManager>.Instance.CreateHumanModel(costume);

        return charModel;
    }

    private PlayerLook getBaseLook(BodyType bodyType)
    {
        PlayerLook playerLook = new PlayerLook();
        playerLook.FaceLook = vt_PlayerCostume.GetBasicFaceId(bodyType);
        playerLook.HelmetLook = l_Equip.GetBaseLookItemId(bodyType, EquipSlotType.Helmet);
        playerLook.ChestLook = l_Equip.GetBaseLookItemId(bodyType, EquipSlotType.Chest);
        playerLook.WeaponLook = l_Equip.GetBaseLookItemId(bodyType, EquipSlotType.Weapon);
        playerLook.BootsLook = l_Equip.GetBaseLookItemId(bodyType, EquipSlotType.Boots);
        playerLook.ArmsLook = l_Equip.GetBaseLookItemId(bodyType, EquipSlotType.Arms);

        return playerLook;
    }

	public void selectMan()
	{
        if(modeMan == null)
        {
            return;
        }
		if (nSelectReady != 0) {
			return;
		}
		
		if (bGotoLobby == true) {
			return;
		}
		
		nSelectReady = -1;
		titleMenu.SetActive(false);
		modeMan.PlayAnimation("StandUp");
		
		if (_nameMakePopup == null) {
			_nameMakePopup = (CharacterNameInputPopup)UIManager.BaseScene.ShowPopUpType (EPopUpType.CharacterNameInputPopup);
			_nameMakePopup.setCharInfo (BodyType.Normal, this,false);
		} else {
			_nameMakePopup.Show ();
			_nameMakePopup.setCharInfo (BodyType.Normal, this,false);
		}
	}

	public void GotoLobby( BodyType typeInfo )
	{
		bGotoLobby = true;
		for(int i = 0 ; i < Cache.Me.ListPlayer.Count; i++ )
		{
			if( Cache.Me.ListPlayer[i].BodyType == typeInfo)
			{
				MainSceneManager.Instance.CharacterSelectLobby(Cache.Me.ListPlayer[i].PlayerId);
				break;
			}
		}


	}

	public void selectWoman()
	{
        if(modelWoman == null)
        {
            return;
        }
		if (nSelectReady != 0) {
			return;
		}
		
		if (bGotoLobby == true) {
			return;
		}

		nSelectReady = 1;
		titleMenu.SetActive(false);
		modelWoman.PlayAnimation("StandUp");
		
		if (_nameMakePopup == null) {
			_nameMakePopup = (CharacterNameInputPopup)UIManager.BaseScene.ShowPopUpType (EPopUpType.CharacterNameInputPopup);
			_nameMakePopup.setCharInfo (BodyType.Small, this,false);
		} else {
			_nameMakePopup.Show ();
			_nameMakePopup.setCharInfo (BodyType.Small, this,false);
		}
	}

    void CloseModelData ()
	{
        if (modeMan != null && modeMan.SkeletalGameObject != null)
        {
            modeMan.SkeletalGameObject.gameObject.transform.SetParent(null);
            modeMan.SetModelActive(false);
        }
        if (modelWoman != null && modelWoman.SkeletalGameObject != null)
        {
            modelWoman.SkeletalGameObject.gameObject.transform.SetParent(null);
            modelWoman.SetModelActive(false);
        }
        if (dummyMan != null && dummyMan.SkeletalGameObject != null)
        {
            dummyMan.SkeletalGameObject.gameObject.transform.SetParent(null);
            dummyMan.SkeletalGameObject.SetActive(false);
        }
        if (dummyWoman != null && dummyWoman.SkeletalGameObject != null)
        {
            dummyWoman.SkeletalGameObject.gameObject.transform.SetParent(null);
            dummyWoman.SkeletalGameObject.SetActive(false);
        }
	}

    #region TestCode
    private int m_hiddenClicks = 0;
    public void ClickHidden(GameObject objSelf)
    {
        m_hiddenClicks++;

        int step = -1;
        string name = objSelf.name.Substring(0, 1);
        if (name.Equals("L"))
            step = 0;
        else if (name.Equals("R"))
            step = 1;

        if (m_hiddenClicks <= 5 && step != 0)
        {
            m_hiddenClicks = 0;
            return;
        }
        else if (m_hiddenClicks > 5 && m_hiddenClicks <= 10 && step != 1)
        {
            m_hiddenClicks = 0;
            return;
        }
        else if (m_hiddenClicks > 10 && m_hiddenClicks <= 14 && step != 0)
        {
            m_hiddenClicks = 0;
            return;
        }
        else if (m_hiddenClicks > 14 && m_hiddenClicks <= 17 && step != 0)
        {
            m_hiddenClicks = 0;
            return;
        }

        if (m_hiddenClicks == 5)
        {
            SimpleToastPopup.CreateSimpleToastPopup("Almost there. tap 12 times more.", null, 1800);
        }
        else if (m_hiddenClicks == 10)
        {
            SimpleToastPopup.CreateSimpleToastPopup("Almost there. tap 7 times more.", null, 1800);
        }
        else if (m_hiddenClicks == 17)
        {
            PatchManager.RemoveDLS();
            SimpleToastPopup.CreateSimpleToastPopup("The downloadable datas has beed removed. so app should be restarted!", () =>
            {
#if UNITY_EDITOR
                UnityEditor.EditorApplication.isPlaying = false;
#else
    		    Application.Quit();
#endif
            }, 1300);
        }
    }
    #endregion
}
#endregion
