/*
 * Sets the alpha of the UIWidget on this object from a zoom rate, so a center-focus overlay fades
 * in while aiming. The overlay starts hidden and inactive, and ResetCenterFocus hides it again.
 */
using UnityEngine;

public class AimZoomCenterFocus : MonoBehaviour
{
    private const float crossBowAlphaOffset = 0.7f;

    private UIWidget centerFocus;
    private float resetPlayingDelayTime = 0.0f;
    private bool isResetPlaying = false;

    public float resetTime = 1f;

    void Awake()
    {
        centerFocus = transform.GetComponent<UIWidget>();

        centerFocus.alpha = 0f;
        NGUITools.SetActive(centerFocus.gameObject, false);
    }

    public bool IsResetPlaying()
    {
        return isResetPlaying;
    }

    public void SetZoomRate(float zoomRate, bool isCrossBow = false)
    {
        // At quality setting 0 this makes no alpha or activation change at all.
        if (Singleton<OptionInfo>.I.Quality == 0)
        {
            return;
        }

        if (centerFocus.gameObject.activeSelf == false && zoomRate != 0f)
            NGUITools.SetActive(centerFocus.gameObject, true);

        if (IsResetPlaying() == false)
        {
            centerFocus.alpha = zoomRate;
            if (isCrossBow)
            {
                // A crossbow gets 70% of the zoom rate, so a zoomRate of 1 gives an alpha of 0.7.
                centerFocus.alpha *= crossBowAlphaOffset;
            }
        }
    }

    public void ResetCenterFocus()
    {
        centerFocus.alpha = 0f;
        resetPlayingDelayTime = resetTime;
        NGUITools.SetActive(centerFocus.gameObject, false);
    }
}
