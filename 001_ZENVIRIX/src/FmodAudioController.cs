/*
 * Singleton that owns FMOD bank loading and general sound playback. Setup reads the FmodSoundList
 * prefab from Resources, builds a dictionary from bank name to FmodBankInfo (index, BANKTYPE,
 * handle, loaded flag) and loads the master banks. A playback call checks whether its bank fits
 * the currently loaded BANKTYPE group, loads the bank by name when it does not, resolves the event
 * GUID from the asset lists and starts the event through FmodHwal2Helper at the stored FX volume.
 * banksLoader switches the current BANKTYPE and records loaded names in _useBankList, which
 * banksUnloader later trims. Update drives BGMPlayer's delayed release of faded music, and
 * disabling stops the BGM and unloads every bank.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class FmodAudioController : MonoBehaviour {

	/// <summary>
	/// Short alias for Instance.
	/// </summary>
	public static FmodAudioController I {
		get {
			return Instance;
		}
	}

	static FmodAudioController instance;
	public static FmodAudioController Instance {
		get {
			if (instance == null) {
                // In play mode the controller lives on its own GameObject. AddComponent runs
                // Awake, which initializes the component and claims instance, so the Initialize
                // call after it returns at its guard. Outside play mode the component is
                // constructed directly.
                if (Application.isPlaying)
                {
                    instance = new GameObject("FmodController") { transform = { localPosition = Vector3.zero } }.AddComponent<FmodAudioController>();
                }
                else
                {
                    instance = new FmodAudioController();
                }
                
				instance.Initialize();
			}

			return instance;
		}
	}

    /// <summary>
    /// SounList prefab
    /// </summary>
    public GameObject SoundListObject;
    public FmodSoundList SoundList;

	/// <summary>
	/// Guards Initialize against running twice; Alldestory sets it back to false.
	/// </summary>
	[SerializeField]
	bool _isInitialize = false;

    [SerializeField]
    bool _bankRefresh = false;

    [SerializeField]
    BANKTYPE _curBankType = BANKTYPE.NULL;

    /// <summary>
    /// Stored BGM and FX volumes, read from options in Initialize during play and clamped to 0..1
    /// by their setters.
    /// </summary>
    float _BGMVolume = 1f;
    public float BGMVolume { get { return _BGMVolume; } }

    float _FXMVolume = 1f;
    public float FXMVolume { get { return _FXMVolume; } }

    FmodStateSoundPlayer _statePlayer;

    /// <summary>
    /// Names of banks loaded through bankLoader and banksLoader, in load order, which banksUnloader
    /// removes from. Master banks loaded by ReadyBankList are not on it.
    /// </summary>
    List<string> _useBankList = new List<string>();

    public bool BankRefresh
    {
        get { return _bankRefresh; }
        set { _bankRefresh = value; }
    }

    List<string> _bankList;
    public List<string> BankList
    {
        get
        {
            // Alldestory sets the list to null, so the next access rebuilds it from the prefab.
            if (_bankList == null)
            {
                InitializeSoundList();
            }
            return _bankList;
        }
    }

    public BANKTYPE CurBankType
    {
        get { return _curBankType; }
        set { _curBankType = value; }
    }

    List<FmodAssetList> _soundAssetList = new List<FmodAssetList>();
    public List<FmodAssetList> SoundAssetList { get { return _soundAssetList; } }

    Dictionary<string, FmodBankInfo> _bankInfoList = new Dictionary<string, FmodBankInfo>();
    public Dictionary<string, FmodBankInfo> BankInfoList { get { return _bankInfoList; } }

    /// <summary>
    /// Instances registered as looping, so StopLoopSound can stop and release them together.
    /// </summary>
    List<FMOD.Studio.EventInstance> _loopSoundList = new List<FMOD.Studio.EventInstance>();
    /// <summary>
    /// Editor test fields. TestPlay reads one value per parameter of TestPlayEvent.
    /// </summary>
    public float[] TestPlayParamValue;

    public string TestPlayBankName;
    public string TestPlayEventName;
    public FMOD.Studio.EventInstance TestPlayEvent;

    void Awake() {
		Initialize();
	}

    void Update() {
        // Polls the faded-out BGM so it is released, and banks unloaded, once it has stopped.
        BGMPlayer.StopBGMUpdate();
    }

	void OnDisable() {
		// Releases the BGM at once instead of waiting for its fade, then unloads all banks.
		BGMPlayer.StopBGM(true);
		Alldestory();
	}

	public void Initialize() {
		if (_isInitialize) {
			return;
		}

		if (instance == null) {
			instance = this;
		}

		FMODUnity.RuntimeUtils.EnforceLibraryOrder();

		// Clears any earlier bank state before the sound list is read again. Alldestory also sets
		// _isInitialize to false, and the end of this method sets it true again.
		Alldestory();

		InitializeSoundList();

        if (Application.isPlaying) {
            _BGMVolume = Singleton<OptionInfo>.I.BGMVolume;
            _FXMVolume = Singleton<OptionInfo>.I.FXSVolume;
            _curBankType = BANKTYPE.NULL;

		    SavedObjectUtil.CallDontDestoryOnLoad(gameObject);
        }

		_isInitialize = true;
	}

	public void Alldestory() {
		// Unloads every bank that still holds a handle and marks it unused; the dictionary entries
		// themselves stay.
		foreach (string count in _bankInfoList.Keys) {
			if (_bankInfoList[count] != null) {
				if (_bankInfoList[count].Bank != null) {
					_bankInfoList[count].Bank.unload();
					_bankInfoList[count].UseBank = false;
				}
			}
		}

		_useBankList.Clear();
		_bankList = null;
		_isInitialize = false;
		_curBankType = BANKTYPE.NULL;
		FmodHwal2Helper.UnloadAll();
	}

	public void StopAllSound(bool isExcludeBGM = false) {
		FmodBankInfo[] bankList = BankInfoList.Values.ToArray();

		int eventCount = 0;
		int instanceCount = 0;

		// Walks each loaded bank, its event descriptions and their live instances, stopping and
		// releasing each one at once. With isExcludeBGM, banks whose name starts with "BGM"
		// (BGMPlayer uses "BGM_" plus the event name) keep playing.
		foreach (FmodBankInfo bank in bankList) {
			if (bank.UseBank == false) {
				continue;
			}

			if (isExcludeBGM && bank.BankName.StartsWith("BGM")) {
				continue;
			}

			bank.Bank.getEventCount(out eventCount);
			FMOD.Studio.EventDescription[] descList = new FMOD.Studio.EventDescription[eventCount];
			bank.Bank.getEventList(out descList);

			for (int cnt = 0; cnt < eventCount; cnt++) {
				descList[cnt].getInstanceCount(out instanceCount);
				FMOD.Studio.EventInstance[] eventList = new FMOD.Studio.EventInstance[instanceCount];
				descList[cnt].getInstanceList(out eventList);

				for (int insCnt = 0; insCnt < instanceCount; insCnt++) {
					eventList[insCnt].stop(FMOD.Studio.STOP_MODE.IMMEDIATE);
					eventList[insCnt].release();
				}
			}
		}
	}

	public static void Release() {
		if (instance != null) {
			// Destroys the component only; the GameObject created by Instance is left in place.
			DestroyImmediate(instance);
			instance = null;
		}
	}

	public void TestPlay() {
		if (TestPlayEvent == null) {
			return;
		}

		int paramCount;
		TestPlayEvent.getParameterCount(out paramCount);

		TestPlayEvent.stop(FMOD.Studio.STOP_MODE.ALLOWFADEOUT);

		// Values are applied by parameter index, so TestPlayParamValue needs at least as many
		// entries as the event has parameters.
		for (int cnt = 0; cnt < paramCount; cnt++) {
			TestPlayEvent.setParameterValueByIndex(cnt, TestPlayParamValue[cnt]);
		}

		FMOD.ATTRIBUTES_3D attributes = FMODUnity.RuntimeUtils.To3DAttributes(Vector3.zero);
		TestPlayEvent.set3DAttributes(attributes);

		TestPlayEvent.setVolume(BGMVolume);
		TestPlayEvent.start();
	}

	public void SetTestVolume(float volume) {
		if (TestPlayEvent != null) {
			TestPlayEvent.setVolume(volume);
		}
	}

	public void TestStop() {
		if (TestPlayEvent != null) {
			TestPlayEvent.stop(FMOD.Studio.STOP_MODE.ALLOWFADEOUT);
		}
	}

    public void playOneShot(string bankName, string EventName, float value = 0) {
        playOneShot(bankName, EventName, value, Vector3.zero);
    }

    public void playOneShot(string bankName, string eventName, float paramValue, Vector3 position) {
        if (_isInitialize == false) {
            return;
        }

        // 뱅크명이 널이면 리턴
        if (string.IsNullOrEmpty(bankName) || string.IsNullOrEmpty(eventName))
            return;

        // 로드 뱅크 함수 -> 뱅크 타입 체크(옆에 참조)
        if (CheckBankType(bankName) == false) {
            // A false from CheckBankType is not a failure: the bank is then loaded by name, and
            // the sound is dropped only when that name is unknown.
            if (bankLoader(bankName) == false)
                return;
        }

        // 에셋 검색
        string guid = FindFmodAsset(bankName, eventName);

        FMOD.Studio.EventInstance tempEvt;
        tempEvt = FmodHwal2Helper.Play(guid, _FXMVolume, paramValue, position, eventName);

        // 이벤트 인스턴스가 있을 때, 참조 해제.
        if (tempEvt != null) {
            // Releasing right after start lets FMOD free the instance when the event ends, so no
            // handle is kept.
            tempEvt.release();
        }
    }

    public FMOD.Studio.EventInstance playSound(MonsterAudioData AudioData, Transform tran)
    {
        if (AudioData == null || tran == null)
            return null;

        // The bank name passes through ConvertBankName, and looping comes from the data's
        // isLoopSound flag.
        return playSound(FmodHwal2Helper.ConvertBankName(AudioData.audioBank), AudioData.audioName, AudioData.paramValue, tran.position, AudioData.isLoopSound);
    }

    public FMOD.Studio.EventInstance playSound(string bankName, string eventName, float paramValue, Vector3 pos, bool isLoop = false)
    {
        if (!_isInitialize)
        {
            return null;
        }

        // 뱅크명이 널이면 리턴
        if (StringUtilEx.IsNullOrEmpty(bankName) || StringUtilEx.IsNullOrEmpty(eventName))
            return null;

        // 로드 뱅크 함수 -> 뱅크 타입 체크(옆에 참조)
        if (CheckBankType(bankName) == false)
        {
            if (bankLoader(bankName) == false)
                return null;
        }

        // 에셋 검색
        string guid = FindFmodAsset(bankName, eventName);

        FMOD.Studio.EventInstance tempEvt = FmodHwal2Helper.Play(guid, _FXMVolume, paramValue, pos, eventName);

        // Only looping instances are tracked here; any other returned handle is the caller's to
        // stop and release.
        if (tempEvt != null && isLoop)
        {
            AddLoopSoundList(ref tempEvt);
        }

        return tempEvt;
    }

    public FMOD.Studio.EventInstance PlayBattleStateSound(FmodStateSoundPlayer.STATE state, Vector3 pos, float value = 0f)
    {
        if (_statePlayer == null)
        {
            // The state sound player is created on first use.
            _statePlayer = new FmodStateSoundPlayer();
        }

        return _statePlayer.PlayBattleStateSound(state, pos, value);
    }

    public FMOD.Studio.EventInstance GetSoundEvent(string bankName, string eventName)
    {
        // Indexes the dictionary directly, so an unknown bank name throws KeyNotFoundException. A
        // bank loaded here is not added to _useBankList, so banksUnloader does not unload it.
        if (!_bankInfoList[bankName].UseBank)
        {
            // 해당 뱅크가 메모리상 올라와 있지 않으면 로드
            loadBank(_bankInfoList[bankName]);
        }

        string guid = FindFmodAsset(bankName, eventName);

        return FmodHwal2Helper.CreateInstance(guid);
    }

    public int GetBankIndex(string bankName)
    {
        if (_bankInfoList.ContainsKey(bankName))
        {
            return _bankInfoList[bankName].BankIndex;
        }

        // -1 marks a name that is missing from the sound list.
        return -1;
    }

    public int GetEventIndex(string bankName, string eventName)
    {
        if (GetBankIndex(bankName) == -1)
        {
            return -1;
        }

        // BankIndex is the bank's position in the prefab lists, so it also indexes SoundAssetList.
        // The first matching position is returned, or -1 when no asset matches.
        List<FmodAssetInfo> evtList = SoundAssetList[_bankInfoList[bankName].BankIndex].list;
        for (int cnt = 0; cnt < evtList.Count; cnt++)
        {
            if (eventName.Equals(evtList[cnt].assetName))
            {
                return cnt;
            }
        }

        return -1;
    }

    public BANKTYPE GetBankType(string bankName)
    {
        if (StringUtilEx.IsNullOrEmpty(bankName))
            return BANKTYPE.NULL;

        if (!_bankInfoList.ContainsKey(bankName))
            return BANKTYPE.NULL;
        
        return _bankInfoList[bankName].BankType;
    }

	public void SetVolume(float volume, bool isExcludeBGM = false) {
		FmodBankInfo[] bankList = BankInfoList.Values.ToArray();

		int eventCount = 0;
		int instanceCount = 0;

		// Same walk as StopAllSound, but it sets each live instance's volume instead.
		foreach (FmodBankInfo bank in bankList) {
			if (bank.UseBank == false) {
				continue;
			}

			if (isExcludeBGM && bank.BankName.StartsWith("BGM")) {
				continue;
			}

			bank.Bank.getEventCount(out eventCount);
			FMOD.Studio.EventDescription[] descList = new FMOD.Studio.EventDescription[eventCount];
			bank.Bank.getEventList(out descList);

			for (int cnt = 0; cnt < eventCount; cnt++) {
				descList[cnt].getInstanceCount(out instanceCount);
				FMOD.Studio.EventInstance[] eventList = new FMOD.Studio.EventInstance[instanceCount];
				descList[cnt].getInstanceList(out eventList);

				for (int insCnt = 0; insCnt < instanceCount; insCnt++) {
					eventList[insCnt].setVolume(volume);
				}
			}
		}
	}

	public void SetBGMSoundVolume(float volume) {
		_BGMVolume = volume;

		// Clamped to 0..1, so 1.3 becomes 1 and -0.2 becomes 0. The value is then saved to options
		// and pushed to BGMPlayer's instances.
		if (_BGMVolume < 0) {
			_BGMVolume = 0;
		}

		if (_BGMVolume > 1) {
			_BGMVolume = 1;
		}

		Singleton<OptionInfo>.I.BGMVolume = _BGMVolume;
		BGMPlayer.SetBGMSoundVolume(_BGMVolume);
	}

	public void SetFXMSoundVolume(float volume) {
		_FXMVolume = volume;

		if (_FXMVolume < 0) {
			_FXMVolume = 0;
		}

		if (_FXMVolume > 1) {
			_FXMVolume = 1;
		}

		Singleton<OptionInfo>.I.FXSVolume = _FXMVolume;
		// The FX volume goes to every live instance in loaded banks, except banks whose names
		// start with "BGM".
		SetVolume(_FXMVolume, true);
	}

	public void SetParameter(FMOD.Studio.EventInstance evt, string paramName, float paramValue) {
		if (evt == null) {
			return;
		}

		evt.setParameterValue(paramName, paramValue);
	}

    public void AddLoopSoundList(ref FMOD.Studio.EventInstance evt) {
        if (_loopSoundList != null)
            _loopSoundList.Add(evt);
    }
    public void RemoveLoopSound(FMOD.Studio.EventInstance evt) {
        if (_loopSoundList != null)
            _loopSoundList.Remove(evt);
    }

	public void StopLoopSound() {
        if (_loopSoundList == null)
            return;

		// Stops at once, releases and forgets every registered loop instance.
		foreach (FMOD.Studio.EventInstance Loopsound in _loopSoundList) {
			Loopsound.stop(FMOD.Studio.STOP_MODE.IMMEDIATE);
			Loopsound.release();
		}

		_loopSoundList.Clear();
	}
    /// <summary>	
    /// strBankName으로 타입 체킹 후 현재 로드되어 있는 BANKTYPE과 뱅크 타입 체크
    /// </summary>
    public bool CheckBankType(string bankName) {
		// Names missing from the sound list return false.
		if (_bankInfoList.ContainsKey(bankName) == false) {
			return false;
		}

        BANKTYPE tempType = _bankInfoList[bankName].BankType;

        // True only when the bank's type belongs to the group of the current type: BATTLE_ARENA
        // accepts WORLD, BATTLE_BOSS accepts LOBBY, BATTLE_RAID accepts CUTSCENE, and TITLE
        // accepts only itself. These are the same pairs banksLoader(string) links. With any other
        // current type, NULL included, the result is false.
        switch (_curBankType) {
            case BANKTYPE.BATTLE_ARENA:
                if (tempType == BANKTYPE.WORLD || tempType == BANKTYPE.BATTLE_ARENA)
                    return true;
                
                break;
            case BANKTYPE.BATTLE_BOSS:
                if (tempType == BANKTYPE.LOBBY || tempType == BANKTYPE.BATTLE_BOSS)
                    return true;

                break;
            case BANKTYPE.BATTLE_RAID:
                if (tempType == BANKTYPE.CUTSCENE || tempType == BANKTYPE.BATTLE_RAID)
                    return true;

                break;
            case BANKTYPE.TITLE:
                if (tempType == BANKTYPE.TITLE)
                    return true;

                break;
            default:
                break;
        }

		return false;
	}
    #region 뱅크 로드, 언로드 함수들
    //bankIndex로 뱅크네임을 알아낸 후 해당 뱅크 로드
    public bool bankLoader(int index)    {
        if (_bankList == null)
            return false;
        // Rejects indexes outside the bank list built by ReadSoundList.
        if (index >= _bankList.Count || index < 0)
            return false;
        return bankLoader(_bankList[index]);
    }

	//해당 이름의 뱅크를 로드
	public bool bankLoader(string bankName) {
		if (_bankInfoList == null || _bankInfoList.ContainsKey(bankName) == false) {
			return false;
		}

		// Loads the bank only if it is not loaded yet, and returns true for any known name whether
		// or not loading was needed.
		if (_bankInfoList[bankName].UseBank == false) {
			loadBank(_bankInfoList[bankName]);
            _useBankList.Add(bankName);
		}
		return true;
	}
    /// <summary>
    /// strBankName을 이용해서 BANKTYPE 검색 후 로드. 연결된 BANKTYPE의 뱅크도 함께 로드
    /// </summary>
    public bool banksLoader(string bankName) {
        if (_bankInfoList.ContainsKey(bankName) == false) {
            return false;
        }

        BANKTYPE cutSceneType = BANKTYPE.NULL;

        // WORLD, LOBBY and CUTSCENE banks pull in the whole BATTLE_ARENA, BATTLE_BOSS or
        // BATTLE_RAID group; every other type maps to NULL.
        switch (_bankInfoList[bankName].BankType) {
            case BANKTYPE.WORLD:
                cutSceneType = BANKTYPE.BATTLE_ARENA;
                break;
            case BANKTYPE.LOBBY:
                cutSceneType = BANKTYPE.BATTLE_BOSS;
                break;
            case BANKTYPE.CUTSCENE:
                cutSceneType = BANKTYPE.BATTLE_RAID;
                break;
        }

        bool retCode = false;
        try {
            // True only when the named bank is known and banksLoader(BANKTYPE) switches the
            // current type. If the linked type is already current, that call returns false, so the
            // whole call returns false even though the named bank is loaded.
            if (bankLoader(bankName) && banksLoader(cutSceneType)) {
                retCode = true;
            }
        } catch (Exception) {
            return false;
        }

        return retCode;
    }
    //BANKTYPE에 따라 명시되어 있는 뱅크를 검색하여 로드
    public bool banksLoader(BANKTYPE type) {
        // When the type is already current, nothing is loaded and false is returned.
        if (_curBankType == type) {
            return false;
        }

        _curBankType = type;

        // 로드
        FmodBankInfo[] bankList = _bankInfoList.Values.ToArray();
        foreach (FmodBankInfo bank in bankList) {
            if (bank.BankType != _curBankType)
                continue;

            // loadBank returns false for banks that are already loaded, so only newly loaded banks
            // are recorded.
            if (loadBank(bank))
                _useBankList.Add(bank.BankName);
        }
        return true;
    }

    /// <summary>
    /// 현재 BANKTYPE, TITLE, 현재 BGM 뱅크를 제외한 사용 중인 뱅크를 언로드.
    /// </summary>    
    public void banksUnloader() {
        // 언로드
        FmodBankInfo bank;
        // Banks of the current type, TITLE banks and the bank of the last BGM stay loaded. After
        // RemoveAt, the index and the end step back so the name that shifted into this slot is
        // still checked: with [A,B,C] and B unloaded at index 1, C is checked next at index 1.
        for (int cnt = 0, end = _useBankList.Count; cnt < end; cnt++) {
            bank = _bankInfoList[_useBankList[cnt]];
            if (bank.BankType == _curBankType
                || bank.BankType == BANKTYPE.TITLE
                || BGMPlayer.CheckCurrentBGMBankName(bank.BankName))
                continue;

            unloadBank(bank);
            _useBankList.RemoveAt(cnt);
            cnt--;
            end--;
        }
    }
    #endregion

    #region 검색하는 함수
    public string FindFmodAsset(string bankName, string assetName) {
		// Empty names give null.
		if (string.IsNullOrEmpty(bankName) || string.IsNullOrEmpty(assetName)) {
			return null;
		}

		FmodAssetList assetList = FindAssetList(bankName);
		// FindAssetList returns null for an unknown bank, and this call then throws
		// NullReferenceException.
		return assetList.GetAssetGUID(assetName);
	}

	FmodAssetList FindAssetList(string bankName) {
		// Linear search by bank name over the prefab's asset lists.
		return _soundAssetList.Find(x => x.bankname == bankName);
	}
	#endregion

	#region 로드, 언로드 하는 함수(직접 로드시키는 함수)
	/// <summary>
	/// 실제 로드하는 함수
	/// </summary>
	bool loadBank(FmodBankInfo bank) {
		// An already loaded bank is left as it is and reports false.
		if (bank.UseBank) {
			return false;
		}

		// UseBank takes the helper's result, so a failed load leaves the bank marked unused.
		bank.UseBank = FmodHwal2Helper.LoadBank(bank.BankName, out bank.Bank);
		return bank.UseBank;
	}
	/// <summary>
    /// 참조 해제하는 함수
	/// </summary>
	void unloadBank(FmodBankInfo bank) {
		if (bank != null) {
            FmodHwal2Helper.UnloadBank(ref bank.Bank);
			// Marks the bank unused after the helper unloads its handle.
			bank.UseBank = false;
		}
	}
	#endregion

	#region SoundList 초기화
	public void InitializeSoundList() {
		// Order matters: ReadyBankList reads SoundList and _bankInfoList, which ReadSoundList
		// fills.
		ReadSoundList();
		ReadyBankList();
	}

	public void ReadSoundList() {
        SoundListObject = Resources.Load("Prefab/Sound/FmodSoundList") as GameObject;
        SoundList = SoundListObject.GetComponent<FmodSoundList>();

		_bankInfoList.Clear();
		_bankList = SoundList.BankList;
		_soundAssetList = SoundList.SoundAssetList;

        // Each bank name gets its position as BankIndex and the type of the asset list at that
        // same position, so BankList and SoundAssetList are expected to share order and length. A
        // repeated name makes Dictionary.Add throw.
        for (int cnt = 0; cnt < _bankList.Count(); cnt++) {
            _bankInfoList.Add(_bankList[cnt], new FmodBankInfo() {
                BankName = _bankList[cnt],
                BankIndex = cnt,
                BankType = (BANKTYPE)_soundAssetList[cnt].bankType
            });
        }

        for (int cnt = 0; cnt < _soundAssetList.Count; cnt++) {
            _soundAssetList[cnt].ListToDictionary();
        }
    }
    #endregion

    public void ReadyBankList()
    {
        List<string> tempList = FmodHwal2Helper.GetBankList();
        // If the helper's bank count differs from the number of asset lists, the master banks are
        // not loaded here.
        if (tempList.Count() != SoundList.SoundAssetList.Count)
        {
            return;
        }

        // Master banks load through loadBank without entering _useBankList, so banksUnloader
        // leaves them alone; Alldestory does unload them.
        loadBank(_bankInfoList["Master_bank"]);
        loadBank(_bankInfoList["Master_bank.strings"]);
    }
}
