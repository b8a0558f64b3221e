/*
 * Loading overlay that is kept in the scene and reused, since closing only hides it. SetDelay
 * shows the view with its visible children switched off, and FixedUpdate turns them back on after
 * the delay, so brief loads show nothing. TurnOnLabel reveals the reconnect label, and every close
 * or hide turns it off again.
 */
using UnityEngine;

public class LoadingView : BaseDialog
{
    public LocaleConvert ReconnectLabel;
    public UISpriteAnimation spriteAnim;

    private float checkTime;
    private float fWattingTime = 0.2f;
    private bool isWatting;
    /// <summary>
    /// Children that SetDelay switched off and that FixedUpdate must switch back on.
    /// </summary>
    private readonly System.Collections.Generic.List<GameObject> hiddenChildren = new System.Collections.Generic.List<GameObject>();

    public override EPopUpType Type { get { return EPopUpType.LoadingView; } }

    private void Awake()
    {
        ReconnectLabel.gameObject.SetActive(false);
    }

    public override void Show()
    {
        base.Show();
    }

    public override void OnClose()
    {
        // Closing only hides, so the scene's one loading view can be shown again for the next load.
        ReconnectLabel.gameObject.SetActive(false);
        mIsShow = false;
        NGUITools.SetActive(gameObject, false);
    }

    public override void OnHide()
    {
        ReconnectLabel.gameObject.SetActive(false);
        base.OnHide();
    }

    public void TurnOnLabel()
    {
        ReconnectLabel.gameObject.SetActive(true);
    }

    public void SetDelay(float time)
    {
        checkTime = 0;
        fWattingTime = time;
        // Children are collected only when no delay is running. A second call while waiting
        // therefore only restarts the timer and keeps the first list, because collecting again
        // would find those children already inactive.
        if (!isWatting)
        {
            hiddenChildren.Clear();
            foreach (Transform child in transform)
            {
                if (child.gameObject.activeSelf)
                {
                    hiddenChildren.Add(child.gameObject);
                    child.gameObject.SetActive(false);
                }
            }
        }
        isWatting = true;
        gameObject.SetActive(true);
    }

    void FixedUpdate()
    {
        if (isWatting)
        {
            // After SetDelay(0.5), the children return on the first tick at which more than 0.5
            // seconds have built up. Inside FixedUpdate, Time.deltaTime gives the fixed time step.
            if (checkTime > fWattingTime)
            {
                isWatting = false;
                checkTime = 0;
                foreach (GameObject child in hiddenChildren)
                {
                    if (child != null)
                        child.SetActive(true);
                }
                hiddenChildren.Clear();
            }
            checkTime += Time.deltaTime;
        }
    }
}
