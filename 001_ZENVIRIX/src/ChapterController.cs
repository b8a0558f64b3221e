/*
 * Shows one chapter's stage map. Each SetStage call activates that chapter's position group,
 * places a flag at each position the first time, and rebinds the existing flags on later calls.
 * Positions are kept per chapter in ChapterPosArry, indexed by chapter id minus one, and each
 * entry's IsCreate flag decides between creating and rebinding. Selecting a stage hands its data
 * to the chapter form and relights the selection effect on each flag, so the form's SelectStage is
 * the state the effects follow.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ChapterController : MonoBehaviour
{
    #region Comps
    [SerializeField]
    ChapterPosition[] ChapterPosArry;

    [SerializeField]
    UITexture ChapterBG;

    [SerializeField]
    PVEChapterForm ChapterForm;
    #endregion

    #region Data
    private int _ChapterId;
    private List<l_Stage> _StageList;
    enum MosterType
    {
        Normal,
        Middle,
        Boss
    }
    #endregion

    public void SetStage(int chpaterID, List<l_Stage> stageList)
    {
        _ChapterId = chpaterID;
        _StageList = stageList;

        // With a null list the chapter id is still stored, but nothing is created, rebound or
        // refreshed.
        if (_StageList == null)
        {
            return;
        }

        if (!IsStageCreate())
        {
            CreateStages();
        }
        else
        {
            SetStages();
        }
        Refresh();
    }
    private void Refresh()
    {
        StartCoroutine(QuestHelper.ShowQuestIndicatorAsync(this.gameObject, _ChapterId));

        SetActiveChapter();
        // The background name pads the chapter id to three digits, e.g. chapter 7 loads "Map_007";
        // if loading returns null, the previous texture stays.
        Texture2D Texture = ResourceLoader.LoadType<Texture2D>(string.Format("Map_{0:000}", _ChapterId), "stageui.assetbundle");

        if (!ChapterBG.gameObject.activeSelf)
        {
            ChapterBG.gameObject.SetActive(true);
        }

        if (Texture != null)
        {
            ChapterBG.mainTexture = Texture;
        }
    }

    bool IsStageCreate()
    {
        // Chapter ids start at 1, so chapter 1 uses entry 0.
        int chapterCount = _ChapterId -1;
        return ChapterPosArry[chapterCount].IsCreate;
    }

    void CreateStages()
    {
        int chapterCount = _ChapterId -1;
        // The loop runs over the positions, so the stage list needs at least as many entries as
        // this chapter has positions; a flag that fails to load is logged and skipped.
        int stageCount = ChapterPosArry[chapterCount].Pos.Count;
        for (int i = 0; i < stageCount; ++i)
        {
            string flagAssetName = string.Empty;
            flagAssetName = _StageList[i].FlagAssetName;

            GameObject flagObj = GameObjectAllocator.Allocate(flagAssetName, "newui.assetbundle", ChapterPosArry[chapterCount].Pos[i].gameObject);
            if (flagObj == null)
            {
                Debug.LogError(string.Format("{0}'s object is NULL! Check it!", flagAssetName));
                continue;
            }

            var stageFlag = flagObj.GetComponent<StageFlagItem>();
            if (stageFlag != null)
            {
                stageFlag.SetData(_ChapterId, _StageList[i], i, this);
                AddFlagEffect(i, stageFlag);
            }
            else
            {
            }
        }
        // This is set even when some flags failed, so later calls only rebind the flags that
        // exist.
        ChapterPosArry[chapterCount].IsCreate = true;
    }

    void AddFlagEffect(int index, StageFlagItem stageFlag)
    {
        bool normalOpen = PVEDataHelp.PVEDataHelper.IsOpenChapter(_ChapterId);
        // Monster type 0 or 1 gets the normal light; type 2 gets the boss icon under
        // [BossPosition] and the boss light; any other value gets neither.
        switch (_StageList[index].StageMonsterType)
        {
            case (int)MosterType.Normal:
            case (int)MosterType.Middle:
                GameObjectAllocator.Allocate("FX_StageLight", "stageui.assetbundle", stageFlag.StageFxObj);
                break;
            case (int)MosterType.Boss:
                Transform bossPos = stageFlag.transform.FindChild("[BossPosition]");
                if (bossPos != null)
                {
                    string bossIcon = _StageList[index].BossIconAssetName;
                    GameObjectAllocator.Allocate(bossIcon, "stageui.assetbundle", bossPos.gameObject);
                }

                GameObjectAllocator.Allocate("FX_StageLight_boss", "stageui.assetbundle", stageFlag.StageFxObj);
                break;
            default:
                break;
        }

        bool fxActive = IsActiveFX(stageFlag.StageData.Id);
        stageFlag.SetSelectFx(fxActive);
    }

    void SetActiveChapter()
    {
        int chapterCount = _ChapterId - 1;
        for (int i = 0; i < ChapterPosArry.Length; ++i)
        {
            if (i == chapterCount)
            {
                if (!ChapterPosArry[i].Parent.activeSelf)
                {
                    ChapterPosArry[i].Parent.SetActive(true);
                }
            }
            else
            {
                if (ChapterPosArry[i].Parent.activeSelf)
                {
                    ChapterPosArry[i].Parent.SetActive(false);
                }
            }
        }
    }

    public void SelectStage(l_Stage stageData)
    {
        ChapterForm.SetStageData(stageData);
        ActiveSelectFx();
    }

    void ActiveSelectFx()
    {
        int chapterCount = _ChapterId - 1;
        int stageCount = ChapterPosArry[chapterCount].Pos.Count;
        for (int i = 0; i < stageCount; ++i)
        {
            // Each position is taken to hold its flag as its first child; empty positions are
            // passed over.
            if (ChapterPosArry[chapterCount].Pos[i].childCount > 0)
            {
                Transform tr = ChapterPosArry[chapterCount].Pos[i].GetChild(0);

                if (tr != null)
                {
                    StageFlagItem item = tr.GetComponent<StageFlagItem>();

                    if (item != null)
                    {
                        bool fxActive = IsActiveFX(item.StageData.Id);
                        // The effect is only changed when its active state differs from the wanted
                        // one.
                        if (item.StageFxObj.activeSelf != fxActive)
                        {
                            item.SetSelectFx(fxActive);
                        }
                    }
                }
            }
            else
            {
            }
        }
    }

    bool IsActiveFX(int stageId)
    {
        bool active = false;
        // True only when the form has a selected stage in this chapter with this id.
        if (ChapterForm.SelectStage != null)
        {
            if (ChapterForm.SelectStage.ChapterId == _ChapterId)
            {
                if (ChapterForm.SelectStage.Id == stageId)
                {
                    active = true;
                }
            }
        }
        return active;
    }

    void SetStages()
    {
        int chapterCount = _ChapterId - 1;
        int stageCount = ChapterPosArry[chapterCount].Pos.Count;
        for (int i = 0; i < stageCount; ++i)
        {
            if (ChapterPosArry[chapterCount].Pos[i].childCount > 0)
            {
                Transform tr = ChapterPosArry[chapterCount].Pos[i].GetChild(0);

                if (tr != null)
                {
                    StageFlagItem item = tr.GetComponent<StageFlagItem>();

                    if (item != null)
                    {
                        // Flags are rebound by position index, so stage i goes to position i, as
                        // in CreateStages.
                        item.SetData(_ChapterId, _StageList[i], i, this);
                    }
                }
            }
            else
            {
            }
        }
        ActiveSelectFx();
    }

    [Serializable]
    class ChapterPosition
    {
        public bool IsCreate;
        public GameObject Parent;
        public List<Transform> Pos;
    }
}
