/*
 * Base class for UI forms. It covers showing and closing through the scene root, tween playback,
 * helpers that disable and re-enable buttons, and child lookup by name. Show sets the scene root
 * the first time, and OnClose depends on that root. Non-popup forms are destroyed on close, while
 * popup forms are left to their own delayed teardown.
 */
using System;
using UnityEngine;
using System.Collections;

public abstract class BaseForm : MonoBehaviour
{
    public enum E_STYLE
    {
        NORMAL = 0,
        LOBBY,      // sub lobby form에 해당된다.
        MODELBASE,
        POPUP
    };
    /// <summary>
    /// Null until the first Show, which sets it to UIManager.BaseScene.
    /// </summary>
    protected BaseFormScene rootMain;
    public bool showTopBar;
    [SerializeField]
    public UITweener[] tweeners;
    private int nOrder = 1;

    public bool makehistory = true;
    public bool hasFadeEffect = true;

    public virtual E_STYLE Style { get { return E_STYLE.NORMAL; } }

    public virtual EFormType Type { get { return EFormType.MAX; } }

    public int Order { get { return nOrder; } }

    public BaseFormScene Root { get { return rootMain; } }

    public virtual bool IsAccessible(int code = 0)
    {
        return true;
    }

    public Transform DisableButtons(string ignoreName)
    {
        Transform tform = null;
        // GetComponentsInChildren leaves out inactive objects by default, so buttons under
        // inactive children keep their state.
        UIButton[] buttons = GetComponentsInChildren<UIButton>();
        foreach (UIButton button in buttons)
        {
            // Every button whose name contains ignoreName stays enabled; the transform of the last
            // such button found is returned, or null if none matches.
            if (button.name.IndexOf(ignoreName) != -1)
            {
                tform = button.transform;
            }
            else
            {
                button.enabled = false;
            }
        }

        return tform;
    }

    public void ResetButtonAccess()
    {
        UIButton[] buttons = GetComponentsInChildren<UIButton>();
        for (int i = 0; i < buttons.Length; i++)
        {
            buttons[i].enabled = true;
        }
    }

    public virtual bool OnBack()
    {
        return true;
    }
    public virtual void Show()
    {
        NGUITools.SetActive(gameObject, true);
        ShowForm();
    }
    public virtual void OnClose()
    {
        // Requires a prior Show, since rootMain is only set there.
        rootMain.OnClose();
        if (Style != E_STYLE.POPUP)
        {
            // Popups are not destroyed here; derived forms such as AsyncBaseTabForm destroy them
            // later through DelayHide.
            NGUITools.DestroyImmediate(gameObject);
        }
    }
    private void ShowForm()
    {
        if (rootMain == null)
        {
            rootMain = UIManager.BaseScene;
        }
        rootMain.LanguageConvert(gameObject);
    }

    public void ShowTween()
    {
        // Popups skip the tween reset here and only hide the loading view.
        if (Style == E_STYLE.POPUP)
        {
            Singleton<UIManager>.I.HideLoadingView();
            return;
        }

        Transform thisTransform = GetComponent<Transform>();
        if (thisTransform != null)
        {
            thisTransform.localPosition = Vector3.zero;
            thisTransform.localScale = Vector3.one;
        }

        if(tweeners.Length == 0)
            return;

        // Each tween is rewound first, so replaying always starts from the beginning state.
        foreach (UITweener tweenp in tweeners)
        {
            tweenp.ResetToBeginning();
            tweenp.PlayForward();
        }
    }

    /// <summary>
    /// 객체가 가지고있는 UITweeners 컴포넌트의 PlayForward
    /// </summary>
    /// <param name="go">게임오브젝트</param>
    /// <returns>Tween이 있는 객체면 true 리턴</returns>
    public static bool TweenPlay(GameObject go)
    {
        go.SetActive(true);
        // Only tweeners on go itself are played, not those on its children.
        UITweener[] tweeners = go.GetComponents<UITweener>();

        foreach (UITweener tweenp in tweeners)
        {
            tweenp.PlayForward();
        }

        return tweeners.Length > 0 ? true : false;
    }

    /// <summary>
    /// Tween이 있는 go를 delay 후 Destroy
    /// </summary>
    /// <param name="delay">시간 딜레이</param>
    /// <param name="go">객체</param>
    public IEnumerator DelayHide(float delay, GameObject go)
    {
        // GetComponentsInChildren includes go itself, so its own tweeners reverse too.
        UITweener[] tws = go.GetComponentsInChildren<UITweener>();

        foreach (UITweener tw in tws)
        {
            tw.PlayReverse();
        }

        yield return new WaitForSeconds(delay);

        // The object is destroyed after the delay whether or not the tweens have finished.
        NGUITools.DestroyImmediate(go);
    }

    public static GameObject GetChildObj(GameObject source, string strName)
    {
        // The search includes source itself and returns the first exact, case-sensitive name
        // match, or null.
        Transform[] trans = source.GetComponentsInChildren<Transform>();
        GameObject searchObj = null;
        foreach (Transform tran in trans)
        {
            if (tran.name == strName)
            {
                searchObj = tran.gameObject;
                break;
            }
        }
        return searchObj;
    }

    protected virtual void OnNetworkException(NetworkPolicyType type)
    {
    }
}
