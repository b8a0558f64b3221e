/*
 * Swaps the runtime controller on this object's Animator between a base controller (lobby or
 * battle) and cut-scene controllers, each carried by a prefab instance allocated by name from
 * "character.assetbundle" and parented under this transform. Awake fills the type-to-prefab-name
 * table and then loads the lobby base. ChanageBaseAnimData replaces the base instance and, when a
 * previous base existed, discards all cut-scene instances and may pre-create lose and win cut
 * scenes for the new base. SetCutSceneAnimData and SetBaseAnimData then switch between these
 * already-created instances, and each switch carries over parameter values the old and new
 * controllers share.
 */
using UnityEngine;
using System.Collections.Generic;


public class AnimSwitch : MonoBehaviour {
    /// <summary>
    /// Chooses the prefab-name prefix in LoadAnimationController, where only NORMAL_CHARACTER,
    /// SMALL_CHARACTER, VEHICLE_VH and VEHICLE_VS get a prefix.
    /// </summary>
    public enum CharacterType
    {
        INVALID = 0,

        NORMAL_CHARACTER = 1,
        SMALL_CHARACTER = 2,
        VEHICLE_VB = 3,
        VEHICLE_VH = 4,
        VEHICLE_VN = 5,
        VEHICLE_VS = 6,
    }

    public CharacterType characterType;

    /// <summary>
    /// Last type applied by ChanageBaseAnimData; a repeated request for the same type returns
    /// without doing anything.
    /// </summary>
    private AnimationControllerType nowState;

    /// <summary>
    /// Instance whose controller the Animator currently uses; SetBaseAnimData compares against it
    /// to skip a needless swap.
    /// </summary>
    private GameObject curAnimCont = null;
    private GameObject baseAnimInst = null;
    private Animator mainAnimator = null;

    public AnimationControllerType randWinCutSceneType;

    /// <summary>
    /// One Animator parameter's value keyed by name hash; only the value field that matches
    /// paramType is filled.
    /// </summary>
    public class AnimParamBackup
    {
        public int nameHash;

        public AnimatorControllerParameterType paramType;
        public int intValue;
        public bool boolValue;
        public float floatValue;
    }

    /// <summary>
    /// Type to prefab name without the character prefix, filled once in Awake; indexing it with a
    /// type not added there throws KeyNotFoundException.
    /// </summary>
    private Dictionary<AnimationControllerType, string> prefabFileNames = new Dictionary<AnimationControllerType, string>();
    /// <summary>
    /// Holds at most one instance per cut-scene type, and is emptied whenever the base changes.
    /// </summary>
    private Dictionary<AnimationControllerType, GameObject> cutSceneInstList = new Dictionary<AnimationControllerType, GameObject>();

    void Awake()
    {
        mainAnimator = GetComponent<Animator>();

        prefabFileNames.Add(AnimationControllerType.LOBBY, "SkeletonAnimation_Lobby");
        prefabFileNames.Add(AnimationControllerType.BATTLE, "SkeletonAnimation_Battle");

        prefabFileNames.Add(AnimationControllerType.CUT_SCENE_PVP_WIN_RAND1, "SkeletonAnimation_CutScene_WinRand1");
        prefabFileNames.Add(AnimationControllerType.CUT_SCENE_PVP_WIN_RAND2, "SkeletonAnimation_CutScene_WinRand2");
        prefabFileNames.Add(AnimationControllerType.CUT_SCENE_PVP_WIN_RAND3, "SkeletonAnimation_CutScene_WinRand3");


        prefabFileNames.Add(AnimationControllerType.CUT_SCENE_PVP_LOSE_BOW, "SkeletonAnimation_CutScene_Lose_Bow");
        prefabFileNames.Add(AnimationControllerType.CUT_SCENE_PVP_LOSE_CROSSBOW, "SkeletonAnimation_CutScene_Lose_CBow");
        prefabFileNames.Add(AnimationControllerType.CUT_SCENE_PVP_LOSE_HCROSSBOW, "SkeletonAnimation_CutScene_Lose_HCBow");

        // Must come after the table is filled, because LoadAnimationController reads it.
        ChanageBaseAnimData(AnimationControllerType.LOBBY);
    }

