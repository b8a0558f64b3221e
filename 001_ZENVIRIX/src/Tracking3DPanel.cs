/*
 * Floats damage numbers and tag images over 3D targets on a UI canvas, both for damage the local
 * player deals and for damage allies deal, plus an indexed headshot combo image. Each call to
 * SetGiveDamageText or SetHeadshotComboText writes the value, enables the elements and restarts
 * their Animation. It then starts two coroutines: one moves the elements to the target's projected
 * canvas position every frame, and the other waits samplelength seconds, decrements a per-element
 * reference count and hides the elements once that count reaches zero. Start must run before
 * either entry call, because it caches the Animation components, hides every element and seeds
 * both count dictionaries.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Every assigned Text and RawImage needs an Animation component, and each ally array needs at
/// least six entries, because Start fetches components and indexes slots 0 to 5 without checks.
/// </summary>
public class Tracking3DPanel : MonoBehaviour
{
    /// <summary>
    /// Values start at 1 and count up, so iHeadshotShield is 2. The aliases on the later lines
    /// share a display with an earlier member in SetGiveDamageText's switch; for example, iWeak
    /// goes through the iWeakPointHP case and iBuffHp through the iDotHP case.
    /// </summary>
    public enum GiveDamageType
    {
        iHeadshotHP = 1,
        iHeadshotShield,
        iInstantHP,
        iInstantShield,
        iDotHP,
        iDotShield,
        iWeakPointHP,
        iWeakPointShield,
        iCriticalWeakPointHP,
        iCriticalWeakPointShield,
        iPartsPoint,
        iSkillCancelPoint,
        allyHeadshot,
        allyInstant,
        allyDot,
        allyWeakPoint,
        allyPartsPoint,
        allySkillCancelPoint,
        iWeak, iPvpWeakShield, iDestroyParts, iskillstep, iInstantHead, iShieldInstantHead, iBuffHp, iBuffShield,
        allyWeak, allyDestroyParts, allySkillstep,
    }

    /// <summary>
    /// While this is true, the tracking coroutines park each element's parent at (0, -1000) instead
    /// of following the target. Start resets it to false.
    /// </summary>
    public bool EnableSummonMode;

    /* 내가 준 데미지 */
    public Text Txt_IGiveHeadShotHP;
    public Text Txt_IGiveHeadShotShield;
    public Text Txt_IGiveInstantHP;
    public Text Txt_IGiveInstantShield;
    public Text Txt_IGiveDotHP;
    public Text Txt_IGiveDotShield;
    public Text Txt_IGiveWeakPointHP;
    public Text Txt_IGiveWeakPointShield;
    public Text Txt_AllyHeadShot;
    public Text Txt_AllyInstant;
    public Text Txt_AllyDot;
    /// <summary>
    /// The ally arrays are six parallel slots. SetGiveDamageText picks the first slot whose
    /// matching tag image is currently disabled.
    /// </summary>
    public Text[] Txt_AllyWeakPoint;
    public Text[] Txt_AllyHitPoint;
    public Text[] Txt_AllyPartsPoint;
    public Text[] Txt_AllySkillCancelPoint;
    public RawImage Img_WeakTag;
    public RawImage[] Img_WeakTagAlly;
    public RawImage Img_HitTag;
    public RawImage[] Img_HitTagAlly;
    public RawImage Img_PartsTag;
    public RawImage[] Img_PartsTagAlly;
    public RawImage Img_SkillCancelTag;
    public RawImage[] Img_SkillCancelTagAlly;
    public RawImage Img_CriticalWeakTag;
    /// <summary>
    /// Indexed by the combo step passed to SetHeadshotComboText, which clamps any index past the
    /// end to the last image.
    /// </summary>
    public RawImage[] Img_HeadShotCombo;
    public Text Txt_WeakCombo;
    public Text[] Txt_WeakComboAlly;

    Animation AnimIGiveHeadShotHP;
    Animation AnimIGiveHeadShotShield;
    Animation AnimIGiveInstantHP;
    Animation AnimIGiveInstantShield;
    Animation AnimIGiveDotHP;
    Animation AnimIGiveDotShield;
    Animation AnimIGiveWeakPointHP;
    Animation AnimIGiveWeakPointShield;
    Animation AnimWeakTag;
    Animation[] AnimWeakTagAlly = new Animation[6];
    Animation AnimHitTag;
    Animation[] AnimHitTagAlly = new Animation[6];
    Animation AnimPartsTag;
    Animation[] AnimPartsTagAlly = new Animation[6];
    Animation AnimSkillCancelTag;
    Animation[] AnimSkillCancelTagAlly = new Animation[6];
    Animation AnimCriticalWeakTag;
    /// <summary>
    /// Sized for eight entries and filled once per Img_HeadShotCombo element in Start, so that
    /// array can hold at most eight images.
    /// </summary>
    Animation[] AnimHeadshotCombo = new Animation[8];

    Animation[] AnimAllyWeakPoint = new Animation[6];
    Animation[] AnimAllyHitPoint = new Animation[6];
    Animation[] AnimAllyPartsPoint = new Animation[6];
    Animation[] AnimAllySkillCancelPoint = new Animation[6];

    Animation AnimAllyHeadShot;
    Animation AnimAllyInstant;
    Animation AnimAllyDot;

    /// <summary>
    /// Counts how many displays are in flight for each Text. TrackingPosition increments the count
    /// and the Text-based timer decrements it, so a Text is hidden only when its last pending
    /// display ends.
    /// </summary>
    Dictionary<Text, int> DictRefTextShowCount = new Dictionary<Text, int>();
    /// <summary>
    /// Same scheme as DictRefTextShowCount, keyed by headshot combo index instead of by Text.
    /// </summary>
    Dictionary<int, int> DictRefHeadShotShowCount = new Dictionary<int, int>();

    /// <summary>
    /// One duration for every timer, taken from the clip of the headshot HP animation in Start.
    /// </summary>
    float samplelength = 0;

    public int InstanceId { get; set; }

    /// <summary>
    /// When false, each tracking coroutine writes the position once and then stops, so labels stay
    /// where they first appeared.
    /// </summary>
    public bool EnableTracking = true;

    /// <summary>
    /// Caches every Animation component, hides all labels and tags, and registers each Text and
    /// combo index with a count of zero. The entry calls depend on this state.
    /// </summary>
    void Start()
    {
        AnimIGiveHeadShotHP = Txt_IGiveHeadShotHP.GetComponent<Animation>();
        AnimIGiveHeadShotShield = Txt_IGiveHeadShotShield.GetComponent<Animation>();
        AnimIGiveInstantHP = Txt_IGiveInstantHP.GetComponent<Animation>();
        AnimIGiveInstantShield = Txt_IGiveInstantShield.GetComponent<Animation>();
        AnimIGiveDotHP = Txt_IGiveDotHP.GetComponent<Animation>();
        AnimIGiveDotShield = Txt_IGiveDotShield.GetComponent<Animation>();
        AnimIGiveWeakPointHP = Txt_IGiveWeakPointHP.GetComponent<Animation>();
        AnimIGiveWeakPointShield = Txt_IGiveWeakPointShield.GetComponent<Animation>();
        AnimWeakTag = Img_WeakTag.GetComponent<Animation>();
        AnimHitTag = Img_HitTag.GetComponent<Animation>();
        AnimPartsTag = Img_PartsTag.GetComponent<Animation>();
        AnimSkillCancelTag = Img_SkillCancelTag.GetComponent<Animation>();

        // The fixed bound of 6 matches the size of the ally Animation arrays.
        for (int i = 0; i < 6; i++)
        {
            AnimWeakTagAlly[i] = Img_WeakTagAlly[i].GetComponent<Animation>();
            AnimHitTagAlly[i] = Img_HitTagAlly[i].GetComponent<Animation>();
            AnimPartsTagAlly[i] = Img_PartsTagAlly[i].GetComponent<Animation>();
            AnimSkillCancelTagAlly[i] = Img_SkillCancelTagAlly[i].GetComponent<Animation>();
            AnimAllyWeakPoint[i] = Txt_AllyWeakPoint[i].GetComponent<Animation>();
            AnimAllyHitPoint[i] = Txt_AllyHitPoint[i].GetComponent<Animation>();
            AnimAllyPartsPoint[i] = Txt_AllyPartsPoint[i].GetComponent<Animation>();
            AnimAllySkillCancelPoint[i] = Txt_AllySkillCancelPoint[i].GetComponent<Animation>();
        }

        AnimCriticalWeakTag = Img_CriticalWeakTag.GetComponent<Animation>();

        for (int i = 0; i < Img_HeadShotCombo.Length; i++)
        {
            AnimHeadshotCombo[i] = Img_HeadShotCombo[i].GetComponent<Animation>();
        }

        AnimAllyHeadShot = Txt_AllyHeadShot.GetComponent<Animation>();
        AnimAllyInstant = Txt_AllyInstant.GetComponent<Animation>();
        AnimAllyDot = Txt_AllyDot.GetComponent<Animation>();

        Txt_IGiveHeadShotHP.enabled = false;
        Txt_IGiveHeadShotShield.enabled = false;
        Txt_IGiveInstantHP.enabled = false;
        Txt_IGiveInstantShield.enabled = false;
        Txt_IGiveDotHP.enabled = false;
        Txt_IGiveDotShield.enabled = false;
        Txt_IGiveWeakPointHP.enabled = false;
        Txt_IGiveWeakPointShield.enabled = false;

        Img_WeakTag.enabled = false;
        Img_HitTag.enabled = false;
        Img_PartsTag.enabled = false;
        Img_SkillCancelTag.enabled = false;
        for (int i = 0; i < 6; i++)
        {
            Img_WeakTagAlly[i].enabled = false;
            Img_HitTagAlly[i].enabled = false;
            Img_PartsTagAlly[i].enabled = false;
            Img_SkillCancelTagAlly[i].enabled = false;
            Txt_WeakComboAlly[i].enabled = false;
            Txt_AllyWeakPoint[i].enabled = false;
            Txt_AllyHitPoint[i].enabled = false;
            Txt_AllyPartsPoint[i].enabled = false;
            Txt_AllySkillCancelPoint[i].enabled = false;

            // Dictionary.Add throws on a duplicate key, so assigning the same Text to two slots or
            // fields makes Start throw ArgumentException here.
            DictRefTextShowCount.Add(Txt_AllyWeakPoint[i], 0);
            DictRefTextShowCount.Add(Txt_AllyHitPoint[i], 0);
            DictRefTextShowCount.Add(Txt_AllyPartsPoint[i], 0);
            DictRefTextShowCount.Add(Txt_AllySkillCancelPoint[i], 0);
        }

        Txt_WeakCombo.enabled = false;
        Img_CriticalWeakTag.enabled = false;

        foreach (var item in Img_HeadShotCombo)
            item.enabled = false;

        Txt_AllyHeadShot.enabled = false;
        Txt_AllyInstant.enabled = false;
        Txt_AllyDot.enabled = false;

        // Every label, tag and combo image reuses this single clip length as its display time.
        samplelength = AnimIGiveHeadShotHP.clip.length;

        DictRefTextShowCount.Add(Txt_IGiveHeadShotHP, 0);
        DictRefTextShowCount.Add(Txt_IGiveHeadShotShield, 0);
        DictRefTextShowCount.Add(Txt_IGiveInstantHP, 0);
        DictRefTextShowCount.Add(Txt_IGiveInstantShield, 0);
        DictRefTextShowCount.Add(Txt_IGiveDotHP, 0);
        DictRefTextShowCount.Add(Txt_IGiveDotShield, 0);
        DictRefTextShowCount.Add(Txt_IGiveWeakPointHP, 0);
        DictRefTextShowCount.Add(Txt_IGiveWeakPointShield, 0);

        DictRefTextShowCount.Add(Txt_AllyHeadShot, 0);
        DictRefTextShowCount.Add(Txt_AllyInstant, 0);
        DictRefTextShowCount.Add(Txt_AllyDot, 0);

        for (int i = 0; i < Img_HeadShotCombo.Length; i++)
        {
            DictRefHeadShotShowCount.Add(i, 0);
        }

        EnableSummonMode = false;
    }

    /// <summary>
    /// Hides only the image after one clip length. It keeps no reference count, so it does not wait
    /// for later displays of the same image.
    /// </summary>
    IEnumerator StartTimerToEndAnimation(RawImage imgComp = null)
    {
        yield return new WaitForSeconds(samplelength);
        if (imgComp != null)
            imgComp.enabled = false;
    }

    /// <summary>
    /// Hides the text, tag and combo label only when the text's count reaches zero. For example,
    /// with a 1 s clip and two hits 0.3 s apart, the count goes 1 then 2; at 1.0 s it drops to 1
    /// and the label stays; at 1.3 s it drops to 0 and everything is hidden. Disabling the text
    /// also ends its tracking coroutine.
    /// </summary>
    IEnumerator StartTimerToEndAnimation(Text textComp, Text weakcombo = null, RawImage imgComp = null)
    {
        yield return new WaitForSeconds(samplelength);
        DecRefCount(textComp);
        if (GetRefCount(textComp) == 0)
        {
            textComp.enabled = false;
            if (imgComp != null)
                imgComp.enabled = false;
            if (weakcombo != null)
                weakcombo.enabled = false;
        }
    }

    /// <summary>
    /// Follows a world Transform with a text label and an optional tag image, moving each element's
    /// parent RectTransform every frame.
    /// </summary>
    IEnumerator TrackingPosition(Text textComp, Transform tr, Vector3 localpos, RawImage imgComp = null, bool isTextZero = false)
    {

        if(textComp != null)
        {
            // Deactivating and reactivating the GameObject leaves it active even if it had been
            // turned off, before the Text component itself is enabled.
            textComp.gameObject.SetActive(false);
            textComp.gameObject.SetActive(true);
            textComp.enabled = true;
        }

        if (textComp != null)
            IncRefCount(textComp);

        RectTransform rt = null;
        RectTransform wtagRT = null;

        if (textComp != null)
            rt = textComp.transform.parent.GetComponent<RectTransform>();
        if (imgComp != null)
            wtagRT = imgComp.transform.parent.GetComponent<RectTransform>();

        // Runs once per frame until the text is disabled, the camera singleton is unavailable, the
        // target is gone or EnableTracking is off. Several coroutines can run for one Text, and
        // each writes the same parent anchor.
        while (true)
        {
            // The timer disables the text when its count hits zero, and that is what ends this
            // loop.
            if (textComp != null)
                if (!textComp.enabled)
                    yield break;

            if (UnitySingleton<MainCamera>.CanGetInstance() == false)
                yield break;

            // A destroyed Unity object compares equal to null here, so a target destroyed
            // mid-display also ends tracking.
            if (tr == null)
                yield break;

            var updatePos = tr.position + localpos;
            Vector3 fixedVectorPos = new Vector3(updatePos.x, updatePos.y, updatePos.z);

            Vector3 screenpos = ConvertWorldPosToScreenPos(UnitySingleton<MainCamera>.Instance.camera, fixedVectorPos);

            if (textComp != null)
            {
                // The parent RectTransform is moved rather than the text, so the text and its
                // siblings travel together.
                Vector2 curpos = rt.anchoredPosition;
                curpos.x = screenpos.x;
                // With isTextZero set, only x follows the target and y is pinned to 0.
                if (isTextZero)
                    curpos.y = 0.0f;
                else
                    curpos.y = screenpos.y;

                if (EnableSummonMode)
                    rt.anchoredPosition = new Vector2(0, -1000);
                else
                    rt.anchoredPosition = curpos;
            }

            if (imgComp != null)
            {
                Vector2 curPos = wtagRT.anchoredPosition;
                curPos.x = screenpos.x;
                curPos.y = screenpos.y;
                if (EnableSummonMode)
                    wtagRT.anchoredPosition = new Vector2(0, -1000);
                else
                    wtagRT.anchoredPosition = curPos;
            }

            // This check comes after the first position write, so even with tracking off the
            // element is placed once.
            if (EnableTracking == false)
                yield break;

            yield return null;
        }
    }

    /// <summary>
    /// Combo counterpart of the Text-based timer: the image at the index is hidden only when that
    /// index's count reaches zero.
    /// </summary>
    IEnumerator StartTimerToEndAnimation(int index)
    {
        yield return new WaitForSeconds(samplelength);
        DecRefCountCombo(index);
        if (GetRefCountCombo(index) == 0)
            Img_HeadShotCombo[index].enabled = false;
    }

    /// <summary>
    /// Unlike TrackingPosition, this loop does not check whether the image is still enabled. It
    /// keeps moving the parent until the camera singleton or target is gone or EnableTracking is
    /// off.
    /// </summary>
    IEnumerator TrackingPositionCombo(int index, Transform tr, Vector3 localpos)
    {
        IncRefCountCombo(index);

        RectTransform hsRT = null;
        hsRT = Img_HeadShotCombo[index].transform.parent.GetComponent<RectTransform>();

        while (true)
        {
            if (UnitySingleton<MainCamera>.CanGetInstance() == false)
                yield break;

            if (tr == null)
                yield break;

            var updatePos = tr.position + localpos;
            Vector3 fixedVectorPos = new Vector3(updatePos.x, updatePos.y, updatePos.z);

            Vector3 screenpos = ConvertWorldPosToScreenPos(UnitySingleton<MainCamera>.Instance.camera, fixedVectorPos);

            Vector2 curPos = hsRT.anchoredPosition;
            curPos.x = screenpos.x;
            curPos.y = screenpos.y;
            if (EnableSummonMode)
                hsRT.anchoredPosition = new Vector2(0, -1000);
            else
                hsRT.anchoredPosition = curPos;

            if (EnableTracking == false)
                yield break;

            yield return null;
        }
    }

    /// <summary>
    /// Shows the combo image for an index over the target and plays the matching sound. With eight
    /// images, an index of 10 is clamped to 7; a negative index is not clamped and throws
    /// IndexOutOfRangeException.
    /// </summary>
    public void SetHeadshotComboText(int index, Transform targetTr, Vector3 localPos)
    {
        if (index >= Img_HeadShotCombo.Length)
            index = Img_HeadShotCombo.Length - 1;

        Img_HeadShotCombo[index].enabled = true;

        StartCoroutine(TrackingPositionCombo(index, targetTr, localPos));

        // Stop then Play restarts the clip from its start, even if it was mid-play from an earlier
        // hit.
        AnimHeadshotCombo[index].Stop();
        AnimHeadshotCombo[index].Play();

        StartCoroutine(StartTimerToEndAnimation(index));

        FmodBattleUISoundPlayer.PlayHeadShotSound(index);
    }

    /// <summary>
    /// Routes a damage event to its label and optional tag. sourceId is read only by the ally
    /// weak-point cases, to look up that player's combo.
    /// </summary>
    public void SetGiveDamageText(GiveDamageType type, int damage, Transform targetTr, Vector3 localPos, long sourceId)
    {
        switch (type)
        {
            case GiveDamageType.iWeak:
            case GiveDamageType.iWeakPointHP:
                Txt_IGiveWeakPointHP.text = damage.ToString();
                Img_WeakTag.enabled = true;
                Txt_WeakCombo.enabled = true;

                // The combo is looked up for the local player; if none is found, the label keeps
                // whatever value it last showed.
                c_BattleWeakCombo combo = Cache.Room.BattleWeakCombo.Find(x => x.userId == Cache.Room.MyPlayerId);
                if (combo != null)
                    Txt_WeakCombo.text = combo.ComboCount.ToString();

                // Lifts the label one world unit above the given offset; for example, a localPos
                // of (0, 1.5, 0) becomes (0, 2.5, 0).
                Vector3 addPos = new Vector3(localPos.x, localPos.y + 1.0f, localPos.z);

                StartCoroutine(TrackingPosition(Txt_IGiveWeakPointHP, targetTr, addPos, Img_WeakTag));
                AnimIGiveWeakPointHP.Stop();
                AnimIGiveWeakPointHP.Play();
                AnimWeakTag.Stop();
                AnimWeakTag.Play();

                StartCoroutine(StartTimerToEndAnimation(Txt_IGiveWeakPointHP, Txt_WeakCombo, Img_WeakTag));

                break;

            case GiveDamageType.iDestroyParts:
            // The parts case reuses Txt_IGiveWeakPointHP, so its count is shared with the
            // weak-point and skill-cancel cases. The parts tag stays visible until every pending
            // display on that text has timed out.
            case GiveDamageType.iPartsPoint:
                Txt_IGiveWeakPointHP.text = damage.ToString();
                Img_PartsTag.enabled = true;

                Vector3 addPos1 = new Vector3(localPos.x, localPos.y + 1.0f, localPos.z);

                StartCoroutine(TrackingPosition(Txt_IGiveWeakPointHP, targetTr, addPos1, Img_PartsTag));
                AnimIGiveWeakPointHP.Stop();
                AnimIGiveWeakPointHP.Play();
                AnimPartsTag.Stop();
                AnimPartsTag.Play();

                StartCoroutine(StartTimerToEndAnimation(Txt_IGiveWeakPointHP, null, Img_PartsTag));

                break;

            case GiveDamageType.iskillstep:
            case GiveDamageType.iSkillCancelPoint:
                Txt_IGiveWeakPointHP.text = damage.ToString();
                Img_SkillCancelTag.enabled = true;

                Vector3 addPos2 = new Vector3(localPos.x, localPos.y + 1.0f, localPos.z);

                StartCoroutine(TrackingPosition(Txt_IGiveWeakPointHP, targetTr, addPos2, Img_SkillCancelTag));
                AnimIGiveWeakPointHP.Stop();
                AnimIGiveWeakPointHP.Play();
                AnimSkillCancelTag.Stop();
                AnimSkillCancelTag.Play();

                StartCoroutine(StartTimerToEndAnimation(Txt_IGiveWeakPointHP, null, Img_SkillCancelTag));

                break;

            // Same flow as the HP weak-point case, but on the shield label.
            case GiveDamageType.iPvpWeakShield:
            case GiveDamageType.iWeakPointShield:
                Txt_IGiveWeakPointShield.text = damage.ToString();
                Img_WeakTag.enabled = true;
                Txt_WeakCombo.enabled = true;

                c_BattleWeakCombo combo1 = Cache.Room.BattleWeakCombo.Find(x => x.userId == Cache.Room.MyPlayerId);
                if (combo1 != null)
                    Txt_WeakCombo.text = combo1.ComboCount.ToString();

                Vector3 addPos3 = new Vector3(localPos.x, localPos.y + 1.0f, localPos.z);

                StartCoroutine(TrackingPosition(Txt_IGiveWeakPointShield, targetTr, addPos3, Img_WeakTag));
                AnimIGiveWeakPointShield.Stop();
                AnimIGiveWeakPointShield.Play();
                AnimWeakTag.Stop();
                AnimWeakTag.Play();

                StartCoroutine(StartTimerToEndAnimation(Txt_IGiveWeakPointShield, Txt_WeakCombo, Img_WeakTag));

                break;

            // Unlike the other weak-point cases, the label is placed at localPos with no one-unit
            // lift.
            case GiveDamageType.iCriticalWeakPointHP:
                Txt_IGiveWeakPointHP.text = damage.ToString();

                c_BattleWeakCombo combo2 = Cache.Room.BattleWeakCombo.Find(x => x.userId == Cache.Room.MyPlayerId);
                if (combo2 != null)
                    Txt_WeakCombo.text = combo2.ComboCount.ToString();

                Txt_WeakCombo.enabled = true;
                Img_WeakTag.enabled = true;

                StartCoroutine(TrackingPosition(Txt_IGiveWeakPointHP, targetTr, localPos, Img_WeakTag));
                AnimIGiveWeakPointHP.Stop();
                AnimIGiveWeakPointHP.Play();
                AnimCriticalWeakTag.Stop();
                AnimCriticalWeakTag.Play();

                StartCoroutine(StartTimerToEndAnimation(Txt_IGiveWeakPointHP, Txt_WeakCombo, Img_WeakTag));

                break;

            case GiveDamageType.iCriticalWeakPointShield:
                break;

            case GiveDamageType.iInstantHead:
            // Headshot, instant and dot labels have no tag image, so they use the text-only timer.
            case GiveDamageType.iHeadshotHP:
                Txt_IGiveHeadShotHP.text = damage.ToString();

                StartCoroutine(TrackingPosition(Txt_IGiveHeadShotHP, targetTr, localPos));
                AnimIGiveHeadShotHP.Stop();
                AnimIGiveHeadShotHP.Play();

                StartCoroutine(StartTimerToEndAnimation(Txt_IGiveHeadShotHP));

                break;

            case GiveDamageType.iShieldInstantHead:
            case GiveDamageType.iHeadshotShield:
                Txt_IGiveHeadShotShield.text = damage.ToString();

                StartCoroutine(TrackingPosition(Txt_IGiveHeadShotShield, targetTr, localPos));
                AnimIGiveHeadShotShield.Stop();
                AnimIGiveHeadShotShield.Play();

                StartCoroutine(StartTimerToEndAnimation(Txt_IGiveHeadShotShield));

                break;

            case GiveDamageType.iInstantHP:
                Txt_IGiveInstantHP.text = damage.ToString();

                StartCoroutine(TrackingPosition(Txt_IGiveInstantHP, targetTr, localPos));
                AnimIGiveInstantHP.Stop();
                AnimIGiveInstantHP.Play();

                StartCoroutine(StartTimerToEndAnimation(Txt_IGiveInstantHP));

                break;

            case GiveDamageType.iInstantShield:
                Txt_IGiveInstantShield.text = damage.ToString();

                StartCoroutine(TrackingPosition(Txt_IGiveInstantShield, targetTr, localPos));
                AnimIGiveInstantShield.Stop();
                AnimIGiveInstantShield.Play();

                StartCoroutine(StartTimerToEndAnimation(Txt_IGiveInstantShield));
                break;

            // Buff damage shares the dot labels and their reference counts.
            case GiveDamageType.iBuffHp:
            case GiveDamageType.iDotHP:
                Txt_IGiveDotHP.text = damage.ToString();

                StartCoroutine(TrackingPosition(Txt_IGiveDotHP, targetTr, localPos));
                AnimIGiveDotHP.Stop();
                AnimIGiveDotHP.Play();

                StartCoroutine(StartTimerToEndAnimation(Txt_IGiveDotHP));

                break;

            case GiveDamageType.iBuffShield:
            case GiveDamageType.iDotShield:
                Txt_IGiveDotShield.text = damage.ToString();

                StartCoroutine(TrackingPosition(Txt_IGiveDotShield, targetTr, localPos));
                AnimIGiveDotShield.Stop();
                AnimIGiveDotShield.Play();

                StartCoroutine(StartTimerToEndAnimation(Txt_IGiveDotShield));

                break;

            // Ally headshot, instant and dot events each share one label across all allies, unlike
            // the six-slot ally cases below.
            case GiveDamageType.allyHeadshot:
                Txt_AllyHeadShot.text = damage.ToString();

                StartCoroutine(TrackingPosition(Txt_AllyHeadShot, targetTr, localPos));
                AnimAllyHeadShot.Stop();
                AnimAllyHeadShot.Play();

                StartCoroutine(StartTimerToEndAnimation(Txt_AllyHeadShot));

                break;

            case GiveDamageType.allyInstant:
                Txt_AllyInstant.text = damage.ToString();

                StartCoroutine(TrackingPosition(Txt_AllyInstant, targetTr, localPos));
                AnimAllyInstant.Stop();
                AnimAllyInstant.Play();

                StartCoroutine(StartTimerToEndAnimation(Txt_AllyInstant));

                break;

            case GiveDamageType.allyDot:
                Txt_AllyDot.text = damage.ToString();

                StartCoroutine(TrackingPosition(Txt_AllyDot, targetTr, localPos));
                AnimAllyDot.Stop();
                AnimAllyDot.Play();

                StartCoroutine(StartTimerToEndAnimation(Txt_AllyDot));

                break;

            case GiveDamageType.allyWeak:
            // Uses the first slot whose tag image is off. A slot stays busy for about one clip
            // length, so three overlapping ally hits fill slots 0, 1 and 2, and a seventh
            // concurrent hit finds no free slot and shows nothing.
            case GiveDamageType.allyWeakPoint:
                for (int i = 0; i < 6; ++i)
                {
                    if (!Img_WeakTagAlly[i].enabled)
                    {
                        Txt_AllyWeakPoint[i].text = damage.ToString();
                        Img_WeakTagAlly[i].enabled = true;
                        Txt_WeakComboAlly[i].enabled = false;

                        // Looks up the combo of the dealing ally, identified by sourceId, rather
                        // than the combo of the local player.
                        c_BattleWeakCombo combo_ally = Cache.Room.BattleWeakCombo.Find(x => x.userId == sourceId);
                        if (combo_ally != null)
                            Txt_WeakComboAlly[i].text = combo_ally.ComboCount.ToString();

                        // The ally weak-point label is not lifted, while the ally parts and
                        // skill-cancel labels below are raised by one unit.
                        StartCoroutine(TrackingPosition(Txt_AllyWeakPoint[i], targetTr, localPos, Img_WeakTagAlly[i]));
                        AnimAllyWeakPoint[i].Stop();
                        AnimAllyWeakPoint[i].Play();
                        AnimWeakTagAlly[i].Stop();
                        AnimWeakTagAlly[i].Play();

                        StartCoroutine(StartTimerToEndAnimation(Txt_AllyWeakPoint[i], Txt_WeakComboAlly[i], Img_WeakTagAlly[i]));

                        break;
                    }
                }

                break;

            case GiveDamageType.allyDestroyParts:
            // Slot selection works the same way as in the ally weak-point case, keyed on the parts
            // tag images.
            case GiveDamageType.allyPartsPoint:
                for (int i = 0; i < 6; ++i)
                {
                    if (!Img_PartsTagAlly[i].enabled)
                    {
                        Txt_AllyPartsPoint[i].text = damage.ToString();
                        Img_PartsTagAlly[i].enabled = true;

                        Vector3 addPos5 = new Vector3(localPos.x, localPos.y + 1.0f, localPos.z);

                        StartCoroutine(TrackingPosition(Txt_AllyPartsPoint[i], targetTr, addPos5, Img_PartsTagAlly[i]));
                        AnimAllyPartsPoint[i].Stop();
                        AnimAllyPartsPoint[i].Play();
                        AnimPartsTagAlly[i].Stop();
                        AnimPartsTagAlly[i].Play();

                        StartCoroutine(StartTimerToEndAnimation(Txt_AllyPartsPoint[i], null, Img_PartsTagAlly[i]));

                        break;
                    }
                }

                break;

            case GiveDamageType.allySkillstep:
            // Slot selection works the same way as in the ally weak-point case, keyed on the
            // skill-cancel tag images.
            case GiveDamageType.allySkillCancelPoint:
                for (int i = 0; i < 6; ++i)
                {
                    if (!Img_SkillCancelTagAlly[i].enabled)
                    {
                        Txt_AllySkillCancelPoint[i].text = damage.ToString();
                        Img_SkillCancelTagAlly[i].enabled = true;

                        Vector3 addPos6 = new Vector3(localPos.x, localPos.y + 1.0f, localPos.z);

                        StartCoroutine(TrackingPosition(Txt_AllySkillCancelPoint[i], targetTr, addPos6, Img_SkillCancelTagAlly[i]));
                        AnimAllySkillCancelPoint[i].Stop();
                        AnimAllySkillCancelPoint[i].Play();
                        AnimSkillCancelTagAlly[i].Stop();
                        AnimSkillCancelTagAlly[i].Play();

                        StartCoroutine(StartTimerToEndAnimation(Txt_AllySkillCancelPoint[i], null, Img_SkillCancelTagAlly[i]));

                        break;
                    }
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Projects a world point to pixels measured from the bottom-left, then shifts the origin to
    /// the screen centre. On a 1920x1080 screen, a point at (1200, 700) becomes (240, 160). Integer
    /// division halves odd sizes downward. Depth is zeroed, so a target behind the camera still
    /// yields an x and y that the callers apply.
    /// </summary>
    public Vector3 ConvertWorldPosToScreenPos(Camera cam, Vector3 targetPos)
    {
        Vector3 screenPos = cam.WorldToScreenPoint(targetPos);

        screenPos.x -= Screen.width / 2;
        screenPos.y -= Screen.height / 2;
        screenPos.z = 0;

        return screenPos;
    }

    #region 참조카운트

    /// <summary>
    /// Only Text components registered in Start are counted; an unknown Text is silently ignored.
    /// </summary>
    void IncRefCount(Text comp)
    {
        int value = 0;
        if (DictRefTextShowCount.TryGetValue(comp, out value))
            DictRefTextShowCount[comp] = ++value;
    }

    /// <summary>
    /// There is no floor at zero, so an extra decrement would make the count negative.
    /// </summary>
    void DecRefCount(Text comp)
    {
        int value = 0;
        if (DictRefTextShowCount.TryGetValue(comp, out value))
            DictRefTextShowCount[comp] = --value;
    }

    /// <summary>
    /// Returns -1 for an unregistered Text, so the timer never reaches zero for it and never hides
    /// it.
    /// </summary>
    int GetRefCount(Text comp)
    {
        int value = 0;
        if (DictRefTextShowCount.TryGetValue(comp, out value))
            return value;
        return -1;
    }

    #endregion

    #region 헤드샷 콤보 참조카운트

    /// <summary>
    /// Only indexes seeded in Start, from 0 to the image count minus one, are counted.
    /// </summary>
    void IncRefCountCombo(int index)
    {
        int value = 0;
        if (DictRefHeadShotShowCount.TryGetValue(index, out value))
            DictRefHeadShotShowCount[index] = ++value;
    }

    void DecRefCountCombo(int index)
    {
        int value = 0;
        if (DictRefHeadShotShowCount.TryGetValue(index, out value))
            DictRefHeadShotShowCount[index] = --value;
    }

    /// <summary>
    /// Returns -1 for an unseeded index, which keeps the combo timer from hiding anything for it.
    /// </summary>
    int GetRefCountCombo(int index)
    {
        int value = 0;
        if (DictRefHeadShotShowCount.TryGetValue(index, out value))
            return value;
        return -1;
    }

    #endregion
}
