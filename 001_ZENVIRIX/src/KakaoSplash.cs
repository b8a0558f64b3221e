using System;
using UnityEngine;

// Token: 0x0200032E RID: 814
public class KakaoSplash : MonoBehaviour
{
    // Token: 0x06001809 RID: 6153 RVA: 0x0014DEC0 File Offset: 0x0014DEC0
    public void PlaySplash(Action callback)
    {
        // The end callback is stored here, but this class never calls EndSplash itself, so the
        // tween or scene must call it.
        this.EndCallback = callback;
        this.KakaoLogo.gameObject.SetActive(true);
    }

    // Token: 0x0600180A RID: 6154 RVA: 0x0014DEE0 File Offset: 0x0014DEE0
    public void EndSplash()
    {
        this.KakaoLogo.gameObject.SetActive(false);
        // A null callback is skipped, so the splash only hides itself.
        if (this.EndCallback != null)
        {
            this.EndCallback();
        }
    }

    // Token: 0x04002306 RID: 8966
    [SerializeField]
    private TweenAlpha KakaoLogo;

    // Token: 0x04002307 RID: 8967
    private Action EndCallback;
}
