/*
 * Shows one of three character rigs for preview, picked by body type. Awake equips each rig
 * through Init while it is still active, then hides all three. Assigning Normal, Small or Big
 * later activates one rig, stores its TheCharacter as activeCharacter and plays its battle idle.
 * Skill, Fire and SkillCancel forward to that character, and FixedUpdate keeps orbiting the
 * billboard camera.
 */
using UnityEngine;
using UnityEngine.UI;

public class HumanScenePreviewer : MonoBehaviour {
    public BillboardCamera bill;
    public GameObject SelectPanel;
    public GameObject hnvn,hsvs,hbvb;
    public GameObject rider_normal, rider_small, rider_big;
    private TheCharacter activeCharacter;
    private SkeletalModel _charRider;
    private BodyType currentBodyType;
    private AnimationWeaponType currentWeaponType;


    /// <summary>
    /// The setters ignore the assigned value, so writing true or false both request that body type.
    /// </summary>
    public bool Normal { set { ChangeBodyType(BodyType.Normal); } }
    public bool Small { set { ChangeBodyType(BodyType.Small); } }
    public bool Big { set { ChangeBodyType(BodyType.Big); } }

    void Awake() {
        // Init must run before the rigs are hidden. GetComponentInChildren without includeInactive
        // skips inactive objects, so lookups on hidden rigs would return null.
        Init(hnvn);
        Init(hsvs);
        Init(hbvb);

        hnvn.SetActive(false);
        hsvs.SetActive(false);
        hbvb.SetActive(false);
    }

    void ChangeBodyType(BodyType bodyType) {
        // Choosing the current body type again does nothing, so the idle animation is not
        // restarted and the panel is left as it is.
        if (currentBodyType == bodyType) {
            return;
        }

        switch (bodyType) {
            case BodyType.Normal:
                hnvn.SetActive(true);
                hsvs.SetActive(false);
                hbvb.SetActive(false);
                activeCharacter = hnvn.GetComponentInChildren<TheCharacter>();

                _charRider = Singleton<ModelManager>.Instance.FindSkeletalModelBy(rider_normal.gameObject);

                {
                    SkeletalModel bipData_rider = Singleton<ModelManager>.Instance.FindSkeletalModelBy(rider_normal);
                    SkeletalModel bipData_hn = Singleton<ModelManager>.Instance.FindSkeletalModelBy(hnvn);
                    SkeletalModel char2bipData_hn = Singleton<ModelManager>.Instance.FindSkeletalModelBy(hnvn);
                    SkeletalModel bipData_hnvn = Singleton<ModelManager>.Instance.FindSkeletalModelBy(activeCharacter.gameObject);
                    SkeletalModel char2bipData_hnvn = Singleton<ModelManager>.Instance.FindSkeletalModelBy(hnvn);
                }

                break;
            case BodyType.Big:
                hnvn.SetActive(false);
                hsvs.SetActive(false);
                hbvb.SetActive(true);
                activeCharacter = hbvb.GetComponentInChildren<TheCharacter>();

                _charRider = hnvn.GetComponentInChildren<SkeletalModel>();

                break;
            case BodyType.Small:
                hnvn.SetActive(false);
                hsvs.SetActive(true);
                hbvb.SetActive(false);
                activeCharacter = hsvs.GetComponentInChildren<TheCharacter>();

                _charRider = hnvn.GetComponentInChildren<SkeletalModel>();
                break;
        }

        // The type is stored only after the switch; then the newly active character enters battle
        // idle and the selection panel is closed.
        currentBodyType = bodyType;
        activeCharacter.TriggerBattleIdle();
        SelectPanel.SetActive(false);
    }

    void Init(GameObject target_obj) {
        var target = target_obj.GetComponentInChildren<TheCharacter>();
        var bottom = target_obj.GetComponentInChildren<PlayerTargetSpine>();
        var saddle = target_obj.GetComponentInChildren<PlayerSaddle>();

        target.Initialize(0);

        // Attaches the saddle's link point to the spine transform and turns on its angle handling
        // before any equipment is applied.
        saddle.LinkedPoint.Link(bottom.transform);
        bottom.EnableAngle = true;

        var saddlePA = saddle.GetComponentInChildren<PartsAttachment>();
        // The part of each name before its first underscore picks the asset folders. A name like
        // "HN_Rider" gives "HN", so arms resolve to
        // Assets/AssetBundles/ArmorHN/E050/HN_E050_Arms.prefab; a name without an underscore is
        // used whole.
        string ride_type = bottom.name.Split('_')[0];
        string riderVNHN = saddle.name.Split('_')[0];

        EquipVehicle(saddlePA, string.Format("Assets/AssetBundles/Vehicle{0}/A005/{1}_A005.prefab", riderVNHN, riderVNHN));

        var parts = bottom.GetComponentsInChildren<PartsAttachment>();

        // Each attachment point gets the prefab for its PartsType, and other types get nothing.
        // The bow path is fixed and does not depend on the name prefix.
        foreach (var hNPa in parts) {
            string part_root = string.Format("Assets/AssetBundles/Armor{0}/E050/{1}", ride_type, ride_type);
            switch (hNPa.PartsType) {
                case CharacterPartsType.ARMS:
                    EquipItem(hNPa, part_root + "_E050_Arms.prefab");
                    break;
                case CharacterPartsType.BODY:
                    EquipItem(hNPa, part_root + "_E050_Body.prefab");
                    break;
                case CharacterPartsType.LEGS:
                    EquipItem(hNPa, part_root + "_E050_Boots.prefab");
                    break;
                case CharacterPartsType.HEAD:
                    EquipItem(hNPa, part_root + "_E050_Hair.prefab");
                    break;
                case CharacterPartsType.FACE:
                    EquipItem(hNPa, part_root + "_Face01.prefab");
                    break;
                case CharacterPartsType.BOW:
                    EquipItem(hNPa, "Assets/AssetBundles/Weapon01/Bow/Bow_LAR040.prefab");
                    break;

            }
        }
    }

    void FixedUpdate() {
        // Turns one degree per physics step about the vertical axis through FacingCamera, which is
        // 50 degrees per second at the default 0.02 s step.
        bill.transform.RotateAround(bill.FacingCamera.position, Vector3.up, 1);
    }

    void EquipVehicle(PartsAttachment vnpa, string path) {
    }

    void EquipItem(PartsAttachment vnpa, string path) {
    }

    void EquipItem(SkeletalModel model_, string path) {
    }

    public void Skill(string skill) {
        // Unity's bool conversion is false for a missing or destroyed character, so calls made
        // before any body type is chosen are ignored.
        if (activeCharacter) {
            activeCharacter.TriggerSkill(skill, null, null);
        }
    }

    public void Fire() {
        if (activeCharacter) {
            // Passes the current IsLastArrow value, which callers set beforehand through the
            // public property.
            activeCharacter.TriggerFire(IsLastArrow);
        }
    }

    public void Run() {
    }

    public void SkillCancel() {
        if (activeCharacter) {
            activeCharacter.TriggerSkillCancel();
        }
    }

    public bool IsLastArrow {
        get; set;
    }
}
