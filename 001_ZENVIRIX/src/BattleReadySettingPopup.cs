/*
 * Popup for choosing and equipping skills, shown either from the skill list or on entering battle
 * ready. Init records the item id and callbacks and moves the content under the position for the
 * chosen ePos. It then groups stat option entries with UseEquipBtn 1 by Tab and builds one table
 * row per tab. Show publishes the popup through the static Instance and OnClose clears it, so
 * IsAlive is true in between.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// 배틀 레디 /  스킬 설정하는 팝업
/// </summary>
public class BattleReadySettingPopup : BaseDialog
{
    /// <summary>버튼 위치</summary>
    [System.NonSerialized] 
    public GameObject Parent; 

    /// <summary>탭 선택했을 시 인덱스</summary>
    [System.NonSerialized] 
    public int SelectIndex; 

    [SerializeField]
    public List<Transform> PosList;

    [SerializeField] 
    private GameObject ContentsObj;

    [SerializeField] 
    private UITable Table;

    [SerializeField] 
    private GameObject Prefabs;
    
    [System.NonSerialized] 
    public int EquipId; //장착할 아이템 ID
    
    /// <summary>스크롤뷰 초기화시 위치</summary>
    public UIScrollView Scrollview;

    private ePos _PosType = ePos.Skill;

    public System.Action EquipCallback;

    private System.Action _CloseCallback;

    private Dictionary<int, List<l_StatOptionGroup>> _EquipSkillList = new Dictionary<int, List<l_StatOptionGroup>>();

    public enum ePos
    {
        /// <summary>스킬 선택 및 스킬 착용 하기 - 스킬list에서</summary>
        Skill = 0,

        /// <summary>배틀 레디로 진입시 착용 하기</summary>
        Ready 
    }

    public static BattleReadySettingPopup Instance = null; 

    public static bool IsAlive
    {
        get { return Instance == null ? false : true; }
    }

    public override EPopUpType Type
    {
        get { return EPopUpType.BattleReadySettingPopup; }
    }

    public override void Show()
	{
		base.Show();

        Instance = this;
    }

    public void Init( int equipId, ePos posType = ePos.Skill, System.Action callback = null, System.Action closeCallback = null)
    {
        EquipId = equipId;
        EquipCallback = callback;
        _CloseCallback = closeCallback;

        _PosType = posType;

        PosSetting();
        CreateData();
        SetScrollview();

        // A running tutorial is advanced once the popup content exists.
        if( TutorialManager.Instance.IsPlaying )
            TutorialManager.Instance.PlayTutorial();
    }

    /// <summary>
    /// 메모리에 데이터 만들기
    /// </summary>
    private void CreateData()
    {
        var skillGroup = l_StatOptionGroup.List.FindAll(x => x.UseEquipBtn == 1);

        // Entries with tabs 1, 1 and 2 give two lists, and the first holds two entries.
        for(int i=0; i<skillGroup.Count; ++i )
        {
            if (!_EquipSkillList.ContainsKey(skillGroup[i].Tab))
                _EquipSkillList[skillGroup[i].Tab] = new List<l_StatOptionGroup>();

            _EquipSkillList[skillGroup[i].Tab].Add(skillGroup[i]);
        }
    }

    private void PosSetting()
    {
        // ePos values index PosList, so Ready (1) needs at least two entries.
        ContentsObj.transform.parent = PosList[(int)_PosType];
        ContentsObj.transform.localPosition = Vector3.zero;
        ContentsObj.transform.localScale = Vector3.one;
    }

    /// <summary> 테이블 board 자동 설정 </summary>
    void SetScrollview()
    {
        // Rows are built only when the table is empty, so an existing table is just repositioned.
        if (Table.GetChildList().Count <= 0)
        {
            foreach (var iter in _EquipSkillList)
            {
                GameObject clone = Instantiate(Prefabs);
                if (clone != null)
                {
                    clone.transform.parent = Table.transform;
                    clone.transform.localPosition = Vector3.zero;
                    clone.transform.localScale = Vector3.one;

                    BattleSkillGroupListItem item = clone.GetComponent<BattleSkillGroupListItem>();
                    if (item != null)
                        item.SetData(iter.Key, iter.Value);
                }
            }
        }

        Table.Reposition();    
    }   

	public override void OnClose ()
	{
        // base.OnClose hands the object back to the allocator before the close callback runs.
        base.OnClose();

        if (_CloseCallback != null)
            _CloseCallback();

        // Cleared after the callback runs, so IsAlive still reads true inside it.
        Instance = null;
    }
}