    /// <summary>
    /// Builds the name as prefix plus table entry, e.g. NORMAL_CHARACTER with LOBBY gives
    /// "HN_SkeletonAnimation_Lobby".
    /// </summary>
    GameObject LoadAnimationController(AnimationControllerType animContType)
    {
        string objName = string.Empty;

        switch (characterType)
        {
            case CharacterType.NORMAL_CHARACTER:
                objName = "HN_" + prefabFileNames[animContType];
                break;

            case CharacterType.SMALL_CHARACTER:
                objName = "HS_" + prefabFileNames[animContType];
                break;

            // For VEHICLE_VH every non-lobby type, cut scenes included, resolves to the battle
            // prefab, e.g. CUT_SCENE_PVP_LOSE_BOW gives "VH_SkeletonAnimation_Battle".
            case CharacterType.VEHICLE_VH:
                if(animContType == AnimationControllerType.LOBBY)
                {
                    objName = "VH_" + prefabFileNames[animContType];
                }
                else
                {
                    objName = "VH_" + prefabFileNames[AnimationControllerType.BATTLE];
                }
                break;

            case CharacterType.VEHICLE_VS:
                if(animContType == AnimationControllerType.LOBBY)
                {
                    objName = "VS_" + prefabFileNames[animContType];
                }
                else
                {
                    objName = "VS_" + prefabFileNames[AnimationControllerType.BATTLE];
                }
                break;

            // No prefix is set here, so objName stays empty and is still passed to the allocator.
            case CharacterType.INVALID:
            default:
                break;
        }

        return GameObjectAllocator.Allocate(objName, "character.assetbundle");
    }

    /// <summary>
    /// Does nothing without an AnimationControllerDataWrapper component; otherwise records
    /// parameter values, assigns the wrapper's controller, and writes back values whose name hash
    /// still exists.
    /// </summary>
    void SetAnimationController(GameObject animContWrapperObj)
    {
        AnimationControllerDataWrapper wrapper = animContWrapperObj.GetComponent<AnimationControllerDataWrapper>();

        if (wrapper != null)
        {
            List<AnimParamBackup> animParams = new List<AnimParamBackup>();
            // Only Bool, Int and Float parameters are recorded, so Trigger parameters are not
            // carried across the swap.
            foreach (AnimatorControllerParameter param in mainAnimator.parameters)
            {
                switch (param.type)
                {
                    case AnimatorControllerParameterType.Bool:
                        AnimParamBackup boolBackup = new AnimParamBackup();
                        boolBackup.paramType = param.type;
                        boolBackup.boolValue = mainAnimator.GetBool(param.nameHash);
                        boolBackup.nameHash = param.nameHash;
                        animParams.Add(boolBackup);
                        break;
                    case AnimatorControllerParameterType.Int:
                        AnimParamBackup intBackup = new AnimParamBackup();
                        intBackup.paramType = param.type;
                        intBackup.intValue = mainAnimator.GetInteger(param.nameHash);
                        intBackup.nameHash = param.nameHash;
                        animParams.Add(intBackup);
                        break;
                    case AnimatorControllerParameterType.Float:
                        AnimParamBackup floatBackup = new AnimParamBackup();
                        floatBackup.paramType = param.type;
                        floatBackup.floatValue = mainAnimator.GetFloat(param.nameHash);
                        floatBackup.nameHash = param.nameHash;
                        animParams.Add(floatBackup);
                        break;
                }
            }

            // Assigning a new controller replaces the Animator's parameter set, which is why
            // values are read before this line.
            mainAnimator.runtimeAnimatorController = wrapper.animController;
            wrapper.transform.SetParent(this.transform);

            // Example: old controller has bool A true and float B 0.5, new one has only A, so A is
            // set to true and B is dropped.
            foreach (AnimParamBackup backup in animParams)
            {
                bool isEqualParameter = false;
                foreach (AnimatorControllerParameter param in mainAnimator.parameters)
                {
                    if (param.nameHash == backup.nameHash)
                    {
                        isEqualParameter = true;
                        break;
                    }
                }
                if(isEqualParameter == true)
                {
                    switch (backup.paramType)
                    {
                        case AnimatorControllerParameterType.Bool:
                            mainAnimator.SetBool(backup.nameHash, backup.boolValue);
                            break;
                        case AnimatorControllerParameterType.Int:
                            mainAnimator.SetInteger(backup.nameHash, backup.intValue);
                            break;
                        case AnimatorControllerParameterType.Float:
                            mainAnimator.SetFloat(backup.nameHash, backup.floatValue);
                            break;
                    }
                }
            }

            // Updated only when a wrapper was found, so a failed swap leaves the previous current
            // instance recorded.
            curAnimCont = animContWrapperObj;
        }

    }

