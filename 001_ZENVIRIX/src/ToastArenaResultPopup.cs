/*
 * Arena result toast. InitNewSeasonObject swaps to the new-season object and runs a timed close on
 * the persistent GameManager: it waits one second, reverses the TweenPosition, waits half a second
 * more, then calls OnClose.
 */
using UnityEngine;
using System.Collections;

public class ToastArenaResultPopup : BaseDialog
{
    public GameObject ArenaFinishObject;
    public GameObject ArenaNewSeasonObject;

    private TweenPosition tween;
    private bool isinit = false;

    public UILabel ArenaFinishLabel;

    public override EPopUpType Type
    {
        get
        {
            return EPopUpType.ToastArenaResultPopup;
        }
    }

    public override void Show()
    {
        base.Show();

        // The tween is taken from this GameObject on the first Show and cached. CloseDirect
        // reverses it, so Show must run before InitNewSeasonObject.
        if (tween == null)
            tween = GetComponent<TweenPosition>();
    }

    public override void OnClose()
    {
        base.OnClose();
    }

    public void InitNewSeasonObject()
    {
        ArenaFinishObject.SetActive(false);
        ArenaNewSeasonObject.SetActive(true);

        UnitySingletonPersistent<GameManager>.Instance.StartCoroutine(CloseDirect());
    }

    IEnumerator DirectTimer()
    {
        yield return new WaitForSeconds(1f);

        tween.PlayReverse();
    }

    IEnumerator CloseDirect()
    {
        yield return new WaitForSeconds(1f);

        tween.PlayReverse();

        yield return new WaitForSeconds(0.5f);

        OnClose();
    }
}
