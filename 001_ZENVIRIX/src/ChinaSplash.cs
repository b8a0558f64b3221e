using System;
using UnityEngine;

// Token: 0x0200032F RID: 815
public class ChinaSplash : MonoBehaviour
{
    // Token: 0x0600180F RID: 6159 RVA: 0x0014E00C File Offset: 0x0014E00C
    public void PlaySplash()
    {
        // Only the health notice plays. LogoSplash is never reached from here.
        this.NoticeSplash();
    }

    // Token: 0x06001810 RID: 6160 RVA: 0x0014E014 File Offset: 0x0014E014
    private void LogoSplash()
    {
        this.ChinaHelthNotice.gameObject.SetActive(false);
        this.ChinaLogo.gameObject.SetActive(true);
        // onFinished is appended to, not replaced, so each call adds one more callback to the
        // tween.
        this.ChinaLogo.onFinished.Add(new EventDelegate(new EventDelegate.Callback(this.NoticeSplash)));
    }

    // Token: 0x06001811 RID: 6161 RVA: 0x0014E070 File Offset: 0x0014E070
    private void NoticeSplash()
    {
        this.ChinaLogo.gameObject.SetActive(false);
        this.ChinaHelthNotice.gameObject.SetActive(true);
        // EndSplash runs once the notice fade finishes. Calling NoticeSplash twice would run
        // EndSplash twice.
        this.ChinaHelthNotice.onFinished.Add(new EventDelegate(new EventDelegate.Callback(this.EndSplash)));
    }

    // Token: 0x06001812 RID: 6162 RVA: 0x0014E0CC File Offset: 0x0014E0CC
    public void EndSplash()
    {
        this.ChinaHelthNotice.gameObject.SetActive(false);
        // The end callback is optional, and with no handler the splash just hides.
        if (this.EndCallback != null)
        {
            this.EndCallback();
        }
    }

    // Token: 0x04002308 RID: 8968
    [SerializeField]
    private TweenAlpha ChinaLogo;

    // Token: 0x04002309 RID: 8969
    [SerializeField]
    private TweenAlpha ChinaHelthNotice;

    // Token: 0x0400230A RID: 8970
    [NonSerialized]
    public Action EndCallback;
}
