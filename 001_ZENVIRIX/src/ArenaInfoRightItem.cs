/*
 * Right-hand arena info panel holding the basic option, special option and badge sections. SetData
 * routes reward rows to each ArenaInfoListItem by type and hides sections that get no rows.
 * CalcRowSize shrinks and re-stacks the sections to fit the option rows they use. Long presses
 * show a tooltip for the option icon under the pointer.
 */
using UnityEngine;
using System.Collections.Generic;

public class ArenaInfoRightItem : UIScrollListBase
{
    List<ArenaInfoListItem> OriginArenaInfoListItems;
    List<UIWidget> OriginArenaInfoListWigets;
    List<Transform> OriginArenaInfoListTransforms;
    public List<ArenaInfoListItem> ArenaInfoListItems;
    public List<UIWidget> ArenaInfoListWigets;
    public List<Transform> ArenaInfoListTransforms;

    public ClickController _ClickController;
    public ToolTipController ToolTipPrefab;
    /// <summary>
    /// Static, so a single tooltip is created on first use and shared by every panel instance.
    /// </summary>
    private static ToolTipController _ToolTip;


    [System.NonSerialized]
    public int TotalHeight;



    void Awake()
    {
    }

    void Start()
    {

    }

    void Update()
    {

    }

    /// <summary>
    /// rowNum needs one entry per section. Row height is the y gap between a section's first two
    /// option rows, and the unused rows times that height are removed. For example, three rows with
    /// one used at height 60 gives 120: the section's y drops by 60 and the first section loses 120
    /// of height. Later sections are re-anchored below the previous one, with their bottom offset
    /// by 120. TotalHeight adds each height and is not cleared here.
    /// </summary>
    public void CalcRowSize(int[] rowNum)
    {
        for (int i = 0; i < ArenaInfoListItems.Count; i++)
        {
            float oneRowHeight = ArenaInfoListItems[i].RowOptionObjs[0].GetComponent<Transform>().localPosition.y - ArenaInfoListItems[i].RowOptionObjs[1].GetComponent<Transform>().localPosition.y;

            float pos = (ArenaInfoListItems[i].RowOptionObjs.Count - rowNum[i]) * oneRowHeight;
            int pos2 = (int)pos / 2;

            ArenaInfoListTransforms[i].localPosition = new Vector3(ArenaInfoListTransforms[i].localPosition.x, ArenaInfoListTransforms[i].localPosition.y - pos2, ArenaInfoListTransforms[i].localPosition.z);

            if (i == 0)
            {
                ArenaInfoListWigets[i].height -= (int)pos;
            }
            else
            {
                ArenaInfoListWigets[i].SetAnchor(ArenaInfoListItems[i - 1].gameObject, 0, ArenaInfoListWigets[i].bottomAnchor.absolute + (int)pos, 0, -ArenaInfoListWigets[i - 1].height);
            }

            TotalHeight += ArenaInfoListWigets[i].height;
        }
    }

    /// <summary>
    /// Section 0 takes basic options, section 1 special options, and later sections badges.
    /// </summary>
    public void SetData(List<l_RewardUI> arenaInfoList)
    {
        _ClickController.SetLongClick(null,LongClikc);

        for (int i = 0; i < ArenaInfoListItems.Count; i++)
        {
            ArenaInfoListItem infoListItem = ArenaInfoListItems[i];
            infoListItem.gameObject.SetActive(true);

            int type = RewardUiType.ARENA_BASIC_OPTION;
            if (i == 1) type = RewardUiType.ARENA_SPECIAL_OPTION;
            else if (i == 2) type = RewardUiType.ARENA_BADGE;


            List<l_RewardUI> divisionArenaInfolist = arenaInfoList.FindAll(x => x.Type == type);
            if (divisionArenaInfolist != null && divisionArenaInfolist.Count > 0)
            {
                infoListItem.SetData(divisionArenaInfolist, type);
            }
            else 
            {
                infoListItem.gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// The item and card arguments are ignored, and the target is found from the mouse position
    /// through the UI camera. Basic options look up an l_StatType by StatType, and others look up
    /// an l_SpecialOption by Id, both matched to the icon's Id.
    /// </summary>
    private void LongClikc(object item, ItemCard card)
    {
        SpecialOptionArena selectedObj = GetClickedObjectWithMousePoint(UIManager.BaseScene.UICam.ScreenToWorldPoint(Input.mousePosition));
        if (selectedObj != null)
        {
            FmodAudioController.Instance.playOneShot("UI", "UI_Basic_Button", 0f);

            if (_ToolTip == null)
            {
                _ToolTip = Instantiate<ToolTipController>(ToolTipPrefab).GetComponent<ToolTipController>();
                _ToolTip.transform.parent = (UIManager.BaseScene.uiCamera).transform;
                _ToolTip.transform.localScale = Vector3.one;
            }
            if (_ToolTip != null)
            {
                if (selectedObj.RewardUIType == RewardUiType.ARENA_BASIC_OPTION)
                {
                    l_StatType stagType = l_StatType.List.Find(x => x.StatType == selectedObj.Id);

                    _ToolTip.SetToolTipDetail(1, selectedObj.gameObject, stagType, 0, ToolTipController.AlignSide.TopRight);
                }
                else
                {
                    l_SpecialOption specialOption = l_SpecialOption.List.Find(x => x.Id == selectedObj.Id);
                    _ToolTip.SetToolTipDetail(1, selectedObj.gameObject, 0, specialOption, ToolTipController.AlignSide.TopRight);
                }
            }
        }
    }

    /// <summary>
    /// Returns the SpecialOptionArena on the first child collider whose world bounds contain the
    /// point, searching section by section. If that collider lacks the component, the section's
    /// remaining colliders are skipped and the search moves to the next section.
    /// </summary>
    public SpecialOptionArena GetClickedObjectWithMousePoint(Vector3 worldMousePoint)
    {
        SpecialOptionArena retObj = null;
        for (int i = 0; i < ArenaInfoListItems.Count; i++)
        {
            ArenaInfoListItem selectedInfoItem = ArenaInfoListItems[i];

            BoxCollider[] boxs = selectedInfoItem.GetComponentsInChildren<BoxCollider>();
            for (int j = 0; j < boxs.Length; j++)
            {
                if (boxs[j].bounds.Contains(worldMousePoint))
                {
                    retObj = boxs[j].GetComponent<SpecialOptionArena>();
                    break;
                }
            }
            if (retObj != null) break;
        }
        return retObj;
    }

    /// <summary>
    /// Acts only when the press is released. A new press leaves the tooltip as it is.
    /// </summary>
    void OnPress(bool isPress)
    {
        // 툴팁을 지운다.
        if (_ToolTip != null && !isPress)
        {
            _ToolTip.Active(false);
        }
    }


}
