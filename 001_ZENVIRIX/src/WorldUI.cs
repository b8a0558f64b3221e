using System;
using System.Collections;
using UnityEngine;

// Token: 0x020000CD RID: 205
public class WorldUI : UnitySingleton<WorldUI>
{
    // Token: 0x0600038A RID: 906 RVA: 0x00027BAC File Offset: 0x00027BAC
    public void DownCountByHit()
    {
        // The count floors at zero no matter how many extra hits arrive.
        if (--this.CurrentSkillCancelCount < 0)
        {
            this.CurrentSkillCancelCount = 0;
        }
    }

    // Token: 0x0600038B RID: 907 RVA: 0x00027BB8 File Offset: 0x00027BB8
    protected override void Awake()
    {
        base.Awake();
        // Stops here when the base class has marked this instance for destruction.
        if (base.isAwakeDestroy)
        {
            return;
        }
        this.scPanel = this.PanelSkillCancel.GetComponent<PanelSkillCancel>();
        this.scPanel.SetActiveText(false);
    }

    // Token: 0x0600038C RID: 908 RVA: 0x00027BE8 File Offset: 0x00027BE8
    public void InitializeSkillCancelCount(int initcnt)
    {
        this.CurrentSkillCancelCount = initcnt;
        // CType battles use their own panel scale; every other mode uses the DType scale.
        this.PanelSkillCancel.transform.localScale = ((Cache.Room.BattleMode != BattleMode.CType) ? GameManager.Instance.DTypeSkillCancelFontScale : GameManager.Instance.CTypeSkillCancelFontScale);
    }

    // Token: 0x0600038D RID: 909 RVA: 0x00027C40 File Offset: 0x00027C40
    private void Update()
    {
        // Nothing is drawn until ShowSkillCancelRemainCount has supplied a transform to follow.
        if (null == this.scPanel || null == this.textTr)
        {
            return;
        }
        if (null == UnitySingleton<MapEngine>.Instance.MainCamera)
        {
            return;
        }
        try
        {
            // Aims the text at a point one unit further along the line from the camera, so it
            // faces away from the camera and does not appear mirrored.
            Vector3 b = this.scPanel.TxtRemainCount.transform.position + (this.scPanel.TxtRemainCount.transform.position - UnitySingleton<MapEngine>.Instance.MainCamera.transform.position).normalized;
            this.scPanel.TxtRemainCount.transform.LookAt(b);
            // The position is set after the rotation, so the facing uses last frame's position.
            this.scPanel.TxtRemainCount.transform.position = this.textTr.position + this.scPanel.Offset;
            // Any exception in this per-frame update is swallowed and the frame is skipped.
            this.scPanel.TxtRemainCount.text = this.CurrentSkillCancelCount.ToString();
        }
        catch (Exception)
        {
        }
    }

    // Token: 0x0600038E RID: 910 RVA: 0x00027D84 File Offset: 0x00027D84
    public void ShowSkillCancelRemainCount(Transform tr)
    {
        this.textTr = tr;
        this.scPanel.SetActiveText(true);
        this.showCount = true;
    }

    // Token: 0x0600038F RID: 911 RVA: 0x00027DA0 File Offset: 0x00027DA0
    public void HideSkillCancelRemainCount()
    {
        this.scPanel.SetActiveText(false);
        this.showCount = false;
    }

    // Token: 0x0400041F RID: 1055
    public GameObject PanelSkillCancel;

    // Token: 0x04000420 RID: 1056
    public GameObject PanelDebugBoneTag;

    // Token: 0x04000421 RID: 1057
    private int CurrentSkillCancelCount;

    // Token: 0x04000422 RID: 1058
    private IEnumerator ShowCountCoroutine;

    // Token: 0x04000423 RID: 1059
    private PanelSkillCancel scPanel;

    // Token: 0x04000424 RID: 1060
    private Transform textTr;

    // Token: 0x04000425 RID: 1061
    private bool showCount;
}
