/*
 * Shows a number as a row of digit sprites, one sprite per digit, each named with a type prefix
 * plus the digit character. The sprite lists and prefixes start empty here, and DamageDisplay does
 * nothing for an empty list. Missing sprites are cloned leftwards from the last one. Each digit
 * fades in with a TweenAlpha, and the ones digit's tween hides cachObj when it ends. Critical and
 * bonus displays also replay their own alpha animations.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIBaseDamageDisplay : MonoBehaviour
{
    public enum DamageType
    {
        NORMAL,
        CRITICAL,
        DOT,
        HEAL
    }

    public GameObject cachObj;
    protected GameObject criticalObj;
    protected TweenAlpha criticalAlphaAni;
    protected GameObject bonusObj;
    protected TweenAlpha bonusAlphaAni;

    private UISprite damageSprite;
    private TweenAlpha alphaTween;
    private GameObject tempObj;
    protected UIDepthControl depthCtrl;

    /// <summary>
    /// Duration given to each digit tween when it is first created; later changes do not reach
    /// existing tweens.
    /// </summary>
    public float m_fDamageAnimationTime = 2f;

    protected string strNomalSpriteName = string.Empty;
    protected string strDotSpriteName   = string.Empty;
    protected string strCriticalSpriteName = string.Empty;
    protected string strHealSpriteName = string.Empty;
    protected string strBonusSpriteName = string.Empty;

    protected List<UISprite> nomalDamageSpriteList = new List<UISprite>();
    protected List<UISprite> criticalSpriteList    = new List<UISprite>();
    protected List<UISprite> dotSpriteList         = new List<UISprite>();
    protected List<UISprite> healSpriteList        = new List<UISprite>();
    protected List<UISprite> bonusSpriteList       = new List<UISprite>();

    private Vector3 spritePos = Vector3.zero;

    public int depthOffset { get; private set; }

    public AnimationCurve alphaAniCurv = AnimationCurve.Linear(0f, 0f, 1f, 1f);

    /// <summary>
    /// Static buffer shared by every instance and by ParseNumber.
    /// </summary>
    private static string damageText = string.Empty;
    /// <summary>
    /// Splits a number into decimal digits, most significant first; 305 gives {3,0,5}. A negative
    /// number throws FormatException when the "-" is parsed.
    /// </summary>
    public static int[] ParseNumber(int damage)
    {
        damageText = damage.ToString();
        int[] nums = new int[damageText.Length];
        for (int i = 0; i < damageText.Length; ++i)
            nums[i] = int.Parse(damageText[i].ToString());
        return nums;
    }

    /// <summary>
    /// Lists run right to left, with index 0 as the ones digit: for 305, sprite 0 gets prefix+"5",
    /// sprite 1 "0" and sprite 2 "3".
    /// </summary>
    private void DamageDisplay(int damage, List<UISprite> damageSpriteList, string spriteName)
    {
        if (damageSpriteList.Count < 1)
            return;

        damageText = damage.ToString();
        int length = damageText.Length;
        // With 5 digits and 3 sprites, two copies of sprite 2 are added, each one sprite width
        // further left.
        if (damageSpriteList.Count < length)
        {
            damageSprite = damageSpriteList[damageSpriteList.Count - 1];
            if (damageSprite != null)
            {
                int width = damageSprite.width;
                int missingCount = length - damageSpriteList.Count;
                spritePos = damageSprite.transform.localPosition;
                for (int i = 0; i < missingCount; i++)
                {
                    tempObj = NGUITools.AddChild(damageSprite.transform.parent.gameObject, damageSprite.gameObject);
                    spritePos.x -= width;
                    tempObj.transform.localPosition = spritePos;
                    damageSpriteList.Add(NGUITools.AddMissingComponent<UISprite>(tempObj));
                }
            }
        }

        for (int i = 0; i < length; i++)
        {
            damageSpriteList[i].enabled = true;
            damageSpriteList[i].spriteName = string.Format("{0}{1}", spriteName, damageText[length - i - 1]);


            // A tween is added once per sprite; only the one added to sprite 0 gets the
            // DamageDisplayEnd callback, and a sprite that already had a TweenAlpha keeps its
            // onFinished.
            alphaTween = damageSpriteList[i].GetComponent<TweenAlpha>();
            if (alphaTween == null)
            {
                alphaTween = AddAlphaAnimation(damageSpriteList[i].gameObject);
                if (i == 0)
                    alphaTween.onFinished = UIUtility.CreateEventDelegate(this, "DamageDisplayEnd");
            }
           
            alphaTween.ResetToBeginningPlay(true);

        }

        // Hides leftover sprites so a shorter number shows no stale digits.
        for (int i = length; i < damageSpriteList.Count; i++)
        {
            damageSpriteList[i].enabled = false;
        }
    }

    /// <summary>
    /// Hides the whole display once the ones digit's fade ends.
    /// </summary>
    public void DamageDisplayEnd()
    {
        cachObj.SetActive(false);
    }

    /// <summary>
    /// Alpha goes from 0 to 1, shaped by alphaAniCurv, which is linear by default.
    /// </summary>
    protected TweenAlpha AddAlphaAnimation(GameObject obj)
    {
        TweenAlpha tween = obj.AddComponent<TweenAlpha>();
        tween.animationCurve = alphaAniCurv;
        tween.duration = m_fDamageAnimationTime;
        tween.from = 0f;
        tween.to = 1f;

        return tween;

    }

    /// <summary>
    /// Chooses sprite list and prefix by type; CRITICAL also replays criticalAlphaAni when sprites
    /// exist.
    /// </summary>
    public void DisplayDamage(int damage, DamageType damageType = DamageType.NORMAL)
    {
        switch(damageType)
        {
            case DamageType.NORMAL:
                DamageDisplay(damage, nomalDamageSpriteList, strNomalSpriteName);
                break;
            case DamageType.DOT:
                DamageDisplay(damage, dotSpriteList, strDotSpriteName);
                break;
            case DamageType.CRITICAL:
                DamageDisplay(damage, criticalSpriteList, strCriticalSpriteName);
                if (criticalSpriteList != null && criticalSpriteList.Count > 0 && criticalAlphaAni != null)
                {
                    criticalAlphaAni.ResetToBeginningPlay(true);
                }
                break;
            case DamageType.HEAL:
                DamageDisplay(damage, healSpriteList, strHealSpriteName);
                break;
        }
    }

	/// <summary> BONUS</summary>
    public void BonusDamageDisplay(int damage)
    {
		// Zero shows no bonus at all.
		if (damage == 0)
		{
			return;
		}

        DamageDisplay(damage, bonusSpriteList, strBonusSpriteName);
        if (bonusSpriteList != null && bonusSpriteList.Count > 0)
        {
            // Index of the leftmost lit digit, capped by list size; for 250 it is 2. The bonus
            // animation is placed one sprite width left of it.
            int idx = damage.ToString().Length;
            idx = Mathf.Min(bonusSpriteList.Count, idx);
            idx--;

            if (bonusAlphaAni != null && idx > -1)
            {
                spritePos = bonusSpriteList[idx].transform.localPosition;
                spritePos.x -= bonusSpriteList[idx].width;
                bonusAlphaAni.transform.localPosition = spritePos;
                bonusAlphaAni.ResetToBeginningPlay(true);
            }
        }



    }

    /// <summary>
    /// The offset is added to depthCtrl.Depth on every call, but depthOffset keeps only the latest
    /// value: calls with 2 then 3 raise depth by 5 while depthOffset reads 3.
    /// </summary>
    public void ChangeDepthOffset(int _depthOffset)
    {
        if (depthCtrl != null)
            depthCtrl.Depth += _depthOffset;

        depthOffset = _depthOffset;
    }

}
