/*
 * Tabbed form that builds each tab's content on demand and switches between tabs in a coroutine
 * behind a loading view. Show starts a cache of null tab slots and reselects the last tab index.
 * Selecting a tab creates its content through MakeTab the first time. The coroutine then shows
 * that tab, hides the rest and calls OnSelect before lifting the fade and loading view.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class AsyncBaseTabForm : BaseForm
{
    public UIToggle[]   toggles;
    /// <summary>
    /// One slot per prefab, filled lazily; null means that tab has not been built yet.
    /// </summary>
    protected BaseTab[] TabControls;
    public string[]     TabPrefabs;
    public Transform    TabRoot;

    bool  isShow = false;
    /// <summary>
    /// Called right after a tab is first built, with its index, so derived forms can set up the new
    /// tab.
    /// </summary>
    protected Action<int> OnCompleteMakeTab;
    /// <summary>
    /// The last selected index survives Show calls, so reopening the form returns to the same tab.
    /// </summary>
    protected int currentType = 0;

    public override void Show()
    {
        base.Show();

        // The fade set here is lifted at the end of SelectTab_Corutine.
        rootMain.ScreenFade(true, 0f);
        isShow = true;
        if (Style == E_STYLE.POPUP)
        {
            rootMain.ShowShadow(true, 0.2f);
            BaseForm.TweenPlay(gameObject);
        }

        if (TabPrefabs.Length > 0 && TabControls == null)
        {
            // The tab cache is built on the first Show and kept, so tabs made earlier are
            // reused when selected again.
            TabControls = new BaseTab[TabPrefabs.Length];
            for (int i = 0; i < TabPrefabs.Length; i++)
            {
                TabControls[i] = null;
            }
        }

        StartCoroutine(SelectTab_Corutine(currentType));
    }

    public override void OnClose()
    {
        if (Style == E_STYLE.POPUP)
        {
            rootMain.ShowShadow(false, 0.2f);
            // For popups, base.OnClose does not destroy the object, so DelayHide plays the tweens
            // in reverse and destroys it after 0.5 seconds.
            StartCoroutine(DelayHide(0.5f, gameObject));
        }
        base.OnClose();
    }

    public void OnChangeToggle()
    {
        // The first toggle that is on decides the tab; if none is on, nothing is selected.
        for (int i = 0; i < toggles.Length; i++)
        {
            if (toggles[i].value == true)
            {
                StartCoroutine(SelectTab_Corutine(i));
                break;
            }
        }
    }

    public void UpdateData()
    {
        // TabControls must exist, which needs at least one prefab and a prior Show.
        if (TabControls[currentType] != null)
        {
            TabControls[currentType].UpdateData();
        }
    }

    /// <summary>
    /// 상속해서 처리해야됨
    /// </summary>
    protected virtual BaseTab MakeTab(int i)
    {
        // The prefab is loaded from the "newui.assetbundle" bundle under TabRoot, and its local
        // position and scale are reset. The result is null if the object has no BaseTab.
        GameObject tabObject = UIManager.Allocate(TabPrefabs[i], "newui.assetbundle", TabRoot);
        Transform trans = tabObject.GetComponent<Transform>();
        trans.localPosition = Vector3.zero;
        trans.localScale = Vector3.one;
        return tabObject.GetComponent<BaseTab>();
    }

    protected IEnumerator SelectTab_Corutine(int index)
    {
        Singleton<UIManager>.I.ShowLoadingView();
        // Waiting one frame lets the loading view appear before the possibly slow tab
        // construction.
        yield return null;

        currentType = index;
        if (TabPrefabs.Length > 0)
        {
            if (TabControls[index] == null)
            {
                TabControls[index] = MakeTab(index);

                if (OnCompleteMakeTab != null)
                    OnCompleteMakeTab(index);
            }
            yield return null;
        }

        // Tabs are shown or hidden one per frame, and unbuilt slots are skipped.
        for (int i = 0; i < TabControls.Length; i++)
        {
            if (TabControls[i] == null)
                continue;

            if (i == index)
            {
                TabControls[i].Show();
            }
            else
            {
                TabControls[i].Hide();
            }
            yield return null;
        }

        OnSelect();

        yield return null;

        rootMain.ScreenFade(false, 0f);
        Singleton<UIManager>.I.HideLoadingView();

        yield return null;

        isShow = false;
    }

    public void SetToggleChange(int Index)
    {
        for (int i = 0; i < toggles.Length; i++)
        {
            // Exactly the given toggle is switched on. An index outside the toggles still starts
            // the tab coroutine, with all toggles off.
            if (i == Index)
                toggles[i].value = true;
            else
                toggles[i].value = false;
        }
        StartCoroutine(SelectTab_Corutine(Index));
    }

    //toggle 눌렀을때 불리도록
    public virtual void OnSelect() { }
}
