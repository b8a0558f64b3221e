/*
 * Plays a hit marker that shows a result image, a combo count and a damage number. PlayAnimation
 * restarts every tweener on tweensObj and hooks the first one's finish to onFinish. onFinish hides
 * that object and clears IsPlaying, so callers can check whether the marker is free. getImagePath
 * maps the HitPoint to a base image name, and both the texture and its "_a" alpha companion load
 * from that name.
 */
using UnityEngine;

public class Battle_AttackPointTexture : MonoBehaviour
{
    [SerializeField]
    private GameObject tweensObj;
    [SerializeField]
    private GameUITexture uiTexture;
    [SerializeField]
    private TweenAlpha countTween;
    [SerializeField]
    private TweenAlpha damageTween;
    [SerializeField]
    private UILabel countLabel;
    [SerializeField]
    private UILabel damageLabel;

    private const string IMAGE_HIT = "battle_font_Hit";
    private const string IMAGE_MISS = "battle_font_Miss";
    private const string IMAGE_WEAKCOMBO = "battle_font_WeakCombo";
    private const string IMAGE_SKILLCANCEL = "battle_font_SkillCancel";
    private const string IMAGE_PARTHIT = "battle_font_PartHit";

    public bool IsPlaying { get; private set; }

    private UITweener[] tweens;

    public void PlayAnimation(HitPoint hitPoint, int count, int damage)
    {
        this.IsPlaying = true;

        // The tweeners are fetched on the first play and cached for every later play.
        if (tweens == null)
            tweens = tweensObj.GetComponents<UITweener>();

        for (int i = 0; i < tweens.Length; i++)
        {
            // Only the first tweener is activated and given the finish callback, so its end alone
            // decides when IsPlaying turns false. onFinish clears that callback so it does not
            // pile up across plays.
            if (i == 0)
            {
                tweens[i].gameObject.SetActive(true);
                tweens[i].onFinished.Add(new EventDelegate(this, "onFinish"));
            }

            tweens[i].ResetToBeginningPlay(true);    
        }

        uiTexture.mainTexture = LocalSwitch.GetImage(getImagePath(hitPoint));
        uiTexture.alphaTexture = LocalSwitch.GetImage(getImagePath(hitPoint) + "_a");

        // A count of zero or below shows an empty label, so 3 shows "3" and 0 shows nothing.
        countLabel.text = count > 0 ? count.ToString() : string.Empty;

        string strDamage = damage.ToString();
        damageLabel.text = strDamage;

        countTween.ResetToBeginningPlay(true);
        damageTween.ResetToBeginningPlay(true);
    }

    private void onFinish()
    {
        if (tweens != null && tweens.Length > 0)
        {
            tweens[0].onFinished.Clear();
            tweens[0].gameObject.SetActive(false);
        }

        this.IsPlaying = false;
    }

    private string getImagePath(HitPoint hitPoint)
    {
        string path = string.Empty;

        switch (hitPoint)
        {
            case HitPoint.DestroyParts1:
            case HitPoint.DestroyParts2:
            case HitPoint.DestroyParts3:
            case HitPoint.DestroyParts4:
            case HitPoint.DestroyParts5:
                path = IMAGE_PARTHIT;
                break;

            case HitPoint.MissTopLeft:
            case HitPoint.MissTopRight:
            case HitPoint.MissBottomLeft:
            case HitPoint.MissBottomRight:
                path = IMAGE_MISS;
                break;

            case HitPoint.SkillCancelPoint:
                path = IMAGE_SKILLCANCEL;
                break;

            case HitPoint.WeakPoint:
                path = IMAGE_WEAKCOMBO;
                break;

            // Any HitPoint not listed above falls back to the plain hit image.
            default:
                path = IMAGE_HIT;
                break;
        }

        return path;
    }
}
