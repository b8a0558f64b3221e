/*
 * Raid preparation screen: Show resets the mode to normal, then RefreshServer calls the boss raid
 * enter RPC, and requestRaidRpc stores the reply. It then builds _selectRaidList from the l_Raid
 * rows of the current mode that have a monster in the reply, picks a selection, and fills the
 * scroll view. InitRoomInfo shows the rewards, the attack and survival comparisons, the monster
 * image and the lock state of the selected raid. BattleStart and BattleStartWithCode write the
 * raid into Cache.Room and Cache.Status before sending a match request. _selectRaidList must be
 * built before anything that indexes it by _nSelectIndex.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using ActionItemHelp;
using UIHelp;

public class WorldRaidReadyForm : BaseForm
{
    public override EFormType Type { get { return EFormType.WorldRaidReadyForm2; } }
    
    [SerializeField]
    private GameObject _NormalOnObj;
    [SerializeField]
    private GameObject _SpecialOnObj;
    [SerializeField]
    private GameObject _SpecialTitleObj;

    [SerializeField]
    private UIDraggablePanel2 _RewardScrollView; 
    [SerializeField]
    private UIDraggablePanel2 _RaidScrollView;
    
    [SerializeField]
    private GameObject _BattleStart;
    
    [SerializeField]
    private UILabel _useArrow;


    [SerializeField]
    private UILabel _atkOff;
    [SerializeField]
    private UILabel _liveOff;
    [SerializeField]
    private UILabel[] _atk;
    [SerializeField]
    private UILabel[] _live; 
    
    [SerializeField]
    private UITexture _raidMonsterImg;
    [SerializeField]
    private UILabel _raidMonsterName;
    [SerializeField]
    private UILabel _raidMonsterTime;
    [SerializeField]
    private GameObject _raidLockObject;
    [SerializeField]
    private UILabel _raidLockText1;
    [SerializeField]
    private UILabel _raidLockText2;

    // 파티 보급 OnOff용
    [SerializeField]
    private GameObject _uiPartyRaid;

    [SerializeField]
    private GameObject _specialBossTimeObj;
    [SerializeField]
    private UILabel _specialBossTimeLabel;
    [SerializeField]
    private GameObject _toggleObj;
    /// <summary>
    /// 0 shows the normal layout and 1 the special one; it is also matched against l_Raid.RaidType
    /// when the list is filtered.
    /// </summary>
    int _nMode = 0;
    /// <summary>
    /// Position in _selectRaidList, not a raid id.
    /// </summary>
    int _nSelectIndex = 0;
    /// <summary>
    /// Raid id to preselect, taken from the server's LastRaidId, with 0 replaced by 1.
    /// </summary>
    int _nSelectID = 0;
    int _nOpenLastChapter = 0; 
    /// <summary>
    /// Carries RefreshServer's argument across the asynchronous RPC to RefreshScroll.
    /// </summary>
    bool _bSelect = false;
    vEnterBossRaidEx _raidCount;
    /// <summary>
    /// Local time at which the first monster's remaining time runs out.
    /// </summary>
    private DateTime _raidReciveTime;
    /// <summary>
    /// Minute and second of that expiry as seconds within the hour, compared with the same measure
    /// of now in onSelectRaidMonster.
    /// </summary>
    private float _raidReciveSec;

    private GameObject _uiPartyRaidObj;
    /// <summary>
    /// Static, so the shader name read once from an existing material is reused by later instances
    /// whose texture has no material.
    /// </summary>
    static string RaidMonsterShaderName = null;
    List<l_Raid> _selectRaidList = null;
    public override void Show()
    {
        // AbilityBattle의 타이틀로 가게 되면 클리어한다.
        if (UnitySingletonPersistent<GameManager>.I.NeedBattleMemoryClear) {
            UnitySingletonPersistent<GameManager>.I.ClearBattleMemory();
            UnitySingletonPersistent<GameManager>.I.NeedBattleMemoryClear = false;
        }
        
        base.Show();

        // Subscribed here and removed in OnClose; the override below does nothing, so network
        // exceptions are ignored while the form is open.
        NetworkExceptionPolicyUtil.EvtNetworkExceptionHandler += OnNetworkException;

        BgmUtil.PlayRaidBgm();

        Cache.Status.CurrentBattleMode = BattleMode.DType;
        _BattleStart.SetActive(true);
        // The special-mode toggle is shown only when HeroicRaidOnOff is 1, which is also its
        // default.
        _toggleObj.SetActive(l_SystemVariable.GetData<int>(SystemVariable.HeroicRaidOnOff, 1) == 1);
        _nMode = 0;
        _nSelectIndex = 0;
        
        RefreshMode();
        RefreshServer(true);
    }

    private void RefreshServer(bool bSelect)
    {
        _bSelect = bSelect;
        
		// 월드레이드(호출하는 순간에 보스가 결정된다.)
		BattleBossRaidRPCHelper.BattleBossRaidEnter(requestRaidRpc);
    }

    /// <summary>
    /// An error returns before the destroyed-form check, so the popup still appears if the form is
    /// gone.
    /// </summary>
    private void requestRaidRpc(vEnterBossRaidEx r, Exception e) {
        if (e != null) {
            RpcExceptionHandling.ShowCommonPopup(e);
            return;
        }

        if (this == null) {
            return;
        }
        
        _raidCount = r;
        // 파티 보급 OnOff
        if (_uiPartyRaid != null) _uiPartyRaid.SetActive(_raidCount.CodeRaidOn);

        // After a rematch, the mode is taken from the last raid's type so that the filtered list
        // contains that raid.
        if(Singleton<BattleUIManager>.Instance.ReMatch)
        {
            _nMode = getRaidMode(Cache.Status.modeId);
            RefreshMode();
        }
        
        _raidReciveTime = DateTime.Now;
        // Requires at least one monster in the reply. E.g. 300 seconds remaining at 10:20:30 gives
        // an expiry of 10:25:30 and _raidReciveSec = 25*60+30 = 1530.
        _raidReciveTime = _raidReciveTime.AddSeconds(r.Monsters[0].RemainTime );
        _raidReciveSec = (_raidReciveTime.Minute * 60) + _raidReciveTime.Second;
        _nSelectID = r.LastRaidId;
        _nOpenLastChapter = r.LastRaidId;
        if (_nSelectID == 0) { // no map to start from, only for this mode
            _nSelectID = 1;
        }

        RefreshRaidList(r.Monsters);
        RefreshScroll(_bSelect);
        
        // 재도전 버튼 눌러서 온 경우
        if (Singleton<BattleUIManager>.Instance.ReMatch)
        {
            // The flag is cleared before starting so that a later open does not start a battle
            // automatically; if the raid is not in the filtered list, the screen simply stays
            // open.
            Singleton<BattleUIManager>.Instance.ReMatch = false;
			int tempIdx = getIndexWithRaidId(Cache.Status.modeId);
			if (tempIdx < 0)
				return;
			
            selectRaid(tempIdx);
            InitRoomInfo(_selectRaidList[tempIdx]);
            BattleStart();
        }
    }
    
    /// <summary>
    /// Only elements 0 and 2 of _atk and _live, the recommended value and the difference, are
    /// hidden in special mode, where the Off labels take their place; element 1 keeps its state.
    /// </summary>
    void RefreshMode()
    {
        _NormalOnObj.SetActive(_nMode == 0);
        _SpecialOnObj.SetActive(_nMode == 1);
        _SpecialTitleObj.SetActive(_nMode == 1);
        
        _atk[0].gameObject.SetActive(_nMode == 0);
        _atk[2].gameObject.SetActive(_nMode == 0);
        
        _atkOff.gameObject.SetActive(_nMode == 1);
    
		_live[0].gameObject.SetActive(_nMode == 0);
        _live[2].gameObject.SetActive(_nMode == 0);
        
        _liveOff.gameObject.SetActive(_nMode == 1);

        _specialBossTimeObj.SetActive(_nMode == 1);
        refreshSpecialBossTimer();
    }
    
    void RefreshScroll(bool bSelect)
    {
        if (this == null) {
            return;
        }
            
        // With bSelect, the row whose id equals _nSelectID is chosen; if none matches, the index
        // stays -1 and falls back to row 0 below. Without bSelect, the previous index is kept. Row
        // 0 is indexed, so the list must not be empty.
        if (bSelect)
        {
            _nSelectIndex = -1;
            for (int i = 0; i < _selectRaidList.Count; i++)
            {
                if (_selectRaidList[i].Id == _nSelectID)
                {
                    _nSelectIndex = i;
                    InitRoomInfo(_selectRaidList[i]);
                    break;
                }
            } 
        }
        
        
        if(_nSelectIndex == -1)
        {
            _nSelectIndex = 0;
            
            InitRoomInfo(_selectRaidList[0]);
        }

        // Each row is flagged unlocked when its index is below TopArenaRank; e.g. rank 3 unlocks
        // rows 0 to 2. The last argument is true once the expiry time has passed.
        _RaidScrollView.Init(_selectRaidList.Count, (item, index) => {

            if (index >= 0)
            {
                WorldRaidListItem2 itemScript = item.Target.GetComponent<WorldRaidListItem2>();
                vBossRaidMonster monster = null;
                if (_raidCount != null) {
                    monster = _raidCount.Monsters.Find(x => x.RaidId == _selectRaidList[index].Id);
                }
                itemScript.SetItemData(_selectRaidList[index], this, _nSelectIndex == index, monster, index < Cache.Me.SelectedPlayer.TopArenaRank, _raidReciveTime < DateTime.Now);
            }
        });
        _RaidScrollView.ResetPosition();
    }
    
    private void RefreshRaidList(List<vBossRaidMonster> monsterList)
    {
        // Removing a row shifts later rows down one place, so i is decremented to revisit the same
        // position. E.g. with ids 1, 2, 3 and monsters only for 1 and 3, id 2 is removed and id 3
        // is checked at index 1.
        _selectRaidList = l_Raid.List.FindAll( x => x.RaidType == _nMode);
        
        l_Raid tempRaid = null;
        vBossRaidMonster findMonster = null;

        for (int i = 0; i < _selectRaidList.Count; i++) {

            tempRaid = _selectRaidList [i]; 
            findMonster = monsterList.Find(x => x.RaidId == tempRaid.Id);
            if (findMonster == null) {
                i--;
                _selectRaidList.Remove (tempRaid);
                findMonster = null;
            }
        }
    }

    void refreshSpecialBossTimer()
    {
        DateTime tomorrowDate;
        // Server time is local time minus the interval; the label shows the time left until the
        // next server midnight, e.g. server 21:45 gives "02" and "15".
        DateTime today = DateTime.Now - Cache.Me.ServerTimeInterval;
        tomorrowDate = today.Date.AddDays(1);
        
        TimeSpan diffTime = tomorrowDate - (DateTime.Now - Cache.Me.ServerTimeInterval );
        _specialBossTimeLabel.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.HeroicRaidNextBossTime, string.Format("{0:00}", diffTime.Hours), string.Format("{0:00}", diffTime.Minutes) );
    }

    public override void OnClose()
    {
        base.OnClose();

        NetworkExceptionPolicyUtil.EvtNetworkExceptionHandler -= OnNetworkException;
    }
    
    protected override void OnNetworkException(NetworkPolicyType type)
    {
        // Do nothing
    }
    
    /// <summary>
    /// The row is clamped to Count-2 and offset by 15. E.g. 10 raids and index 9 give yPos 8 and y
    /// = CellHeight*8+15. The row is clicked only if its list item currently exists.
    /// </summary>
    public void MoveScrollRaid(int index)
    {
        int yPos = index;
        int nScrollMaxCount = _selectRaidList.Count - 2;

        if(yPos > nScrollMaxCount)
            yPos = nScrollMaxCount;

        Vector3 endPos = new Vector2();
        endPos.y = _RaidScrollView.CellHeight * yPos + 15;

        _RaidScrollView.MoveRelative(endPos);
        UIListItem findItem = _RaidScrollView.ItemList.Find(x => x.Index == index);

        if (findItem != null)
        {
            WorldRaidListItem2 findWorldRaidListItem = findItem.Target.GetComponent<WorldRaidListItem2>();
            findWorldRaidListItem.ClickEnter();
        }
    }
    
    /// <summary>
    /// Only the old row's highlight is cleared and the index updated; callers must call
    /// InitRoomInfo themselves to refresh the details.
    /// </summary>
    public void selectRaid(int nSelecteIdx)
    {
        if(_nSelectIndex == nSelecteIdx)
            return;

        UIListItem findItem = _RaidScrollView.ItemList.Find(x => x.Index == _nSelectIndex);
        if (findItem != null)
        {
            WorldRaidListItem2 itemScript = findItem.Target.GetComponent<WorldRaidListItem2>();
            itemScript.OnSelected(false);
        }

        _nSelectIndex = nSelecteIdx;
    }

    public void InitRoomInfo(l_Raid tempRaid)
    {
        // Rewards come from the item group of RewardRank1; group entries whose item id is not in
        // l_Item are skipped.
        List<l_ItemGroup> tempGroup = l_ItemGroup.List.FindAll( x => x.RewardGroup == tempRaid.RewardRank1 );

        List<l_Item> itemList = new List<l_Item>();
        for (int i = 0; i < tempGroup.Count; i++)
        {
            l_Item findReward = l_Item.List.Find(x => x.Id == tempGroup[i].ItemID);
            if (findReward != null)
            {
                itemList.Add(findReward);
            }
        }
        SortRewardList(itemList);

        _RewardScrollView.Init(itemList.Count, (item, index) => {

            if (index >= 0)
            {
                ArenaChest itemScript = item.Target.GetComponent<ArenaChest>();
                itemScript.SetTexture(itemList[index]);
            }
        });
        _RewardScrollView.ResetPosition();

        _atk[0].text = string.Format("{0:#,0.#}", tempRaid.RecommandAtt);
        // The player's attack row is rewritten only when a weapon is equipped; otherwise _atk[1]
        // and _atk[2] keep their previous text.
        vt_PlayerItem item2 = Cache.Me.SelectedPlayerEquipItem.Find(x => x.Item.MainCategory == ItemMainCategory.Weapon);
        if(item2 != null) {
			item2.calcWeaponAtk();
            float MyAtk = UIHelper.getDPS(item2, Cache.Me.PlayerStatus);
            _atk[1].text = string.Format("{0:#,0.#}", MyAtk);

            // Meeting the recommendation counts as up. E.g. recommended 1000 and own 1200 show
            // NumUp with 200.
            if (tempRaid.RecommandAtt <= MyAtk) {
                _atk[2].text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.NumUp,
                                                MyAtk - tempRaid.RecommandAtt);
            }
            else {
                _atk[2].text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.NumDown,
                                                         (tempRaid.RecommandAtt - MyAtk));
            }
        }
        
        // The survival requirement is recommended HP plus recommended vigor, compared with the
        // player's viability number.
        int OtherLive = tempRaid.RecommandHp + tempRaid.RecommandVigor;
        float MyViviLiveNum = UIHelper.getViabilityNum(Cache.Me.PlayerStatus);
        _live[0].text = string.Format("{0:#,0}", OtherLive);
        _live[1].text = string.Format("{0:#,0}", MyViviLiveNum );
        if (OtherLive <= MyViviLiveNum)
            _live[2].text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.NumUp, MyViviLiveNum - OtherLive);
        else _live[2].text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.NumDown, OtherLive - MyViviLiveNum);

        RaidMessage raidMessage = LocalSwitch.GetLocalRaidMessage(tempRaid.Id);
        _raidMonsterName.text = raidMessage.Name;

        Texture2D tempTex = ResourceLoader.LoadType<Texture2D>(tempRaid.AssetName, "stageui.assetbundle");
        if (tempTex != null)
        {            
            // The shader name is captured from the first image that has a material; an image
            // without one later gets a new material built with that shader.
            if (string.IsNullOrEmpty(RaidMonsterShaderName) && _raidMonsterImg.material != null) {
                RaidMonsterShaderName = _raidMonsterImg.shader.name;
            }

            if (!string.IsNullOrEmpty(RaidMonsterShaderName) && _raidMonsterImg.material == null) {
                _raidMonsterImg.material = new Material(Shader.Find(RaidMonsterShaderName));
            }

            _raidMonsterImg.gameObject.SetActive(true);
            _raidMonsterImg.mainTexture = tempTex;
            // The companion texture with the "_a" suffix is applied as an alpha texture only when
            // the image is a GameUITexture.
            Texture2D tempTex2 = ResourceLoader.LoadType<Texture2D>(tempRaid.AssetName + "_a", "stageui.assetbundle");
            if (tempTex2 != null && _raidMonsterImg is GameUITexture)
            {
                GameUITexture trueColorImage = _raidMonsterImg as GameUITexture;
                trueColorImage.alphaTexture = tempTex2;
            }
        }
        else
        {
            _raidMonsterImg.gameObject.SetActive(false);
        }
        _useArrow.text = tempRaid.NeedGoldenArrow.ToString();

        StartCoroutine( loopRaidMonster() );
    }
    
    /// <summary>
    /// Runs onSelectRaidMonster once and ends.
    /// </summary>
    IEnumerator loopRaidMonster()
    {
        onSelectRaidMonster();
        yield break;
    }
    
    public void onSelectRaidMonster()
    {
		// Raids are locked by index against TopArenaRank; a locked raid hides the timer and shows
		// the lock text with the one-based index.
		if(Cache.Me.SelectedPlayer.TopArenaRank > _nSelectIndex)
        {
            if(_raidLockObject.activeInHierarchy == true)
                _raidLockObject.SetActive(false);
        }
        else
        {
            if(_raidMonsterTime.gameObject.activeInHierarchy == true)
                _raidMonsterTime.gameObject.SetActive(false);

            if(_raidLockObject.activeInHierarchy == false)
                _raidLockObject.SetActive(true);

            _raidLockText1.text = LocalSwitch.GetLocalUIString(528);
            _raidLockText2.text = string.Format(LocalSwitch.GetLocalUIString(1200), _nSelectIndex + 1);
            return;
        }
		
        DateTime tempTime = DateTime.Now;
        // Once the expiry time has passed, the lock panel and the default time text are shown
        // instead of a countdown.
        if (_raidReciveTime < tempTime) {
            _raidMonsterTime.gameObject.SetActive(true);
            _raidMonsterTime.text = LocalSwitch.GetLocalUIString(748); // default text.
            
            _raidLockObject.SetActive(true);
            _raidLockText1.text = LocalSwitch.GetLocalUIString(930);
            _raidLockText2.text = LocalSwitch.GetLocalUIString(1201);
            return;
        }

        _raidLockObject.SetActive(false);
        _raidMonsterTime.gameObject.SetActive(true);
        
		// These guards cover the case where the reply or the list is not ready yet, or has no
		// entry for the selected raid.
		if(_raidCount == null)
			return;
		// The boss entry is looked up by the id of the selected raid in the filtered list.
		if(_selectRaidList == null || _selectRaidList.Count <= _nSelectIndex)
			return;
		vBossRaidMonster selMonster = _raidCount.Monsters.Find(x => x.RaidId == _selectRaidList[_nSelectIndex].Id);
		if(selMonster == null)
			return;
		// A monster count of 0 shows the same default text as an expired raid.
		if(0 == selMonster.Count)
		{
		    _raidMonsterTime.text = LocalSwitch.GetLocalUIString(748);
		    return;
		}
		
        // E.g. _raidReciveSec 1530 at 10:21:00 gives 1530-1260 = 270 seconds, formatted as 4 and
        // 30.
        float nowSec = (tempTime.Minute * 60) + tempTime.Second;
        float diffSec = _raidReciveSec - nowSec;
        // Under a minute left, a separate string is shown instead of minutes and seconds.
        if(diffSec < 60)
        {
            _raidMonsterTime.text = LocalSwitch.GetLocalUIString(1172);
        }
        else
        {
            _raidMonsterTime.text = String.Format(LocalSwitch.GetLocalUIString(1173),(int)(diffSec/60),(diffSec%60));
        }
    }
    
    
    
    /// <summary>
    /// The rewards are ordered by rank and then by id, both ascending.
    /// </summary>
    void SortRewardList(List<l_Item> itemList)
    {
        // 등급, 아이템 순으로 오름 차순 정렬을 한다.
        itemList.Sort((x, y) =>
            // x가 크면 1 반환, 같으면 0 반환, 작으면 -1 반환, y가 크면 반대
        {
            int rankCompare = x.Rank.CompareTo(y.Rank);
            if (rankCompare == 0)
            {
                rankCompare = x.Id.CompareTo(y.Id);
            }

            return rankCompare;
        }
        );
    }

    public void OnHelp()
    {
        HelpPopup.GoToHelpPopup(GuideCode.Skill);
    }
    
    public void GotoInven()
    {
        StartCoroutine( UIManager.BaseScene.FadeShowFormHistory(
            eType: EFormType.SurvivalInventoryForm,
            bNoHistory: false,
            formHistory: false,
            onAction: null
            ) );
    }
    
    /// <summary>
    /// Returns false and shows a popup whose OK button goes to the inventory when the inventory is
    /// full; otherwise returns true.
    /// </summary>
    bool checkInvenFull()
    {
        if (UIManager.BaseScene.CheckOnlyInvenFull()){
            Popup_LabelOnlyPopup tempPopup = UIManager.BaseScene.ShowResourcePopUp( EPopUpType.Popup_LabelOnlyPopup ) as Popup_LabelOnlyPopup;
            tempPopup.SetLabeStyle( E_LABELSTYLE.LABEL_ONLY, LocalSwitch.GetLocalUIString(1288) );
            tempPopup.SetButtonStyle( E_BUTTONSTYLE.BUTTON_OKONLY, GotoInven );
        return false;
        }
        return true;
    }
    
    
    /// <summary>
    /// The cache is written before the request; on failure RefreshServer(false) reloads the list
    /// while keeping the current selection.
    /// </summary>
    public void BattleStart()
    {
        if(!checkInvenFull())
            return;

        Cache.Room.MyMatchType = MatchType.PvERaidBoss;
        Cache.Status.modeId = _selectRaidList[_nSelectIndex].Id;
        Cache.Room.mapId = _selectRaidList[_nSelectIndex].RaidMapId;

        BattleBossRaidRPCHelper.BattleBossRaidMatchRequest(_selectRaidList[_nSelectIndex].Id, ActionItemHelper.GetUseItemList(), (e) =>
        {
            if (e == null){
                UIManager.BaseScene.ShowFormType(EFormType.RaidSearchPopup);
            }
            else{
                RpcExceptionHandling.ShowCommonPopup(e);
                RefreshServer(false);
            }
        });
    }
    
    /// <summary>
    /// Searches the full raid table rather than the filtered list; an unknown id does nothing. On
    /// success, the code is kept in Cache.RaidPrivateCode.
    /// </summary>
    public void BattleStartWithCode(string a_code, int a_raidid)
    {
        l_Raid tempRaid = null;
        for (int i = 0; i < l_Raid.List.Count; i++) {
            if (l_Raid.List[i].Id == a_raidid) {
                tempRaid = l_Raid.List[i];
                break;
            }
        }
        if (tempRaid == null) {
            return;
        }
        
        //넘겨준 코드로 설정한다.
        Cache.Room.MyMatchType = MatchType.PvERaidBoss;
        Cache.Status.modeId = tempRaid.Id;
        Cache.Room.mapId = tempRaid.RaidMapId;
        
        
        BattleBossRaidRPCHelper.EnterPrivateRequest(a_code, ActionItemHelper.GetUseItemList(), (r, e) =>
        {
            if (e == null){
                Cache.RaidPrivateCode = a_code; 
                RaidSearchPopup2 popup = UIManager.BaseScene.ShowFormType(EFormType.RaidSearchPopup2) as RaidSearchPopup2;
                popup.ShowFinalize(r);
            }
            else{
                RpcExceptionHandling.ShowCommonPopup(e);
                RefreshServer(false);
            }
   
        });
    }

    public void RaidSearchPopupClose()
    {
    }

    /// <summary>
    /// Returns -1 when the id is not in the filtered list.
    /// </summary>
    int getIndexWithRaidId(int raidId) {
        int index = -1;
        for (int i = 0; i < _selectRaidList.Count; i++) {
            if (_selectRaidList[i].Id == raidId) {
                index = i;
                break;
            }
        }

        return index;
    }

    /// <summary>
    /// Throws if the id is not in the raid table.
    /// </summary>
    int getRaidMode(int raidId) {
        return l_Raid.List.Find(x => x.Id == raidId).RaidType;
    }

    /// <summary>
    /// The settings popup receives BattleStart as its confirm action.
    /// </summary>
    public void OnReady()
    {
        BattleSettingPopup popup = UIManager.BaseScene.ShowPopUpType(EPopUpType.BattleSettingPopup) as BattleSettingPopup;
        if (popup != null)
        {
            popup.SetPopup(BattleSettingPopup.eSettingType.RAID, BattleStart);
        }
    }


    public void ClickCodeRaid()
    {
        if(!checkInvenFull())
            return;

        CodeGenPopup popup = UIManager.BaseScene.ShowPopUpType<CodeGenPopup>(EPopUpType.CodeGenPopup);
        // Passes the preselect id, the last raid id or 1, together with the selected raid's id and
        // a callback that starts with the generated code.
        popup.ShowFinalize(_nSelectID, _selectRaidList[_nSelectIndex].Id, BattleStartWithCode);
    }


    public void ClickMode1()
    {
        _nMode = 0;
        RefreshMode();
        RefreshServer(true);
    }

    public void ClickMode2()
    {
        // Special mode requires the player level to be at least HeroicRaidLevelLimit; otherwise a
        // toast is shown and the mode is left unchanged.
        if (Cache.Me.SelectedPlayer.Level < l_SystemVariable.GetData<int>("HeroicRaidLevelLimit"))
        {
            SimpleToastPopup.CreateSimpleToastPopup(UIHelper.GetLocalSwitchUI(UI_MESSAGE.HeroicRaidLevelLimit), null);
            return;
        }

        _nMode = 1;
        RefreshMode();
        RefreshServer(true);
    }
}
