/*
 * Drives the survival matching room screen from waiting, through the opponent reveal and the
 * pre-battle countdown, to an end tab. Outside code calls the public steps in order.
 * Init_BattleDefault resets the visible pieces, subscribes to network exception events and sets
 * the battle timer. Init_MyInfo and Init_FindEnemy fill the two UserInfo panels from SurvivalUtil
 * data, and Init_LoadingView refills both. CountDown updates the countdown text, and
 * OnStopingMatching shows the end tab. The init methods add the network exception subscription,
 * and close or disable removes it. OnClickExit leaves survival and fades back to the lobby.
 */
using UnityEngine;
using System.Collections.Generic;
using System;


public class SurvivalMatchingRoomForm : BaseForm
{
	/// <summary>
	/// SkillSlotMax sizes each panel's default SkillIcon array, though serialized Inspector data
	/// can replace that length.
	/// </summary>
	const int SkillSlotMax = 2;
	const int ItemSlotMax = 2;
	
	
	#region inspeter variable	
	#region UserInfo
	/// <summary>
	/// Serializable so each panel's widgets can be assigned in the Inspector; myInfo and enemyInfo
	/// each hold one instance.
	/// </summary>
	[System.Serializable]
	public class UserInfo
	{
		public UITexture Picture;
		public UITexture NationFlag;
		public GameObject InfoObject;
		
		public UILabel GuildName;
		public UILabel ID;
		public UILabel Level;
		public UITexture ArenaRankTexture;		
		public UILabel ArenaRankLabel;
		public UILabel killCount;
	
		/// <summary>
		/// setting_SkillInfo indexes the icon, count object and count label arrays in parallel, so
		/// the other two need at least as many entries as SkillIcon.
		/// </summary>
		public UITexture[] SkillIcon = new UITexture[SkillSlotMax];
		
		public GameObject[] SkillCountObject;
		public UILabel[] SkillCount;

		public GameObject obj_Shield;
		public UISlider slider_Shield;
		public UISlider slider_HP;
	}
	#endregion
	
	public UserInfo myInfo;
	public UserInfo enemyInfo;
	
	public GameObject WaitFindEnemy;
	public GameObject BattleReadyCount;
	public GameObject VSSprite;		// 5초간 번쩍이는 "VS" 스프라이트
	public GameObject MatChFX;		// 5초간 돌아가는 이펙트
	

	
	[SerializeField]
	SurvivalEndTab tab_BattleEnd;
	
	[SerializeField]
	UIBattleSurvivalBottomNoti notiListener;
	
	[SerializeField]
	BattleTimer timer_Battle;
	
	[SerializeField]
	GameObject obj_DefaultType;
	
	[SerializeField]
	GameObject obj_ChaseSucType;
	
	[SerializeField]
	GameObject obj_ChaseFailType;

	[SerializeField]
	GameObject obj_Chase;
	
	public UILabel BattleCountdownNum;
	public UILabel BattleCountdownAnim;
	
	#endregion
	
	#region inherit from BaseForm
	public override EFormType Type { get { return EFormType.SurvivalMatchingRoomForm; } }
	
	public override void Show()
	{
		base.Show();
	}

	public override bool OnBack()
	{	
		// 최초 접근지 이외에 대해서만 뒤로가기 설정 Feed Back #361
		
		return false;  
	}
	
	public override void OnClose()
	{	
		base.OnClose();
		
		// Unlinks the player's vehicle model and unparents its skeletal object before the matching
		// view is destroyed.
		if(Singleton<ModelManager>.I.MyVechicle != null)
		{
			Singleton<ModelManager>.I.MyVechicle.Unlink();
			
			if(Singleton<ModelManager>.I.MyVechicle.SkeletalGameObject != null)
				Singleton<ModelManager>.I.MyVechicle.SkeletalGameObject.transform.SetParent(null);
		}

        AnteroomAndMatchingLogic.DestroyView();
		
		setting_NotiRpc(false);
	}
	
