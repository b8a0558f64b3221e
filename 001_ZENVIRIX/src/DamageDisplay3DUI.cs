/*
 * Animates one floating damage number on a UILabel. Over playTime seconds it offsets the label
 * from a base position by curve-scaled pattern width and height, fades its alpha by a third curve,
 * and then deactivates its GameObject. A caller picks a pattern with ChangePatternIndex, styles
 * the label with SetDamageType, places it with SetPosition, sets the text, and then calls
 * PlayAnimation. Update drives each frame through CalcPosition and End. In trace mode the base
 * position is an offset from a target Transform, so the number follows that target.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// Token: 0x02000035 RID: 53
public class DamageDisplay3DUI : MonoBehaviour
{
    // Token: 0x06000136 RID: 310 RVA: 0x0000C750 File Offset: 0x0000C750
    private void Awake()
    {
        this.cachObject = base.gameObject;
        this.cachTr = base.transform;
        this.cachTr.localEulerAngles = new Vector3(0f, 180f, 0f);
        this.label = this.cachObject.GetComponent<UILabel>();
        // Seeds pos with the spawn position so DataReset has a base before any SetPosition call.
        this.pos = base.transform.position;
        // Unset curves default to a linear 0-to-1 ramp: offsets grow evenly to the full pattern
        // size, and alpha rises from 0 to 1.
        if (this.heightCurv == null)
        {
            this.heightCurv = AnimationCurve.Linear(0f, 0f, 1f, 1f);
        }
        if (this.widthCurv == null)
        {
            this.widthCurv = AnimationCurve.Linear(0f, 0f, 1f, 1f);
        }
        if (this.alphaCurv == null)
        {
            this.alphaCurv = AnimationCurve.Linear(0f, 0f, 1f, 1f);
        }
    }

    public GameObject cachObject { get; private set; }

    public Transform cachTr { get; private set; }

    public int depthOffset { get; private set; }

    // Token: 0x06000137 RID: 311 RVA: 0x0000C854 File Offset: 0x0000C854
    public void SetPosition(Vector3 _pos)
    {
        this.cachTr.position = _pos;
        this.pos = _pos;
    }

    // Token: 0x06000138 RID: 312 RVA: 0x0000C870 File Offset: 0x0000C870
    public void SetPosition(Vector3 _pos, Transform _tragetTr)
    {
        // Here pos is an offset from the target, not a world position; traceMode makes
        // CalcPosition add the target's position every frame until End clears it.
        this.targetTrans = _tragetTr;
        this.pos = _pos;
        this.cachTr.position = this.targetTrans.position + this.pos;
        this.traceMode = true;
    }

    // Token: 0x06000139 RID: 313 RVA: 0x0000C8C0 File Offset: 0x0000C8C0
    public void ChangePatternIndex(int idx)
    {
        // With no patterns, both offsets are zero, so the label only fades in place.
        if (this.patternList.Count < 1)
        {
            this.width = 0f;
            this.height = 0f;
            this.patternIdx = 0;
            return;
        }
        // Negative indices fall back to 0, and indices past the end wrap; for example, with 3
        // patterns, idx 4 gives 4 % 3 = 1.
        if (idx < 0)
        {
            this.patternIdx = 0;
        }
        else if (idx < this.patternList.Count)
        {
            this.patternIdx = idx;
        }
        else
        {
            this.patternIdx = idx % this.patternList.Count;
        }
        this.width = this.patternList[this.patternIdx].w;
        this.height = this.patternList[this.patternIdx].h;
    }

    // Token: 0x0600013A RID: 314 RVA: 0x0000C980 File Offset: 0x0000C980
    public void SetDamageType(c_BattleFiredSkill firedSkill)
    {
        // For the local player's own id, the font size becomes 0 and the method returns, leaving
        // col unchanged from its previous use.
        if (firedSkill.targetId == Cache.Room.MyPlayerId)
        {
            this.label.fontSize = 0;
            return;
        }
        c_BattlePlayer player = Cache.Room.GetPlayer(firedSkill.targetId);
        if (player != null)
        {
            // A found target gets white text sized by monster size type: C uses 640, D uses 1000,
            // and every other case uses 480.
            if (player.isMonster)
            {
                switch ((CharacterSizeType)player.Monster.SizeType)
                {
                    case CharacterSizeType.Atype:
                        this.label.fontSize = c_nEnemyTypeA;
                        break;
                    case CharacterSizeType.Btype:
                        this.label.fontSize = c_nEnemyTypeB;
                        break;
                    case CharacterSizeType.Ctype:
                        this.label.fontSize = c_nEnemyTypeC;
                        break;
                    case CharacterSizeType.Dtype:
                        this.label.fontSize = c_nEnemyTypeD;
                        break;
                    default:
                        this.label.fontSize = c_nEnemyFontSize;
                        break;
                }
            }
            else
            {
                this.label.fontSize = c_nEnemyFontSize;
            }
            this.col = c_ColWhilte;
        }
        else
        {
            // A target not found in the room gets red text at the ally size.
            this.label.fontSize = c_nAllyFontSize;
            this.col = c_ColRed;
        }
        this.label.color = this.col;
    }

    // Token: 0x0600013D RID: 317 RVA: 0x0000CB0C File Offset: 0x0000CB0C
    public void SetText(string str)
    {
        this.label.text = str;
    }

    // Token: 0x0600013E RID: 318 RVA: 0x0000CB1C File Offset: 0x0000CB1C
    private void Update()
    {
        // A pending reset is handled before the start check, so setting reset stops a running
        // animation and snaps the label back.
        if (this.reset)
        {
            this.DataReset();
        }
        if (!this.start)
        {
            return;
        }
        var deltaTime = Time.deltaTime;
        this.checkTime += deltaTime;
        // Once elapsed time passes playTime, it is clamped so the last frame draws the curves at
        // exactly 1 before End hides the object; for example, playTime 5 and checkTime 5.02 give
        // checkTime 5.
        if (this.playTime < this.checkTime)
        {
            this.checkTime = this.playTime;
            this.CalcPosition();
            this.End();
        }
        else
        {
            this.CalcPosition();
        }
    }

    private void CalcPosition()
    {
        var percent = 0f;
        if (this.checkTime == 0f)
        {
            percent = 0f;
        }
        else
        {
            // For example, 2.5 s into a 5 s play gives percent 0.5; with the default curve, the
            // label then sits at half the pattern's w and h.
            percent = this.checkTime / this.playTime;
        }
        var height = this.heightCurv.Evaluate(percent) * this.height;
        var width = this.widthCurv.Evaluate(percent) * this.width;
        if (this.traceMode && this.targetTrans != null)
        {
            this.cachTr.position = this.targetTrans.position + new Vector3(this.pos.x + width, this.pos.y + height, this.pos.z);
        }
        else
        {
            this.cachTr.position = new Vector3(this.pos.x + width, this.pos.y + height, this.pos.z);
        }
        // Only alpha is animated; the RGB values come from SetDamageType.
        this.col.a = this.alphaCurv.Evaluate(percent);
        this.label.color = this.col;
    }

    // Token: 0x0600013F RID: 319 RVA: 0x0000CBD4 File Offset: 0x0000CBD4
    private void DataReset()
    {
        this.reset = false;
        this.start = false;
        // Restores the base position and reloads the current pattern's width and height so a
        // replay starts from the beginning.
        this.cachTr.position = this.pos;
        this.checkTime = 0f;
        this.ChangePatternIndex(this.patternIdx);
    }

    // Token: 0x06000140 RID: 320 RVA: 0x0000CC24 File Offset: 0x0000CC24
    private void End()
    {
        this.reset = false;
        this.start = false;
        this.checkTime = 0f;
        this.traceMode = false;
        // Deactivation marks the object as free; Panel3DDamageDisplay reuses inactive entries.
        this.cachObject.SetActive(false);
    }

    // Token: 0x06000141 RID: 321 RVA: 0x0000CC5C File Offset: 0x0000CC5C
    public void PlayAnimation()
    {
        this.DataReset();
        // reset is cleared after start is set so the next Update does not cancel the new run.
        this.start = true;
        this.reset = false;
    }

    // Token: 0x06000143 RID: 323 RVA: 0x0000CC84 File Offset: 0x0000CC84
    public void ChangeDepthOffset(int _depthOffset)
    {
        // The argument is added to depthCtrl.Depth as a delta, but depthOffset stores the argument
        // itself, not a running sum.
        if (this.depthCtrl != null)
        {
            this.depthCtrl.Depth += _depthOffset;
        }
        this.depthOffset = _depthOffset;
    }

    private const int c_nAllyFontSize = 480;

    private const int c_nEnemyFontSize = 480;

    private const int c_nEnemyTypeA = 480;

    private const int c_nEnemyTypeB = 480;

    private const int c_nEnemyTypeC = 640;

    private const int c_nEnemyTypeD = 1000;

    /// <summary>
    /// Length of one animation in seconds; CalcPosition divides checkTime by it.
    /// </summary>
    public float playTime = 5f;

    public List<DamageDisplay3DUI.MovePattern> patternList = new List<DamageDisplay3DUI.MovePattern>();

    // Token: 0x0400011A RID: 282
    public Vector3 pos;

    // Token: 0x0400011B RID: 283
    public Transform targetTrans;

    // Token: 0x0400011C RID: 284
    public bool traceMode;

    // Token: 0x0400011D RID: 285
    private UILabel label;

    // Token: 0x0400011E RID: 286
    protected UIDepthControl depthCtrl;

    // Token: 0x0400011F RID: 287
    public AnimationCurve heightCurv;

    // Token: 0x04000120 RID: 288
    public AnimationCurve widthCurv;

    // Token: 0x04000121 RID: 289
    private float checkTime;

    // Token: 0x04000122 RID: 290
    public AnimationCurve alphaCurv;

    // Token: 0x04000123 RID: 291
    public bool start;

    // Token: 0x04000124 RID: 292
    public bool reset;

    // Token: 0x04000125 RID: 293
    public int patternIdx;

    // Token: 0x04000126 RID: 294
    private float width;

    // Token: 0x04000127 RID: 295
    private float height;

    // Token: 0x04000128 RID: 296
    private Color col;

    private static readonly Color c_ColWhilte = Color.white;

    private static readonly Color c_ColRed = Color.red;

    private static readonly Color c_ColGreen = Color.green;

    // Token: 0x02000036 RID: 54
    [Serializable]
    public class MovePattern
    {
        // Token: 0x04000129 RID: 297
        public float w;

        // Token: 0x0400012A RID: 298
        public float h;
    }
}
