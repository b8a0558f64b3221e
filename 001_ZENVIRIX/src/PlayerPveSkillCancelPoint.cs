/*
 * Shows, moves and hides one skill-cancel collider on a PvE player. Awake hides the collider's
 * grandparent object and records the starting local pose of the collider's parent.
 * CreateSkillCancelPoint clears the previous point, activates that parent and spawns a pooled
 * effect chosen by the character's size type. DoMovingPoint is a coroutine that swings the parent
 * back and forth around its position. DetachPoint and AttachPoint move the parent to another
 * transform and back to its stored pose. ClearSkillCancelPoint and AttachPoint also stop the
 * coroutine held in pastCoroutine through GameManager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(AnimationSystem))]
[RequireComponent(typeof(PlayerComposition))]
public class PlayerPveSkillCancelPoint : MonoBehaviour
{
    [SerializeField]
    public MonsterColliderData SkillCancelPointData;

    public const string FX_Cancel_C_FileName = "FX_Cancel_C";

    public const string FX_Cancel_D_FileName = "FX_Cancel_D";

    /// <summary>
    /// Read once in Awake from PlayerComposition; it picks the C or D effect.
    /// </summary>
    private CharacterSizeType sizeType;
    private GameObject activeSkillCancelPointGO;

    public GameObject ActiveSkillCancelPointGO
    {
        get { return this.activeSkillCancelPointGO; }
    }

    public GameObject ActiveSkillCancelColliderObj
    {
        get	{ return this.SkillCancelPointData.Collider.gameObject; }
    }

    private Transform activeFxSkillCancel;

    private Transform pastParent;

    /// <summary>
    /// Set by DetachPoint and used by AttachPoint, so that AttachPoint only restores the parent
    /// after a detach.
    /// </summary>
    private bool didDetach;

    /// <summary>
    /// Stored by CreateSkillCancelPoint; DoMovingPoint uses it to find the skill table row.
    /// </summary>
    private int skillId;

    private Coroutine pastCoroutine;

    Vector3 firstpos;

    Quaternion firstrot;

    public void Awake()
    {
        sizeType = GetComponent<PlayerComposition>().sizeType;
        // Hides the grandparent at start, so no cancel point shows before one is created.
        this.SkillCancelPointData.Collider.transform.parent.parent.gameObject.SetActive(false);
        firstpos = SkillCancelPointData.Collider.transform.parent.localPosition;
        // Sets the parent's local rotation to identity and stores that value, so firstrot is
        // always identity.
        firstrot = SkillCancelPointData.Collider.transform.parent.localRotation = Quaternion.identity;
    }

    public void CreateSkillCancelPoint(int _skillid)
    {
        if (this.SkillCancelPointData == null)
        {
            throw new Hwal2ClientException("SkillCancelPointData is null");
        }

        this.skillId = _skillid;
        // Clears first, so a previous point, its pooled effect and any running coroutine are
        // released before the new ones.
        this.ClearSkillCancelPoint();

        var collider = this.SkillCancelPointData.Collider;

        this.activeSkillCancelPointGO = collider.transform.parent.gameObject;
        this.activeSkillCancelPointGO.SetActive(true);

        string fileName = null;
        // Ctype selects the C effect and Dtype the D effect. Any other size type leaves fileName
        // null, so the collider is activated but no effect is spawned.
        switch (this.sizeType)
        {
        case CharacterSizeType.Ctype:
            fileName = FX_Cancel_C_FileName;
            break;
        case CharacterSizeType.Dtype:
            fileName = FX_Cancel_D_FileName;
            break;
        default:
            break;
        }

        if (!string.IsNullOrEmpty(fileName))
        {
            // The effect is parented to the collider transform, so it follows the point while it
            // moves.
            this.activeFxSkillCancel = Pools.Spawn(fileName, "scenebattle.assetbundle", collider.transform);
        }
    }

    public void DetachPoint(Transform _parent)
    {
        didDetach = true;
        // Remembers the current parent of the collider's parent so AttachPoint can return it
        // there.
        pastParent = SkillCancelPointData.Collider.transform.parent.parent;
        // Assigning Transform.parent keeps the world position; only the local rotation is then
        // reset to identity.
        SkillCancelPointData.Collider.transform.parent.parent = _parent;
        SkillCancelPointData.Collider.transform.parent.localRotation = Quaternion.identity;
    }

    public void AttachPoint()
    {
        // Restores only after a detach, and only while the remembered parent still exists.
        // Position and rotation come back to the values recorded in Awake.
        if (didDetach && pastParent)
        {
            SkillCancelPointData.Collider.transform.parent.parent = pastParent;
            SkillCancelPointData.Collider.transform.parent.localPosition = firstpos;
            SkillCancelPointData.Collider.transform.parent.localRotation = firstrot;
            didDetach = false;
        }
        if(pastCoroutine != null)
        {
            GameManager.Instance.StopCoroutine(pastCoroutine);
            pastCoroutine = null;
        }
    }

    public IEnumerator DoMovingPoint()
    {
        // If no row matches the skill id, the coroutine ends at once without moving anything.
        l_Skill skilltable = l_Skill.List.Find(e => e.Id == skillId);
        if(null != skilltable)
        {
            // Values come from the skill table row or from GameManager, depending on
            // UseSkillCancelTable. The time is stored in milliseconds, so 500 gives 0.5 seconds.
            float moveTime = GameManager.Instance.UseSkillCancelTable ? skilltable.MonSkillCancelMoveTime / 1000f : GameManager.Instance.SkillCancelMoveTime / 1000f;
            float moveLength = GameManager.Instance.UseSkillCancelTable ? skilltable.MonSkillCancelLength / 100 : GameManager.Instance.SkillCancelMoveLength / 100;
            int moveDir = GameManager.Instance.UseSkillCancelTable ? skilltable.MonSkillCancelDirection : GameManager.Instance.SkillCancelDirection;
            float time = 0;
            int mark = 1;
            if(null ==  SkillCancelPointData)
            {
                yield break;
            }
            if(null == SkillCancelPointData.Collider)
            {
                yield break;
            }
            // This local firstpos hides the field. The swing is centred on where the point sits
            // when the coroutine starts, not on the Awake position.
            Vector3 firstpos = SkillCancelPointData.Collider.transform.parent.localPosition;
            // Adding 90 degrees makes direction 0 point along local +Y. For example, length 2 at
            // direction 0 gives (0, 2, 0), and at direction 90 it gives (-2, 0, 0).
            Vector3 goalpos = new Vector3(Mathf.Cos((Mathf.Deg2Rad)*(moveDir + 90))*moveLength, Mathf.Sin((Mathf.Deg2Rad)*(moveDir + 90))*moveLength,0);
            Vector3 nowpos = SkillCancelPointData.Collider.transform.parent.localPosition;
            while(true)
            {
                time += Time.fixedDeltaTime;
                if(null == SkillCancelPointData)
                {
                    yield break;
                }
                if(null == SkillCancelPointData.Collider)
                {
                    yield break;
                }
                // At the end of each leg the target flips between center+goal and center-goal, and
                // the new leg starts from the current position. The first leg covers half the
                // distance of later legs in the same moveTime.
                if(time >= moveTime)
                {
                    mark *= -1;
                    time = 0;
                    nowpos = SkillCancelPointData.Collider.transform.parent.localPosition;
                }
                SkillCancelPointData.Collider.transform.parent.localPosition = Vector3.Lerp(nowpos , firstpos + mark * goalpos , time/moveTime);
                // Steps at the fixed rate, matching the Time.fixedDeltaTime added to time. The
                // loop has no exit except a null component or collider, or an outside stop.
                yield return new WaitForFixedUpdate();


            }
        }
    }

    public void ClearSkillCancelPoint()
    {
        if (this.activeSkillCancelPointGO != null)
        {
            this.activeSkillCancelPointGO.SetActive(false);
            this.activeSkillCancelPointGO = null;
        }

        if (this.activeFxSkillCancel != null)
        {
            // Clears the particles, including children, before the instance goes back to the pool.
            this.activeFxSkillCancel.GetComponent<ParticleSystem>().Clear(true);
            Pools.Despawn(this.activeFxSkillCancel);
            this.activeFxSkillCancel = null;
        }
        if(pastCoroutine != null)
        {
            GameManager.Instance.StopCoroutine(pastCoroutine);
            pastCoroutine = null;
        }
    }

    /// <summary>
    /// Returns the collider whether or not the point is currently active.
    /// </summary>
    public Collider GetPveSkillCancelPointCollider()
    {
        return this.SkillCancelPointData.Collider;
    }

    /// <summary>
    /// Preloads both size variants, whatever this character's size type is.
    /// </summary>
    public void PreLoadFx()
    {
        EffectUtil.PreloadEffect(FX_Cancel_C_FileName);
        EffectUtil.PreloadEffect(FX_Cancel_D_FileName);
    }
}
