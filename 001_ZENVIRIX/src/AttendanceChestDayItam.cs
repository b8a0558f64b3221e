/*
 * Draws one attendance day's row of three reward chests in one of three states: closed and
 * clickable, hidden, or opened. Opening a chest puts the real reward into the chosen slot and
 * fills the other two with random items from the same item group. The layout is saved as JSON in
 * PlayerPrefs under a key built from the account and reward index, so later opened-state redraws
 * show the same layout. RewardOnSetting or RewardCompleteSetting must run before a chest click,
 * because openBox reads the master id, reward count and reward item they store.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class AttendanceChestDayItam : MonoBehaviour
{
    /// <summary>
    /// Number of chests in a row; every loop over the serialized arrays runs this many times, so
    /// each array needs at least three entries.
    /// </summary>
    private const int MAX_COUNT						= 3;
    private const float FULL_ALPHA					= 1f;
    private const float HALF_ALPHA					= 0.4f;
	/// <summary>
	/// Filled with the account id and _rewardIndex, e.g. account 500 and index 2 give
	/// "Attendance_500_2", so each account keeps its own saved layout per reward day.
	/// </summary>
	private const string ATTENDANCE_REWARD_KEY		= "Attendance_{0}_{1}"; 
    #region SerializeFields

    [SerializeField] private UIWidget		widget_Main;
    [SerializeField] private GameObject		Obj_Desc;				// 보상 받기 설명 오브젝트
    [SerializeField] private UILabel		label_Day;				// 몇 일차 상자 보상인지 알려주는 표시
    [SerializeField] private UILabel[]		label_CountList;		// 보상 개수
    [SerializeField]
    private GameUITexture[]	Tex_Texture;			// 보상 아이콘 텍스쳐
    [SerializeField] private GameObject[]	obj_CloseFX;			// 상자가 닫혀있을 때 자물쇠 FX 오브젝트
    [SerializeField] private GameObject[]	obj_OpenFX;				// 상자가 열렸을 때 FX 오브젝트
    [SerializeField] private UIButton[]		button_Chest;			// 보상 선택 버튼

    #endregion SerializeFields

    /// <summary>
    /// One chest's contents, kept as a string-keyed dictionary so it can be serialized by MiniJSON
    /// and read back from it unchanged.
    /// </summary>
    public class RewardState
    {
        public Dictionary<string, object> RewardInfoDic { get; private set; }

        public RewardState(bool selected, int id, int count)
        {
            RewardInfoDic = new Dictionary<string, object>();
            RewardInfoDic.Add("IsSelected", selected);
            RewardInfoDic.Add("ItemId",		id);
            RewardInfoDic.Add("ItemCount",	count);
        }

        /// <summary>
        /// Wraps a dictionary already parsed from JSON; the cast throws if the value is not a
        /// Dictionary&lt;string, object&gt;.
        /// </summary>
        public RewardState(object dic)
        {
            RewardInfoDic = (Dictionary<string, object>)dic;
        }

        public bool IsSelected { get { return (bool)RewardInfoDic["IsSelected"]; } }
        /// <summary>
        /// Convert.ToInt32 accepts both the int stored by the first constructor and whatever
        /// numeric type the JSON parser produces, so one getter serves fresh and reloaded states.
        /// </summary>
        public int ItemId { get { return Convert.ToInt32(RewardInfoDic["ItemId"]); } }
        public int ItemCount { get { return Convert.ToInt32(RewardInfoDic["ItemCount"]); } }
    }

    public System.Action OpenCallback;
    public bool IsOff { get; private set; }	// true 면 상자가 default오프인 상태 (상자가 닫혀있는 상태지만 그 전 상태)
    public bool IsOpening { get; private set; }	// true 면 상자가 다 열린 상태

    int _rewardIndex;
    int _rewardCount;
    int _selectIndex;
    private int _marsterId;
    private vt_PlayerItem _rewardItem;

    /// <summary>
    /// Raw per-slot dictionaries filled by makeOpenDictionary and written out by saveJson, while
    /// _rewardStateDic is rebuilt from storage by loadJson.
    /// </summary>
    Dictionary<int, Dictionary<string, object>> _rewardDic = new Dictionary<int, Dictionary<string, object>>();
    // 상자 3개를 각각 RewardState 로 만들어 Dictionary 에 넣는다.
    Dictionary<int, RewardState> _rewardStateDic = new Dictionary<int, RewardState>();

	/// <summary>
	///  0, 1, 2 에 해당하는 보상을 선택된 보상으로 설정된 형태로 그려준다
	/// </summary>
	public void RewardOnSetting(int index, int rewardCount, AttendanceReward reward)
	{
		// Closed state: buttons enabled, lock FX on, counts hidden, and the master id and reward
		// stored for openBox to use later.
		IsOff		= false;
		IsOpening	= false;
		_rewardIndex	= index;
		_rewardCount	= rewardCount;
		_rewardItem		= reward.Reward;
		_marsterId		= reward.AttendanceMasterId;
		
		allActiveSetting(obj_CloseFX, true);
		allActiveSetting(obj_OpenFX, false);
		allActiveSetting(button_Chest, true);
		allActiveSetting(label_CountList, false);
		
		setObjectActive(Obj_Desc,	true);
		setObjectAlpha(Tex_Texture,	FULL_ALPHA);
		setObjectAlpha(label_Day,	FULL_ALPHA);
		
		// Filters by CountValue only and takes the row at _rewardIndex, so all three chests show
		// that row's icon; fewer than _rewardIndex + 1 matches makes the indexing throw.
		var reAtt = l_ReAttendance.List.FindAll(x => x.CountValue == rewardCount);
		setTexture(Tex_Texture,	reAtt[_rewardIndex].AssetName );
	}
	
	/// <summary>
	/// 다른 출석에서 보상을 받았을 경우 0, 1, 2 를 init상태로 설정해서 보여준다
	/// </summary>
	public void RewardOffSetting(int index, int rewardCount)
    {
        // Hidden state: no FX or buttons, icons fully transparent and the day label dimmed to 0.4.
        IsOff = true;
        IsOpening = false;
		_rewardIndex	= index;
		_rewardCount	= rewardCount;
        
        allActiveSetting(obj_CloseFX, false);
        allActiveSetting(obj_OpenFX, false);
        allActiveSetting(button_Chest, false);
        allActiveSetting(label_CountList, false);

        setObjectActive(Obj_Desc, false);
        setObjectAlpha(Tex_Texture, 0);
        setObjectAlpha(label_Day, HALF_ALPHA);
    }

    /// <summary>
    /// 현재 출석에서 보상을 받을 경우 선택된 보상으로 오픈된 상자를 보여준다
    /// </summary>
    public void RewardCompleteSetting(int index, int rewardCount, AttendanceReward reward)
    {
        IsOff = false;
        IsOpening = true;
		_rewardIndex	= index;
		_rewardCount	= rewardCount;
		_rewardItem		= reward.Reward;
		_marsterId		= reward.AttendanceMasterId;
        
        allActiveSetting(obj_CloseFX, false);
        allActiveSetting(button_Chest, false);
		allActiveSetting(label_CountList, true);
        
        setObjectActive(Obj_Desc, false);

		// 이미 열린 상자인지 확인해서 열린적이 있으면 그 정보를 정리해서 보여주자. 없으면 새로 오픈.
        if (loadJson() == false)
        {
            System.Random random = new System.Random();
			// Next(0, 3) yields 0, 1 or 2, one of the three chest slots.
			click_Open( random.Next(0, 3));	// 현재 0,1,2 의 배열로 상자 위치에 따른 오픈 상자 index를 찾아준다.
			//, 랜덤한 하나를 선택
			return;
        }

        l_Item _itemTable = null;
        // Indexes by 0..Count-1, matching the keys makeOpenDictionary writes; the chosen chest
        // gets open FX and full alpha, the other two are drawn at 0.4.
        for (int i = 0; i < _rewardStateDic.Count; i++)
        {
            // 0, 1, 2 상자 중 선택된 것으로 Fx 를 보여준다
            obj_OpenFX[i].SetActive(_rewardStateDic[i].IsSelected);
            _itemTable = l_Item.DicTable[_rewardStateDic[i].ItemId];

            Tex_Texture[i].mainTexture	= ResourceLoader.LoadType<Texture2D>(_itemTable.AssetName, "image.assetbundle");
            Tex_Texture[i].alphaTexture = ResourceLoader.LoadType<Texture2D>(_itemTable.AssetName + "_a", "image.assetbundle");
            Tex_Texture[i].alpha = _rewardStateDic[i].IsSelected ? FULL_ALPHA : HALF_ALPHA;

            label_CountList[i].text = _rewardStateDic[i].ItemCount.ToString();
        }
    }

    void saveJson()
    {
        // Writes only _rewardDic, so it must follow makeOpenDictionary or it stores a stale or
        // empty layout.
        string json = MiniJSON.Json.Serialize(_rewardDic);
        PlayerPrefs.SetString(getPlayerPrefsKey(), json);
    }

    // [PlayerPrefs]Attendance_AccountId_RewardIndex 키로 저장
    // 키 : AttendancePopup에서 보상 받은 칸 Index
    // 값 : Dictionary<int, object> 형태로 저장, 
    //			int = 상자 Index, 
    //			object = 열린 상자 Index, ItemId, ItemCount를 담은 Dictionary.
    //			Dictionary<string, object>( { "IsSelected":0, "ItemId":10016, "ItemCount":30 } )
    /// <summary>
    /// 현재 열려있는 상자인지 확인한다
    /// </summary>
    bool loadJson()
    {
        // Returns false only when no string is stored under this key; any stored non-empty string
        // returns true, and an exception during parsing is ignored, leaving _rewardStateDic with
        // whatever entries were added before it.
        string json = PlayerPrefs.GetString(getPlayerPrefsKey(), string.Empty);

        if(json.IsNullOrEmpty())
        {
            return false;
        }

        int _key = 0;
        Dictionary<string, object> jsonDic = null;
        try
		{				
            jsonDic = (Dictionary<string, object>)MiniJSON.Json.Deserialize(json);
            _rewardStateDic.Clear();

            foreach (var key in jsonDic.Keys)
            {
                // JSON object keys come back as strings, so the slot number is parsed back to int.
                _key = int.Parse(key);
                _rewardStateDic.Add(_key, new RewardState(jsonDic[key]));
            }
        }
        catch (Exception)
        {
        }

        return true;
    }
    
	private void openBox(int opendIndex)
	{
		// Unlike RewardOnSetting, this also matches the master id; if _rewardIndex is beyond the
		// matches, nothing is opened, saved or called back.
		var reAtt =  l_ReAttendance.List.FindAll(x => (x.AttendanceMasterId == _marsterId) && (x.CountValue == _rewardCount));
		
		if (_rewardIndex >= reAtt.Count){
			return;
		}

		AttendanceReward	reward			= new AttendanceReward();
        reward.AttendanceMasterId			= _marsterId;
        reward.Reward						= _rewardItem;

        makeOpenDictionary(opendIndex, reAtt[_rewardIndex].RewardGroup);

        saveJson();
		
		// saveJson has just written the layout, so the loadJson inside this call succeeds and no
		// second random open happens.
		RewardCompleteSetting(_rewardIndex, _rewardCount, reward);

        if (OpenCallback != null)
        {
            OpenCallback();
        }
    }

    /// <summary>
    /// Example: opendIndex 1 puts the real reward in slot 1 with IsSelected true, while slots 0 and
    /// 2 get random items from the same RewardGroup with IsSelected false.
    /// </summary>
    void makeOpenDictionary(int opendIndex, int rewardGroup)
    {
        RewardState _state	= null;
        l_ItemGroup _itemGroup		= null;
        List<l_ItemGroup> _group	= null;

        _rewardDic.Clear();

        _group		= l_ItemGroup.List.FindAll(x => x.RewardGroup == rewardGroup);
        _itemGroup	= _group.Find(x => (x.ItemID == _rewardItem.ItemId) && (x.Count == _rewardItem.Count));

        // Removing the real reward keeps decoys from repeating it, and each decoy is removed after
        // it is picked, so the two decoys differ; the group therefore needs at least two other
        // entries.
        _group.Remove(_itemGroup);

        for (int i = 0; i < MAX_COUNT; i++)
        {
            if (i == opendIndex)
            {
                _state = new RewardState(true, _rewardItem.ItemId, _rewardItem.Count);               
                _rewardDic.Add(i, _state.RewardInfoDic);
            }
            else
            {
                _itemGroup = getRandomItem(_group);
                _state = new RewardState(false, _itemGroup.ItemID, _itemGroup.Count);
                _rewardDic.Add(i, _state.RewardInfoDic);
                _group.Remove(_itemGroup);
            }
        }
    }
	
	private string getPlayerPrefsKey( )
	{
		return string.Format(ATTENDANCE_REWARD_KEY, Cache.Me.SelectedPlayer.AccountId, _rewardIndex);
	}
	
	private l_ItemGroup getRandomItem(List<l_ItemGroup> item)
	{
		System.Random random = new System.Random();
		// Next(0, Count) yields an index from 0 to Count-1; an empty list yields 0 and the
		// indexing throws.
		int randomIndex				= random.Next(0, item.Count);

		return item[randomIndex];
	}

    #region SettingFunctions. All inner functions

    void allActiveSetting(GameObject[] obj, bool active)
    {
        for (int i = 0; i < MAX_COUNT; i++)
        {
            setObjectActive(obj[i], active);
        }
    }

    void allActiveSetting(UILabel[] label, bool active)
    {
        for (int i = 0; i < MAX_COUNT; i++)
        {
            setObjectActive(label[i].gameObject, active);
        }
    }

    /// <summary>
    /// Buttons are only disabled, not hidden, so chests stay visible in the hidden and opened
    /// states.
    /// </summary>
    void allActiveSetting(UIButton[] btn, bool active)
    {
        for (int i = 0; i < MAX_COUNT; i++)
        {
            if (btn[i] != null)
            {
                btn[i].enabled = active;
            }
        }
    }

    /// <summary>
    /// SetActive is called only when the state actually changes.
    /// </summary>
    void setObjectActive(GameObject obj, bool active)
    {
        if (obj != null) 
		{
			if(obj.activeSelf != active)
			{
				obj.SetActive(active);
			}
        }
    }

    void setObjectAlpha(UITexture[] texList, float alpha)
    {
        for (int i = 0; i < MAX_COUNT; i++)
        {
            if (texList[i] != null)
            {
                texList[i].alpha = alpha;
            }
        }
    }

    void setObjectAlpha(UILabel label, float alpha)
    {
        if (label != null)
        {
            label.alpha = alpha;
        }
    }
    /// <summary>
    /// Loads the texture and its "_a" alpha companion once and assigns the same pair to every chest
    /// slot.
    /// </summary>
    void setTexture(GameUITexture[] texList, string assetName)
    {
        var _tex	= ResourceLoader.LoadType<Texture2D>(assetName, "image.assetbundle");
        var _alpha	= ResourceLoader.LoadType<Texture2D>(assetName + "_a", "image.assetbundle");

        for (int i = 0; i < MAX_COUNT; i++)
        {
            if (texList[i] != null)
            {
                texList[i].mainTexture		= _tex;
                texList[i].alphaTexture		= _alpha;
            }
        }
    }
    #endregion SettingFunctions.

    #region Click Functions. using button.click.

    /// <summary>
    /// Button handlers: the first, second and third chest map to slots 0, 1 and 2.
    /// </summary>
    public void Click_Open1()
    {
		click_Open(0);
    }

    public void Click_Open2()
    {
        click_Open(1);
    }

    public void Click_Open3()
    {
       click_Open(2);
    }
	
	private void click_Open(int openIndex)
	{
		openBox(openIndex);
	}
    #endregion Click Functions. using button.click.
}