    GameObject CreateNewBaseAnim(AnimationControllerType animContType)
    {
        GameObject animInst = LoadAnimationController(animContType);
        animInst.transform.SetParent(transform);

        return animInst;
    }
    
    
    /// <summary>
    /// Loads and applies the new base before the old one is discarded, then rebuilds cut scenes
    /// only for non-lobby bases of characters other than VEHICLE_VH and VEHICLE_VS.
    /// </summary>
    public void ChanageBaseAnimData(AnimationControllerType animContType)
    {
        if (nowState != animContType)
        {
            nowState = animContType;

            GameObject animInst = CreateNewBaseAnim(animContType);
            SetAnimationController(animInst);

            if (baseAnimInst != null)        // 이전 Base 애니메이션 관련 데이터들 폐기
            {
                // Destroy takes effect later in the frame, so detaching first removes the old base
                // from this hierarchy immediately.
                baseAnimInst.transform.SetParent(null);
                Destroy(baseAnimInst);
                // Cut-scene instances are tied to the old base; all are dropped, and new ones are
                // created below only in PvPLeague or Survival.
                RemoveCutSceneControllers();
                if(animContType != AnimationControllerType.LOBBY &&
                    characterType != CharacterType.VEHICLE_VH &&
                    characterType != CharacterType.VEHICLE_VS)
                {
                    if (Cache.Room.MyMatchType == MatchType.PvPLeague || Cache.Room.MyMatchType == MatchType.Survival)
                    {
                        // The lose cut scene depends on the enemy's weapon; categories not listed
                        // add no lose cut scene.
                        switch (Cache.Room.Enemy.Weapon.weaponCategory)
                        {
                            case ItemSubCategory.ShortBow:
                            case ItemSubCategory.CompositeBow:
                            case ItemSubCategory.LongBow:
                                CreateNewCutSceneAnim(AnimationControllerType.CUT_SCENE_PVP_LOSE_BOW);
                                break;
                            case ItemSubCategory.Crossbow:
                            case ItemSubCategory.RepeatCrossbow:
                                CreateNewCutSceneAnim(AnimationControllerType.CUT_SCENE_PVP_LOSE_CROSSBOW);
                                break;
                            case ItemSubCategory.HandCrossbow:
                                CreateNewCutSceneAnim(AnimationControllerType.CUT_SCENE_PVP_LOSE_HCROSSBOW);
                                break;
                        }
                        // The win cut scene comes from the room's randAnimContType, or is fixed to
                        // CUT_SCENE_PVP_WIN_RAND1 when the offline proxy is enabled.
                        if (!UnitySingletonPersistent<OfflineProxyConfig>.I.Enable)
                        {
                            CreateNewCutSceneAnim(Cache.Room.randAnimContType);
                        }
                        else
                        {
                            CreateNewCutSceneAnim(AnimationControllerType.CUT_SCENE_PVP_WIN_RAND1);
                        }
                    }
                }

            }

            baseAnimInst = animInst;
        }
    }

    /// <summary>
    /// Returns the existing instance for a type instead of allocating a second one.
    /// </summary>
    public GameObject CreateNewCutSceneAnim(AnimationControllerType animContType)
    {
        if (cutSceneInstList.ContainsKey(animContType) == false)
        {
            GameObject animInst = LoadAnimationController(animContType);
            animInst.transform.SetParent(this.transform);

            cutSceneInstList.Add(animContType, animInst);

            return animInst;
        }

        return cutSceneInstList[animContType];
    }

    // BGAnimation에서 이것을 이용해 컷씬 애니메이션을 셋팅한다. **주의! 미리 생성 필요**
    public void SetCutSceneAnimData(AnimationControllerType animContType)
    {
        // A type not created beforehand leaves the current controller unchanged without any error.
        if (cutSceneInstList.ContainsKey(animContType))
        {
            SetAnimationController(cutSceneInstList[animContType]);
        }
    }

    public void SetBaseAnimData()
    {
        // Skips the swap when the base is already current, or when no base has been loaded.
        if(baseAnimInst != null && curAnimCont != baseAnimInst)
        {
            SetAnimationController(baseAnimInst);
        }
    }

    public void RemoveCutSceneControllers()
    {
        foreach (var cutSceneInst in cutSceneInstList.Values)
        {
            // Detached before the deferred Destroy so the instances leave this hierarchy at once.
            cutSceneInst.transform.SetParent(null);
            Destroy(cutSceneInst);
        }

        cutSceneInstList.Clear();
    }

    /// <summary>
    /// Destroys the base and all cut-scene instances, since they are separate objects allocated for
    /// this component.
    /// </summary>
    void OnDestroy()
    {
        if (baseAnimInst != null)
        {
            Destroy(baseAnimInst);
        }
        RemoveCutSceneControllers();

        baseAnimInst = null;
    }
}
