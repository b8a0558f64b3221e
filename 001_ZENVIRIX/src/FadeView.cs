/*
 * Full-screen fade dialog: Show plays the fade-in tween, OnFadeClose plays the fade-out, and
 * AfterFadeOut hides both tweens and the dialog.
 */
using UnityEngine;

public class FadeView : BaseDialog
{
    [SerializeField]
    private TweenColor _FadeIn;
    [SerializeField]
    private TweenColor _FadeOut;

    /// <summary>
    /// Run by AfterFadeIn; when it is null, nothing runs.
    /// </summary>
    public System.Action _afterFadeIn = null;

    public override EPopUpType Type { get { return EPopUpType.FadeView; } }

    public override void Show()
    {
        base.Show();

        // Rewinds the tween so that each Show fades from the start, and turns the fade-out object
        // off so an earlier fade-out cannot overlap.
        _FadeIn.ResetToBeginningPlay(true);
        _FadeIn.gameObject.SetActive(true);
        _FadeOut.gameObject.SetActive(false);
    }

    /// <summary>
    /// Closing only hides the dialog through OnHide, as AfterFadeOut does.
    /// </summary>
    public override void OnClose()
    {
        base.OnHide();
    }

    public float GetFadeInTime()
    {
        return _FadeIn.duration;
    }

    public float GetFadeOutTime()
    {
        return _FadeOut.duration;
    }

    public void OnFadeClose()
    {
        _FadeOut.ResetToBeginningPlay(true);
        _FadeOut.gameObject.SetActive(true);
    }

    public void AfterFadeIn()
    {
        if (_afterFadeIn != null) _afterFadeIn();
    }

    public void AfterFadeOut()
    {
        _FadeIn.gameObject.SetActive(false);
        _FadeOut.gameObject.SetActive(false);
        base.OnHide();
    }
}
