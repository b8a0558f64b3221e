/*
 * Sequences start-up splash screens and raises IsSplashFinish when they end. StartSplash
 * optionally waits, then starts the Kakao splash in Korea or the intro step otherwise. Each
 * splash's end callback hides its panel and calls RunSplash for the next step, so every chain ends
 * at Intro, whose callback sets the finish flag.
 */
using UnityEngine;
using System;
using System.Collections;

public class SplashController : MonoBehaviour {
    public bool IsSplashFinish { get; private set; }

    [SerializeField] UIRoot m_Root;
    [SerializeField] IntroVideoManager m_IntroVideoPanel = null;
    [SerializeField] KakaoSplash m_KakaoSplash = null;
    [SerializeField] ChinaSplash m_ChinaNotice = null;

    bool showIntro;

    void Awake()
    {
        IsSplashFinish = false;
        // The intro video plays only while the stored IntroVideoPlayed value is 0, which is also
        // the default when the key is absent.
        showIntro = PlayerPrefs.GetInt("IntroVideoPlayed", 0) == 0;
    }

    /// <summary>
    /// Splash: 스플래시 타입
    /// </summary>
    public void RunSplash(eSplashType type)
    {
        switch (type)
        {
            case eSplashType.Four33Splash:
                break;
            case eSplashType.KakaoSplash:
                // The Kakao splash fits the UI root to height; kakaoSplashEndCallback switches
                // back to width fitting.
                m_Root.fitWidth = false;
                m_Root.fitHeight = true;
                m_KakaoSplash.gameObject.SetActive(true);
                m_KakaoSplash.PlaySplash(kakaoSplashEndCallback);
                break;
            case eSplashType.Intro:
                // When the intro is skipped, the end callback runs at once, so IsSplashFinish is
                // set within this call.
                if (showIntro)
                {
                    m_IntroVideoPanel.gameObject.SetActive(true);
                    // Finishing waits for IntroVideoManager to invoke this EndCallback.
                    m_IntroVideoPanel.EndCallback = intorEndCallback;
                }
                else
                {
                    intorEndCallback();
                }
                break;
                case eSplashType.ChinaNotice:
                m_ChinaNotice.gameObject.SetActive(true);
                m_ChinaNotice.PlaySplash();
                m_ChinaNotice.EndCallback = ChinaEndCallback;
                break;
        }
    }

    /// <summary>
    /// 첫 시작할때 Splash 진행
    /// </summary>
    public IEnumerator StartSplash()
    {
        if (Singleton<OptionInfo>.I.IsKorea || showIntro)
        {
            // For example, outside Korea with the intro already played, there is no wait, and
            // Intro finishes immediately.
            yield return new WaitForSeconds(0.4f);
        }

        if (Singleton<OptionInfo>.I.IsKorea)
        {
            RunSplash(eSplashType.KakaoSplash);
        }
        else
        {
            RunSplash(eSplashType.Intro);
        }
    }

    IEnumerator playMovie(string path, Color backColor, Action callback)
    {
        Handheld.PlayFullScreenMovie(path, backColor, FullScreenMovieControlMode.Hidden, FullScreenMovieScalingMode.AspectFit);
        // Two end-of-frame waits separate the full-screen movie call from the callback.
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();
        if (callback != null)
        {
            callback();
        }
    }

    void kakaoSplashEndCallback()
    {
        m_Root.fitWidth = true;
        m_Root.fitHeight = false;
        m_KakaoSplash.gameObject.SetActive(false);
        RunSplash(eSplashType.Intro);
    }

    void four33SplashEndCallback()
    {
        RunSplash(eSplashType.Intro);
    }

    void ChinaEndCallback()
    {
        m_ChinaNotice.gameObject.SetActive(false);
        RunSplash(eSplashType.Intro);
    }

    void intorEndCallback()
    {
        m_IntroVideoPanel.gameObject.SetActive(false);
        finishSplash();
    }
    
    void finishSplash()
    {
        IsSplashFinish = true;
    }
}
