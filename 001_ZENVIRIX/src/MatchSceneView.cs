/*
 * Drives the match-intro scene. The left side shows the player and the right side shows the
 * opponent, each with its own Animation and camera. The usual flow is Init and SetMatchMode, then
 * MatchWaitView, then ShowMatchPaper, then MatchUpView. MatchWaitView mounts the player's
 * character on the vehicle under the left dummies and shows the waiting paper. ShowMatchPaper
 * swaps in the opponent's body-type paper. MatchUpView puts the enemy models on the right dummies
 * and plays weapon-dependent animations on both sides. SetReadyShopView hides the view, and
 * OnDisable detaches and hides the player's models and re-enables colliders. matchComplete links
 * the paper methods, and IsRidingComplete reports when the mount animation has finished.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MatchSceneView : MonoBehaviour
{
    public Transform MatchLeft;
    public Transform MatchRight;
    public Transform MatchEff;

    public Transform LCharacterDummy;
    public Transform RCharacterDummy;

    public Transform LVehicleDummy;
    public Transform RVehicleDummy;
    public Transform MatchPaper;
    /// <summary>
    /// Indexed by the player's ArenaRank, so there must be a material for each reachable rank.
    /// </summary>
    public List<Material> ArenaMat = new List<Material>();    

    public GameObject HNPaper;
    public GameObject HSPaper;

    public Animation LAnimation { get; private set; }
    public Animation RAnimation { get; private set; }

    public Camera LCam { get; private set; }
    public Camera RCam { get; private set; }
    bool isHide;

    public MeshRenderer EnemyMeshRenderer;
    public MeshRenderer PlayerMeshRenderer;

    /// <summary>
    /// Set by ShowMatchPaper and cleared by SetReadyShopView and OnDisable; while true,
    /// MatchWaitView keeps the waiting paper hidden.
    /// </summary>
    bool matchComplete = false;

    public bool IsRidingComplete { get; private set; }

    /// <summary>
    /// Takes the first Camera found under each side, including inactive ones. If a side has none,
    /// the [0] index throws.
    /// </summary>
    void Awake()
    {
        LAnimation = MatchLeft.GetComponent<Animation>();
        LCam = MatchLeft.GetComponentsInChildren<Camera>(true)[0];

        RAnimation = MatchRight.GetComponent<Animation>();
        RCam = MatchRight.GetComponentsInChildren<Camera>(true)[0];
    }

    public void Init()
    {
        IsRidingComplete = false;
        if (null != MainSceneManager.Instance)
            MainSceneManager.Instance.SetLightSetting(ELightSettingType.Match);
    }

    /// <summary>
    /// Both renderers get the same material; for example, rank 2 uses ArenaMat[2] on enemy and
    /// player alike.
    /// </summary>
    public void SettingBackGround()
    {
        EnemyMeshRenderer.material = ArenaMat[Cache.Me.SelectedPlayer.ArenaRank];
        PlayerMeshRenderer.material = ArenaMat[Cache.Me.SelectedPlayer.ArenaRank];
    }

    /// <summary>
    /// Deactivating the GameObject fires OnDisable if it was active, which resets lighting and
    /// tears down the player's models.
    /// </summary>
    public void SetReadyShopView()
    {
        if (null != MainSceneManager.Instance)
            MainSceneManager.Instance.SetLightSetting(ELightSettingType.Lobby);

        gameObject.SetActive(false);
        isHide = true;        

        matchComplete = false;


        MatchRight.gameObject.SetActive(false);
        MatchLeft.gameObject.SetActive(false);
    }

    public void SetMatchMode()
    {
        gameObject.SetActive(true);
        isHide = false;
    }

    /// <summary>
    /// After disable_Default handles the player's models, this re-enables the enemy's colliders,
    /// including those of its linked model, and exits the enemy vehicle's "Lobby_Run" state. The
    /// enemy objects are not deactivated here.
    /// </summary>
    void OnDisable()
    {
        disable_Default();

        if (MainStorage.EnemyVehicleModel != null)
        {
            if (MainStorage.EnemyVehicleModel.GetPlayerCollider != null)
                MainStorage.EnemyVehicleModel.GetPlayerCollider.EnableColliders(true);

            if (MainStorage.EnemyVehicleModel.SkeletalGameObject != null)
                MainStorage.EnemyVehicleModel.ExitStateEvent("Lobby_Run");

            if (MainStorage.EnemyVehicleModel.LinkedModel != null)
            {
                SkeletalModel test = MainStorage.EnemyVehicleModel.LinkedModel;
                if(test.GetPlayerCollider != null)
                    test.GetPlayerCollider.EnableColliders(true);
            }
        }
        matchComplete = false;
    }

    /// <summary>
    /// Runs only when MainSceneManager exists. The vehicle is detached from its dummy before being
    /// hidden, but the character is only hidden, so it stays under its dummy.
    /// </summary>
    void disable_Default()
    {
        MainSceneManager manager = MainSceneManager.Instance;
        if (null != manager)
        {
            manager.SetLightSetting(ELightSettingType.Lobby);
            VehicleModel vModel = Singleton<ModelManager>.Instance.MyVechicle;
            if (null != vModel)
            {
                if (vModel.GetPlayerCollider != null)
                    vModel.GetPlayerCollider.EnableColliders(true);

                Transform vgo = vModel.SkeletalGameObject.transform;
                vgo.SetParent(null);
                vModel.ExitStateEvent("Lobby_Run");
                vModel.SkeletalGameObject.SetActive(false);
            }

            SkeletalModel cModel = Singleton<ModelManager>.Instance.MyCharacter;
            if (null != cModel)
            {
                if (cModel.GetPlayerCollider != null)
                    cModel.GetPlayerCollider.EnableColliders(true);
                cModel.SkeletalGameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Activates both sides, parents the player's models to the left dummies and zeroes their local
    /// transforms. It starts the character's "Ride" animation with LrideComplete as its callback
    /// and starts the stirrup coroutine. It then plays "Match_Ride" on the left root and turns the
    /// models' colliders off.
    /// </summary>
    public void MatchWaitView(bool bFinish = false)
    {
        MatchLeft.gameObject.SetActive(true);
        MatchRight.gameObject.SetActive(true);

        ModelManagerUtil.MyModelSetActive(true);
        // The waiting paper shows only when no opponent paper has been shown and bFinish is false.
        MatchPaper.gameObject.SetActive(matchComplete == false && bFinish == false);
        HNPaper.SetActive(false);
        HSPaper.SetActive(false);

        SkeletalModel cModel = Singleton<ModelManager>.Instance.MyCharacter;
        VehicleModel vModel = Singleton<ModelManager>.Instance.MyVechicle;

        vModel.SkeletalGameObject.GetComponent<VehicleRunEffect>().EnableRunEffect(false);

        Transform cgo = cModel.SkeletalGameObject.transform;
        cgo.SetParent(LCharacterDummy, false);

        Transform vgo = vModel.SkeletalGameObject.transform;
        vgo.SetParent(LVehicleDummy, false);

        cModel.IsFacingCameraEnable = false;

        cModel.PlayAnimation("Ride", 0.1f, LrideComplete);

        // Stops any earlier coroutine so repeated calls don't leave a stale one that links the
        // stirrups a second time.
        if (null != LCoroutine)
            StopCoroutine(LCoroutine);
        LCoroutine = StartCoroutine(SetVehicleSaddle(cModel, vModel));

        vModel.PlayAnimation("Ride", 0.1f);

        cgo.localPosition = Vector3.zero;
        cgo.localRotation = Quaternion.identity;

        vgo.localPosition = Vector3.zero;
        vgo.localRotation = Quaternion.identity;

        LAnimation.Play("Match_Ride");

        cModel.GetPlayerCollider.EnableColliders(false);
        vModel.GetPlayerCollider.EnableColliders(false);
    }

    Coroutine LCoroutine;
    Coroutine RCoroutine;
    /// <summary>
    /// Waits while the character's animator is still in "Stand", then waits until the next state
    /// reaches normalized time 0.49, a little under halfway through its first loop. Only then does
    /// it link the stirrups.
    /// </summary>
    IEnumerator SetVehicleSaddle( SkeletalModel cmodel, VehicleModel vmodel )
    {
        while (cmodel.GetCurrentLobbyAnimatorInfo().IsName("Stand") == true)
        {
            yield return null;
        }

        while(cmodel.GetCurrentLobbyAnimatorInfo().normalizedTime < 0.49f)
        {
            yield return null;
        }

        vmodel.LinkStirrupBeh(cmodel);
    }

    /// <summary>
    /// Runs when the character's Ride animation calls back; it relinks without stirrups, keeps the
    /// run effect off and sets IsRidingComplete.
    /// </summary>
    public void LrideComplete()
    {
        SkeletalModel cModel = Singleton<ModelManager>.Instance.MyCharacter;
        VehicleModel vModel = Singleton<ModelManager>.Instance.MyVechicle;

        vModel.LinkWithOutStirrupBeh(cModel);
        vModel.SkeletalGameObject.GetComponent<VehicleRunEffect>().EnableRunEffect(false);

        IsRidingComplete = true;
    }

    /// <summary>
    /// Enemy counterpart of LrideComplete; returns silently if either enemy model is missing, and
    /// turns the run effect on instead of off.
    /// </summary>
    public void RrideComplete()
    {
        if (Singleton<ModelManager>.Instance.HumanEnemySkeletalModel == null)
            return;

        if (MainStorage.EnemyVehicleModel == null)
            return;

        SkeletalModel cModel = Singleton<ModelManager>.Instance.HumanEnemySkeletalModel;
        VehicleModel vModel = MainStorage.EnemyVehicleModel;

        vModel.LinkWithOutStirrupBeh(cModel);
        vModel.SkeletalGameObject.GetComponent<VehicleRunEffect>().EnableRunEffect(true);
    }

    public void ShowMatchPaper(MatchUserInfo info)
    {
        ShowMatchPaper(info.profile.BodyType);
    }

    public void ShowMatchPaper(SurvivalUserData info)
    {
        ShowMatchPaper(info.profile.BodyType);
    }

    /// <summary>
    /// Sets matchComplete even for a body type not covered by the switch, in which case no paper
    /// changes. For example, Small hides the waiting paper and shows HSPaper.
    /// </summary>
    public void ShowMatchPaper(BodyType bodyType)
    {
        matchComplete = true;
        switch (bodyType)
        {
            case BodyType.Normal:
                {
                    MatchPaper.gameObject.SetActive(false);
                    HNPaper.SetActive(true);
                }
                break;
            case BodyType.Small:
                {
                    MatchPaper.gameObject.SetActive(false);
                    HSPaper.SetActive(true);
                }
                break;
        }
    }

    public void HideMatchPaper()
    {
        MatchPaper.gameObject.SetActive(false);
        HNPaper.SetActive(false);
        HSPaper.SetActive(false);
    }

    public void MatchUpView(MatchUserInfo info, ItemSubCategory selfWeaponType)
    {
        MatchUpView(info.playerLook, selfWeaponType);
    }

    public void MatchUpView(SurvivalUserData info, ItemSubCategory selfWeaponType)
    {
        MatchUpView(info.playerLook, selfWeaponType);
    }

    /// <summary>
    /// Requires the enemy models to exist. The enemy's weapon is found by playerLook.WeaponLook; if
    /// no weapon matches, Find returns null and reading SubCategory throws.
    /// </summary>
    public void MatchUpView(PlayerLook playerLook, ItemSubCategory selfWeaponType)
    {
        HNPaper.SetActive(false);
        HSPaper.SetActive(false);

        SkeletalModel cModel = Singleton<ModelManager>.Instance.HumanEnemySkeletalModel;
        VehicleModel vModel = MainStorage.EnemyVehicleModel;
        vModel.SkeletalGameObject.GetComponent<VehicleRunEffect>().EnableRunEffect(false);

        Transform cgo = cModel.SkeletalGameObject.transform;
        cgo.SetParent(RCharacterDummy, false);

        Transform vgo = vModel.SkeletalGameObject.transform;
        vgo.SetParent(RVehicleDummy, false);

        cModel.IsFacingCameraEnable = false;

        l_Weapon weapon = l_Weapon.List.Find(x => x.Id == playerLook.WeaponLook);
        Singleton<ModelManager>.Instance.SettingEnemyArrow(weapon.SubCategory);

        // Crossbow and RepeatCrossbow share "Match_RCBow", HandCrossbow uses "Match_HCBow", and
        // every other category falls back to "Match_Bow"; the player's side below uses the same
        // mapping.
        switch (weapon.SubCategory)
        {
            case ItemSubCategory.Crossbow:
            case ItemSubCategory.RepeatCrossbow:
                cModel.PlayAnimation("Match_RCBow", 0.1f);
                break;
            case ItemSubCategory.HandCrossbow:
                cModel.PlayAnimation("Match_HCBow", 0.1f);
                break;
            default:
                cModel.PlayAnimation("Match_Bow", 0.1f);
                break;
        }


        vModel.PlayAnimation("Match", 0.1f);
        // The enemy uses Link, while the player's side after riding uses LinkWithOutStirrupBeh.
        vModel.Link(cModel);
        vModel.SkeletalGameObject.GetComponent<VehicleRunEffect>().EnableRunEffect(true);

        cgo.localPosition = Vector3.zero;
        cgo.localRotation = Quaternion.identity;

        vgo.localPosition = Vector3.zero;
        vgo.localRotation = Quaternion.identity;

        SkeletalModel myCModel = Singleton<ModelManager>.Instance.MyCharacter;
        VehicleModel myVModel = Singleton<ModelManager>.Instance.MyVechicle;

        cModel.GetPlayerCollider.EnableColliders(false);
        vModel.GetPlayerCollider.EnableColliders(false);

        Singleton<ModelManager>.Instance.SettingMyArrow(selfWeaponType);
        switch (selfWeaponType)
        {
            case ItemSubCategory.Crossbow:
            case ItemSubCategory.RepeatCrossbow:
                myCModel.PlayAnimation("Match_RCBow", 0.1f);
                break;
            case ItemSubCategory.HandCrossbow:
                myCModel.PlayAnimation("Match_HCBow", 0.1f);
                break;
            default:
                myCModel.PlayAnimation("Match_Bow", 0.1f);
                break;
        }
        myVModel.PlayAnimation("Match", 0.1f);

        // The right root plays "Match_Enemy" and the left root plays "Match_Player"; both start in
        // the same call.
        RAnimation.Play("Match_Enemy");
        LAnimation.Play("Match_Player");
    }

    public void StartView()
    {

    }
}