	void OnDisable()
	{		
		// Removing again here covers the form being disabled without OnClose; removing a handler
		// that is not attached does nothing for a plain C# event.
		setting_NotiRpc(false);
	}

	/// <summary>
	/// Adds or removes OnNetworkException on the shared static handler; Init_BattleDefault and
	/// Init_LoadingView pass true, while OnClose and OnDisable pass false.
	/// </summary>
	private void setting_NotiRpc(bool active)
	{
		if(active == true)
			NetworkExceptionPolicyUtil.EvtNetworkExceptionHandler += OnNetworkException;
		else
			NetworkExceptionPolicyUtil.EvtNetworkExceptionHandler -= OnNetworkException;		
	}
	#endregion
	
	#region function for suviival init
	/// <summary>
	/// MatchMaker로 부터 수신하여
	/// 매칭 완료되었음을 못 박아두어
	/// 서버로 패킷 전송되어 서버 매치 준비를 완료하는
	/// BattlePreFormAction 이 Request
	/// 
	/// 패킷이 매칭 준비 완료된 후 리시브될 
	/// BattleReadyResonse 를 Wait하는 과정은 SurvivalManager에서 관리할 것.
	/// </summary>
	
	public void Init_BattleDefault()
	{
		init_OnShowCommon();
		
		setting_NotiRpc(true);
		
		setting_Timer();
		
		notiListener.Initialize();
	}	
	#endregion
		
	#region common init function
	/// <summary>
	/// Starts the matching music and hides every status panel through the null-safe helper, leaving
	/// later steps to reveal what they need.
	/// </summary>
	private void init_OnShowCommon ()
	{
		BgmUtil.PlayArenaMatchingBgm();
		
		set_ActiveGameObject(WaitFindEnemy, false);
		set_ActiveGameObject(BattleReadyCount, false);
		set_ActiveGameObject(VSSprite, false);
		set_ActiveGameObject(MatChFX, false);
		set_ActiveGameObject(myInfo.InfoObject, false);
		set_ActiveGameObject(enemyInfo.InfoObject, false);
		set_ActiveGameObject(tab_BattleEnd.gameObject, false);
	}
	#endregion
	
	#region open StateMatchingInfo
	public void Init_MyInfo(bool bFinish)
	{		
		// WaitFindEnemy shows only while bFinish is false, since the first operand is always true.
		set_ActiveGameObject(WaitFindEnemy, 1 == 1 && !bFinish);			
		set_ActiveGameObject(myInfo.InfoObject, true);				
				
		setting_UserInfo(myInfo, SurvivalUtil.SurvivalMyInfo);
		
		
		notiListener.ShowRemainMemberView();
	}
	#endregion
	
	/// <summary>
	/// CoupleMatFindState Show. Couple자의 최종 매칭자 결정되면 즉시 Show됨
	/// </summary>
	public void Init_FindEnemy()
	{				
		setting_MatchingType();	
		
		playMatchingSound();
		
		// Unlike set_ActiveGameObject, these direct SetActive calls need the references to be
		// assigned.
		WaitFindEnemy.SetActive(false);		

		VSSprite.SetActive(true);
		MatChFX.SetActive(true);					
		enemyInfo.InfoObject.SetActive(true);

		setting_UserInfo(enemyInfo, SurvivalUtil.SurvivalEnemyInfo);
		
		notiListener.HideRemainMemberView();
	}

	/// <summary>
	/// BattlePreFormAction가 Request되면 완료되었음을
	/// 서버로 패킷 전송은 서버로 부터 필요 데이터 ReadyResponse를 BattlePreFormAction에서 받아
	/// StartRequest Chain으로 Battle Scene으로 진입함
	/// </summary>
	public void Init_LoadingView(bool showEnemy)
	{
		enemyInfo.InfoObject.SetActive(showEnemy);
		
		setting_NotiRpc(true);
		
		setting_UserInfo(myInfo, SurvivalUtil.SurvivalMyInfo);
		setting_UserInfo(enemyInfo, SurvivalUtil.SurvivalEnemyInfo);
		
		setting_Timer();			
	}
	
