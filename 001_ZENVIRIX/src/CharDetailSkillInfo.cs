/*
 * Lists a character's skill stat options in three scroll lists, one per skill tab (1, 2, 3).
 * SetData filters the page's options by tab and shows the stat points each tab uses. It then fills
 * each scroll panel through a coroutine whose item callback binds one option to a list item, with
 * the skill tree and detail popup turned off. The labels stay empty until SetData runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CharDetailSkillInfo : BasePopupForm
{
    public UILabel ShootingPointLabel;
    public UILabel SurvivePointLabel;
    public UILabel TechniquePointLabel;

    public UIDraggablePanel2 ShootingScrollContent;
    public UIDraggablePanel2 SurviveScrollContent;
    public UIDraggablePanel2 TechniqueScrollContent;

    private SkillPage SkillPageInfo;

    public override EFormType Type { get { return EFormType.CharDetailSKillInfo; } }

    void Awake()
    {
        ShootingPointLabel.text = string.Empty;
        SurvivePointLabel.text = string.Empty;
        TechniquePointLabel.text = string.Empty;
    }

    void Start()
    {

    }

    void Update()
    {
        
    }

    public void SetData(SkillPage skillPage)
    {
        SkillPageInfo = skillPage;

        List<vt_StatOption> shootingStatOption = GetUseStatOptionList(1);
        List<vt_StatOption> surviveStatOption = GetUseStatOptionList(2);
        List<vt_StatOption> techniqueStatOption = GetUseStatOptionList(3);

        ShootingPointLabel.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.Just_StatPointUnit, PresetDataHelp.PresetDataHelper.GetUseSpCount(shootingStatOption));
        SurvivePointLabel.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.Just_StatPointUnit, PresetDataHelp.PresetDataHelper.GetUseSpCount(surviveStatOption));
        TechniquePointLabel.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.Just_StatPointUnit, PresetDataHelp.PresetDataHelper.GetUseSpCount(techniqueStatOption));

        StartCoroutine(SetScroll(ShootingScrollContent, shootingStatOption));
        StartCoroutine(SetScroll(SurviveScrollContent, surviveStatOption));
        StartCoroutine(SetScroll(TechniqueScrollContent, techniqueStatOption));
    }

    /// <summary>
    /// Keeps the options above level zero whose stat type belongs to a group in the given tab, in
    /// page order. The break stops an option from being added twice when several groups share its
    /// stat type. An option at level 0 is skipped even when its type matches.
    /// </summary>
    List<vt_StatOption> GetUseStatOptionList(int tabId)
    {
        List<vt_StatOption> useSkillList = new List<vt_StatOption>();
        //제대로 된 스킬
        List<vt_StatOption> vList = SkillPageInfo.Skills.FindAll(x => x.StatOptionLevel > 0);
        //해당하는 스킬 타입들
        List<l_StatOptionGroup> lList = l_StatOptionGroup.List.FindAll(x => x.Tab == tabId);

        //제대로 된 스킬 중에서 원하는 스킬 타입인 것들만 List에 Add
        for (int i = 0; i < vList.Count; ++i)
        {
            for (int j = 0; j < lList.Count; ++j)
            {
                if ((int)vList[i].StatType == lList[j].StatType)
                {
                    useSkillList.Add(vList[i]);
                    break;
                }
            }
        }

        return useSkillList;
    }

    private IEnumerator SetScroll(UIDraggablePanel2 scrollContent, List<vt_StatOption> statList)
    {
        // Entries from an earlier SetData are removed before the panel is rebuilt with count
        // items.
        scrollContent.RemoveAll();
        int count = statList.Count;

        scrollContent.Init(
                count,
                (item, index) =>
                {
                    var listItem = item.Target.GetComponent<PassiveSkillListItem>();
                    // Items without a PassiveSkillListItem, and negative indexes, are left
                    // untouched.
                    if (listItem != null && index >= 0)
                    {
                        listItem.SetItemData(statList[index], true);
                        listItem.SkillTreeObj.SetActive(false);
                        listItem.DetailPopupEnable = false;
                    }
                },
                null,
                null,
                true);
        scrollContent.ResetPosition();
        yield return null;
    }


}
