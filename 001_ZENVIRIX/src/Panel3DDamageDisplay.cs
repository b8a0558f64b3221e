/*
 * Shows damage numbers from a growing pool of DamageDisplay3DUI objects built from the prefab
 * loaded in Awake. Each PlayDamageDisplay call first scans the pool for an inactive entry and
 * counts active ones, allocating a new object only when none is free. It then adjusts the entry's
 * depth, picks a move pattern that advances with each hit on the same target id, styles and places
 * it, and starts the animation. Entries return to the pool by deactivating themselves when their
 * animation ends.
 */
using System.Collections.Generic;
using UnityEngine;

// Token: 0x0200005E RID: 94
public class Panel3DDamageDisplay : MonoBehaviour
{
    // Token: 0x0600018B RID: 395 RVA: 0x000130C8 File Offset: 0x000130C8
    public void Awake()
    {
        this.cachTr = base.transform;
        this.damagePrefab = ResourceLoader.LoadPool("DamageText", "scenebattle.assetbundle", false);
    }

    // Token: 0x0600018C RID: 396 RVA: 0x000130EC File Offset: 0x000130EC
    public void PlayDamageDisplay(c_BattleFiredSkill firedSkill, Vector3 pos)
    {
        // Must run first: it leaves damageUI as a free entry or null and fills activeDisplyCnt and
        // minDepth for the depth step below.
        this.SortDamageList(this.damageDisplayPool.ToArray());
        if (this.damageUI == null)
        {
            this.tempObj = GameObjectAllocator.Allocate(this.damagePrefab, this.cachTr);
            this.damageUI = NGUITools.AddMissingComponent<DamageDisplay3DUI>(this.tempObj);
            this.damageDisplayPool.Add(this.damageUI);
        }
        this.damageUI.cachObject.SetActive(true);
        // With active numbers present, the delta is minDepth + count - current depthOffset; for
        // example, minDepth 200, 3 active, and offset 0 pass 203.
        if (this.activeDisplyCnt > 0)
        {
            this.damageUI.ChangeDepthOffset(this.minDepth + this.activeDisplyCnt - this.damageUI.depthOffset);
        }
        else
        {
            // With none active, passing the negative of its stored offset reverses what that entry
            // last added to its depth control.
            this.damageUI.ChangeDepthOffset(-this.damageUI.depthOffset);
        }
        int patternIndex;
        // A target's first hit uses pattern 0; afterwards the stored value is the used index plus
        // 1, so with 3 patterns successive hits go 0, 1, 2, then 3 wraps to 0.
        if (!this.damagePatternDic.TryGetValue(firedSkill.targetId, out patternIndex))
        {
            patternIndex = 0;
            this.damagePatternDic.Add(firedSkill.targetId, patternIndex);
        }
        int value = firedSkill.damage;
        this.damageUI.cachObject.SetActive(true);
        this.damageUI.ChangePatternIndex(patternIndex);
        this.damagePatternDic[firedSkill.targetId] = this.damageUI.patternIdx + 1;
        this.damageUI.SetDamageType(firedSkill);
        this.damageUI.SetPosition(pos + this.Offset);
        this.damageUI.SetText(value.ToString());
        this.damageUI.PlayAnimation();
    }

    // Token: 0x0600018D RID: 397 RVA: 0x0001324C File Offset: 0x0001324C
    public void PlayDamageDisplay(c_BattleFiredSkill firedSkill, Transform trans, Vector3 offset)
    {
        // Runs the full setup with offset treated as a world position, then switches the entry to
        // following trans with offset relative to it.
        this.PlayDamageDisplay(firedSkill, offset);
        if (this.damageUI != null)
        {
            this.damageUI.SetPosition(offset, trans);
        }
    }

    // Token: 0x0600018E RID: 398 RVA: 0x00013278 File Offset: 0x00013278
    private void SortDamageList(DamageDisplay3DUI[] damageList)
    {
        this.damageUI = null;
        this.minDepth = c_nDepthMin;
        this.activeDisplyCnt = 0;
        // If several entries are inactive, the last one in list order is reused.
        for (int i = 0; i < damageList.Length; i++)
        {
            if (!damageList[i].cachObject.activeSelf)
            {
                this.damageUI = damageList[i];
            }
            else
            {
                this.activeDisplyCnt++;
                // minDepth starts at 200, so it never exceeds 200 even when every active offset is
                // larger.
                this.minDepth = Mathf.Min(damageList[i].depthOffset, this.minDepth);
            }
        }
        if (this.activeDisplyCnt < 1)
        {
            return;
        }
        for (int j = 0; j < damageList.Length; j++)
        {
            if (damageList[j].cachObject.activeSelf)
            {
                // Each active entry adds -minDepth to its depth control and records -minDepth as
                // its depthOffset.
                damageList[j].ChangeDepthOffset(-this.minDepth);
            }
        }
    }

    // Token: 0x04000179 RID: 377
    private const int c_nDepthMin = 200;

    // Token: 0x0400017A RID: 378
    private Transform cachTr;

    // Token: 0x0400017B RID: 379
    public GameObject damagePrefab;

    // Token: 0x0400017C RID: 380
    public List<DamageDisplay3DUI> damageDisplayPool = new List<DamageDisplay3DUI>();

    // Token: 0x0400017D RID: 381
    public Vector3 Offset;

    // Token: 0x0400017E RID: 382
    private GameObject tempObj;

    // Token: 0x0400017F RID: 383
    private DamageDisplay3DUI damageUI;

    // Token: 0x04000180 RID: 384
    private int activeDisplyCnt;

    // Token: 0x04000181 RID: 385
    private Dictionary<long, int> damagePatternDic = new Dictionary<long, int>();

    // Token: 0x04000182 RID: 386
    private int minDepth = 200;
}