	#region open StateMatchingInfo
	/// <summary>
	/// Null user data leaves the panel's earlier text and images as they were.
	/// </summary>
	void setting_UserInfo(UserInfo Info, SurvivalUserData userdata)
	{		
		if (userdata != null)
		{		
			Info.Level.text = LocalSwitch.GetLocalSystemMassage( SYSTEM_MESSAGE.LEVEL_FORM).
				Replace("@VALUE@", userdata.profile.Level.ToString());
			
			Info.ID.text = UIHelp.UIHelper.GetNationalAthleteName(userdata.profile);
			Info.killCount.text = userdata.killCnt.ToString();
			
			Info.GuildName.text = userdata.profile.GuildName;			
		
			
			// 사진 또는 아바타로 등록되어 있는 국가 표시 아이콘
			Singleton<UIManager>.I.GetPictureAndNationFlag(Info.Picture, Info.NationFlag, userdata.profile);
			
			
			
			// 랭크 아이콘
			l_ArenaRank ArenaRank = l_ArenaRank.List.Find(x => x.ArenaRankId == userdata.profile.ArenaRank);
			if (ArenaRank != null)
			{				
				// If no rank row matches, the rank texture color and label keep their old values.
				Info.ArenaRankTexture.color = NGUIText.ParseColor24(ArenaRank.ArenaProfileColor, 0);
				Info.ArenaRankLabel.text = userdata.profile.ArenaRank.ToString();
			}
			
			int MaxGuildCoin = l_SystemVariable.GetData<int>(SystemVariable.TempGuildCoinMax);
			
			
			setting_SkillInfo(Info, userdata);			// 스킬
			setting_HPGauge(Info, userdata);			// 체력 		
		}		
	}
	
	void setting_Timer()
	{				
		int maxTime = l_SystemVariable.GetData<int>(SystemVariable.SurvivalBattleTime);
		timer_Battle.UpdateSurvivalTimerData( maxTime );
	}
	
	/// <summary>
	/// A null icon name hides both the icon and its count object; otherwise both are shown and the
	/// texture loads from the image bundle.
	/// </summary>
	void userIconSetting(UITexture iconTex, string iconName, GameObject iconObject)
	{		
		if(iconName == null)
		{
			iconTex.gameObject.SetActive(false);
			iconObject.SetActive(false);
		}
		else
		{
			iconTex.gameObject.SetActive(true);
			iconObject.SetActive(true);
			iconTex.mainTexture = ResourceLoader.LoadType<Texture2D>(iconName, "image.assetbundle");
		}
	}
	
	/// <summary>
	/// Each slider shows current over maximum, so a shield of 30 out of 120 gives 0.25; the shield
	/// object shows only above zero.
	/// </summary>
	void setting_HPGauge(UserInfo Info, SurvivalUserData userInfo)
	{		
		Info.obj_Shield.SetActive( userInfo.status.shield > 0 );
		Info.slider_Shield.value = userInfo.status.shield / (float) userInfo.ability.CalcShield;
		Info.slider_HP.value = userInfo.status.health / (float) userInfo.ability.CalcHealth;
	}
	
	void setting_MatchingType()
	{
		set_ActiveGameObject(obj_ChaseSucType, SurvivalUtil.eSurvivalMatchState == ESurvivialMatchRequestType.TraceSuccess);
		set_ActiveGameObject(obj_ChaseFailType, SurvivalUtil.eSurvivalMatchState == ESurvivialMatchRequestType.TraceFailed);		
		set_ActiveGameObject(obj_Chase, SurvivalUtil.eSurvivalMatchState == ESurvivialMatchRequestType.Chased);		
	}
	
	/// <summary>
	/// First hides every icon slot by passing a null name, then fills slots in order with each
	/// skill other than TRACE, so TRACE leaves no gap.
	/// </summary>
	void setting_SkillInfo(UserInfo Info, SurvivalUserData userInfo)
	{
		if (userInfo.skillList == null)
			return;

		string iconstring = null;
		
		int skillIndex = 0;
		
		if(Info.SkillIcon.Length == 0)
			return;
		
		for (int i = 0; i < Info.SkillIcon.Length; i++)
			userIconSetting(Info.SkillIcon[i], iconstring, Info.SkillCountObject[i]);
				
		// Skills [TRACE, A, B] put A in slot 0 and B in slot 1.
		for (int i = 0; i < userInfo.skillList.Count; i++)
		{
			if( userInfo.skillList[i].skillId != (int) EnumSkillSurvivalID.TRACE )
			{
				// An unknown skill id hides its slot but still writes the count and uses up the
				// slot.
				l_Skill BattleSkill = l_Skill.List.Find(x => x.Id == userInfo.skillList[i].skillId);
				iconstring = null;
				if (BattleSkill != null)				
					iconstring = BattleSkill.Icon;
					
				userIconSetting(Info.SkillIcon[skillIndex], iconstring, Info.SkillCountObject[skillIndex]);
				Info.SkillCount[skillIndex].text = userInfo.skillList[i].skillCount.ToString();
				skillIndex++;
			}
		}
	}
	#endregion
	
	/// <summary>
	/// Shows the countdown panel if it is hidden, then writes the localized text with {0} replaced
	/// by the seconds into both labels.
	/// </summary>
	public void CountDown( int second )
	{
		if( BattleReadyCount != null &&
            !BattleReadyCount.activeInHierarchy )
			BattleReadyCount.SetActive(true);
		
		if( BattleCountdownNum != null )
		{				
			BattleCountdownNum.text = LocalSwitch.GetLocalUIString(
				(int) UI_MESSAGE.BATTLE_PREPARE_TEXT ).Replace("{0}", second.ToString() );
		}
		
		if( BattleCountdownAnim != null )
		{
			// Turning the label off and on again runs its components' OnDisable and OnEnable on
			// every call.
			BattleCountdownAnim.gameObject.SetActive(false);
			
			BattleCountdownAnim.text = LocalSwitch.GetLocalUIString(
				(int) UI_MESSAGE.BATTLE_PREPARE_TEXT ).Replace("{0}", second.ToString() );
			BattleCountdownAnim.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Hides the opponent and waiting panels, then shows the end tab filled from the battle result.
	/// </summary>
	public void OnStopingMatching(BattleSurvivalResult battleResult)
	{		
		set_ActiveGameObject(enemyInfo.InfoObject, false);
		set_ActiveGameObject(tab_BattleEnd.gameObject, true);
		
		set_ActiveGameObject(WaitFindEnemy, false);
		
		tab_BattleEnd.InitSurvivalEndTab(battleResult);
		
		notiListener.HideRemainMemberView();
	}
	
	/// <summary>
	/// Leaves survival, marks the lobby as the destination and sets the game state to destroyed.
	/// The fade to the lobby form runs on the persistent GameManager rather than this form, so
	/// closing this form does not stop it.
	/// </summary>
	public void OnClickExit()
	{		
		UnitySingleton<SurvivalManager>.I.LeaveSurvival();
		
		UnitySingletonPersistent<GameManager>.Instance.SetGotoLobby();		
		Singleton<GameStateManager>.Instance.ChangeState (GameStateManager.GameState.DESTROYED);
		
		UnitySingletonPersistent<GameManager>.Instance.StartCoroutine(UIManager.BaseScene.FadeShowForm(EFormType.LobbyMainForm2, false));
		
		BGMPlayer.SetBGMTransition (BGMPlayer.TRANSITION.LOBBY);
		UnitySingletonPersistent<LobbyFacialAnimController>.I.EnableBlink( true );		
	}
	
	/// <summary>
	/// Null-safe, and calls SetActive only when activeSelf differs from the requested state.
	/// </summary>
	void set_ActiveGameObject(GameObject obj, bool active)
	{
		if( obj != null &&
			obj.activeSelf != active )
			obj.SetActive(active);
	}

	void playMatchingSound()
	{
		FmodAudioController.Instance.playOneShot("SoundBox", "Animation_slideIn", 0);
	}
}
