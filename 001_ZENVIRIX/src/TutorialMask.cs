/*
 * Lays a full-screen mask prefab over the UI and moves target objects under ButtonParent,
 * recording each original parent at the same index in a parallel list. One CreateMask overload
 * masks a single button and can clip a hole at its collider; the other takes a MaskObjectList of
 * buttons, event listeners, scroll panels or scroll items and blocks other buttons. Targets are
 * deactivated when moved, and Update turns them back on. A click on a target, or a screen touch
 * when TouchNext is set, calls DestoryMask, which restores parents, handlers, panels and button
 * blocks, destroys the mask and then runs the stored callback.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class TutorialMask : MonoBehaviour
{
    private const int ScreenWidth = 1280;
    private const int ScreenHeight = 720;
    [SerializeField]
    private UIMaskTexture maskTexture;
    [SerializeField]
    private Transform ButtonParent;
    [SerializeField]
    private UIButton TouchButton;

    /// <summary>
    /// Set from MaskObjectList.TouchNext; when false, OnScreenTouch does nothing.
    /// </summary>
    private bool ScreenTouch = false;
    private int CurIndex = 0;

    private System.Action OnDestoryCallback;

    /// <summary>
    /// A single slot for one panel's original values; each CopyPanelDepth call overwrites it, and
    /// DestoryMask resets it to 0 after restoring.
    /// </summary>
    private int CachedSortingOrder = 0;
    private int CachedDepth = 0;

    /// <summary>
    /// Index-aligned with targetButtonParents: DestoryMask returns targetObjects[i] to
    /// targetButtonParents[i], so both lists must be added to together.
    /// </summary>
    private List<GameObject> targetObjects = new List<GameObject>();
    private List<Transform> targetButtonParents = new List<Transform>();
    /// <summary>
    /// Scroll panels disabled for a scroll-item target; they are re-enabled and the list is cleared
    /// in DestoryMask.
    /// </summary>
    private List<UIDraggablePanel2> disabledItemPanels = new List<UIDraggablePanel2>();

    public static TutorialMask CreateMask(UIButton button, bool isButtonBlock = false, bool isMask = false)
    {
        TutorialMask mask = null;
        GameObject go = null;

        go = GameObjectAllocator.ResAllocate("Prefab/UI/TutorialMask", UIManager.BaseScene.currentForm.transform);
        mask = go.GetComponent<TutorialMask>();

        mask.Initialize(button, isButtonBlock, isMask);

        return mask;
    }

    /// <summary>
    /// Appends to the target lists without clearing them.
    /// </summary>
    public void Initialize(UIButton button, bool isButtonBlock, bool isMask)
    {
        targetObjects.Add(button.gameObject);

        maskTexture.Update();

        if (isButtonBlock)
        {
            // The block is lifted by the RelieveButtonBlock handler when the button is clicked;
            // DestoryMask removes that handler again.
            UIManager.BaseScene.GetButtonAndBlock<UIButton>(button.name);
            button.onClick.Add(new EventDelegate(UIManager.BaseScene.RelieveButtonBlock<UIButton>));
        }

        if (isMask)
        {
            // The collider's position relative to BaseScene is divided by the scene's x scale,
            // then moved by half the mask size and back by half the collider size plus its center.
            // With a 1280x720 mask, offset (100, 50), scale 1, size 200x80 and center 0, this
            // gives x = 100+640-100 = 640, y = 50+360-40 = 370 and the rect (640, 370, 200, 80).
            BoxCollider targetBoxCollider = targetObjects[0].GetComponent<BoxCollider>();
            Vector3 targetPosY = targetBoxCollider.transform.position - UIManager.BaseScene.transform.position;
            targetPosY /= UIManager.BaseScene.transform.localScale.x;
            targetPosY.x += maskTexture.width * 0.5f - targetBoxCollider.size.x * 0.5f
                + targetBoxCollider.center.x;
            targetPosY.y += maskTexture.height * 0.5f - targetBoxCollider.size.y * 0.5f
                + targetBoxCollider.center.y;

            maskTexture.ClipRect = new Rect(
                targetPosY.x,
                targetPosY.y,
                targetBoxCollider.size.x,
                targetBoxCollider.size.y);
        }
        else
        {
            maskTexture.ClipRect = new Rect(-10, -10, 1, 1);
        }

        // A click on the button tears the mask down through DestoryMask.
        button.onClick.Add(new EventDelegate(OnDestroyMask));

        // 조작된 버튼의 부모를 저장하고, 마스크의 버튼 부모로 전환합니다.
        targetButtonParents.Add(button.transform.parent);

        // worldPositionStays is true, so the button keeps its screen position under ButtonParent;
        // it is inactive until the next Update.
        button.transform.SetParent(ButtonParent, true);
        button.gameObject.SetActive(false);
    }
    public static TutorialMask CreateMask(MaskObjectList maskObjects, System.Action destory)
    {
        TutorialMask mask = null;
        GameObject go = null;

        // Unlike the single-button overload, this mask is parented to BaseScene rather than the
        // current form, and no clip hole is cut.
        go = GameObjectAllocator.ResAllocate("Prefab/UI/TutorialMask", UIManager.BaseScene.transform);
        mask = go.GetComponent<TutorialMask>();

        mask.maskTexture.ClipRect = new Rect(-10, -10, 1, 1);

        mask.OnDestoryCallback = destory;

        mask.CurIndex = 0;

        mask.SetMaksObjectList(maskObjects);

        return mask;
    }

    public void SetMaksObjectList(MaskObjectList maskObjects)
    {
        // disabledItemPanels is not cleared here, so panels disabled by an earlier list are still
        // re-enabled in DestoryMask.
        targetObjects.Clear();
        targetButtonParents.Clear();

        if (maskObjects.TouchNext == false)
        {
            ScreenTouch = false;
        }
        else
        {
            ScreenTouch = true;
        }
        UIManager.BaseScene.GetButtonAndBlock<UIButton>("TutorialMaskScreenButton");
        UIManager.BaseScene.GetButtonAndBlock<UIToggle>(string.Empty);
        int index = 0;
        foreach (var current in maskObjects.objs)
        {
            GameObject targetGameObject = current.Obj;


            // A scroll item takes precedence over a scroll panel. Obj must carry a
            // UIDraggablePanel2 and ScrollItemIndex must be inside ItemList. For a scroll panel,
            // the panel itself becomes the target, drawn at ButtonParent's depth.
            if (current.IsScrollPanel || current.IsScrollItem)
            {
                var panel = current.Obj.GetComponent<UIDraggablePanel2>();
                panel.enabled = false;
                if (current.IsScrollItem)
                {
                    targetGameObject = panel.ItemList[current.ScrollItemIndex].Target;
                    disabledItemPanels.Add(panel);
                }
                else
                {
                    CopyPanelDepth(panel.gameObject.GetComponent<UIPanel>());
                    targetGameObject = panel.gameObject;
                }
            }
            if (current.IsButtonBlock)
            {
                // targetGameObject may already be a scroll item or panel here, so the button is
                // searched for on that object.
                UIButton maskButton = GetUIButton(targetGameObject, current.ButtonName);
                if (maskButton != null)
                {
                    targetGameObject = maskButton.gameObject;
                    UIManager.BaseScene.SetButtonEnable<UIButton>(maskButton.name);
                    UIManager.BaseScene.SetButtonEnable<UIToggle>(maskButton.name);
                    QuestHelper.ShowIndicator(maskButton);

                    //스토리 진행도 튜토리얼에서 버튼을 누르는 즉시 UI와 제어권이 넘어가는 현상 발생으로 인해 마스크 종료 이벤트 추가함.
                    maskButton.onClick.Add(new EventDelegate(OnDestroyMask));
                    // Reverse flips the whole list: [A, B, OnDestroyMask] becomes [OnDestroyMask,
                    // B, A], so the mask handler runs first and the original handlers run in the
                    // opposite order.
                    maskButton.onClick.Reverse();
                }

                // Checked on the button's object when one was found, otherwise on the current
                // target.
                UIEventListener evt = GetUIEventListener(targetGameObject);
                if(evt != null)
                {
                    targetGameObject = evt.gameObject;
                    QuestHelper.ShowIndicator(evt);
                    UIManager.BaseScene.GetButtonAndBlock<UIButton>(string.Empty);
                    UIManager.BaseScene.GetButtonAndBlock<UIToggle>(string.Empty);

                    evt.onClick += OnDestroyMaskWithParam;

                }
            }



            targetObjects.Add(targetGameObject);
            // 조작된 버튼의 부모를 저장하고, 마스크의 버튼 부모로 전환합니다.
            targetButtonParents.Add(targetGameObject.transform.parent);

            // The one-argument SetParent keeps world position, as in Initialize.
            targetGameObject.transform.SetParent(ButtonParent);
            targetGameObject.gameObject.SetActive(false);


            index++;
        }
    }

    public void CopyPanelDepth(UIPanel copyToPanel)
    {
        if(copyToPanel == null)
        {
            return;
        }
        // Original values are saved first so DestoryMask can put them back; ButtonParent must
        // carry a UIPanel.
        CachedSortingOrder = copyToPanel.sortingOrder;
        CachedDepth = copyToPanel.depth;

        UIPanel buttonPanel = ButtonParent.gameObject.GetComponent<UIPanel>();
        copyToPanel.sortingOrder = buttonPanel.sortingOrder;
        copyToPanel.depth = buttonPanel.depth;
    }

    public UIButton GetUIButton(GameObject obj, string buttonName)
    {
        UIButton maskButton = null;
        if(StringUtilEx.IsNullOrEmpty(buttonName)) // 버튼 이름이 생략되면 오브젝트에 바로 달린 버튼을 사용
        {
            maskButton = obj.GetComponent<UIButton>();
        }
        else // 버튼 이름이 들어오면 자식중 이름으로 검색
        {
            // GetComponentsInChildren includes obj itself, skips inactive objects by default, and
            // the first exact name match wins; if none matches, null is returned.
            var buttons = obj.GetComponentsInChildren<UIButton>();

            foreach(var button in buttons)
            {
                if(button.name.Equals(buttonName))
                {
                    maskButton = button;
                    break;
                }
            }
        }

        return maskButton;
    }
    public UIEventListener GetUIEventListener(GameObject obj)
    {
        UIEventListener evt = null;

        evt = obj.GetComponent<UIEventListener>();

        return evt;
    }

    public void OnDestroyMask()
    {
        DestoryMask();
    }
    /// <summary>
    /// Matches the UIEventListener.onClick signature; both arguments are ignored.
    /// </summary>
    public void OnDestroyMaskWithParam(GameObject go, object parameter)
    {
        DestoryMask();
    }
    public void OnScreenTouch()
    {
        if (ScreenTouch == false)
            return;

        DestoryMask();
    }

    public void DestoryMask()
    {
        for (int i = 0; i < targetObjects.Count; ++i)
        {
            // Restores each target with world position kept, using the parent stored at the same
            // index.
            targetObjects[i].transform.SetParent(targetButtonParents[i], true);

            var mousetarget = targetObjects[i].GetComponent<UIButton>();
            if (mousetarget != null)
            {
                mousetarget.onClick.Remove(new EventDelegate(OnDestroyMask));
                mousetarget.onClick.Remove(new EventDelegate(UIManager.BaseScene.RelieveButtonBlock<UIButton>));
            }

            var evtlistener = targetObjects[i].GetComponent<UIEventListener>();
            if (evtlistener != null)
            {
                evtlistener.onClick -= OnDestroyMaskWithParam;
            }

            // Only a target that is itself the scroll panel gets its sorting order and depth
            // restored; panels of scroll items are handled by the loop below.
            var panel = targetObjects[i].GetComponent<UIDraggablePanel2>();
            if (panel != null)
            {
                panel.enabled = true;
                var uipanel = targetObjects[i].GetComponent<UIPanel>();
                uipanel.sortingOrder = CachedSortingOrder;
                uipanel.depth = CachedDepth;

                CachedSortingOrder = 0;
                CachedDepth = 0;
            }
        }

        for (int i = 0; i < disabledItemPanels.Count; ++i)
        {
            disabledItemPanels[i].enabled = true;
        }
        disabledItemPanels.Clear();

        UIManager.BaseScene.RelieveButtonBlock<UIToggle>();
        UIManager.BaseScene.RelieveButtonBlock<UIButton>();

        // Unity destroys the object at the end of the frame, so the callback below still runs;
        // OnDisable then lifts the button blocks again.
        Destroy(gameObject);

        if (OnDestoryCallback != null)
            OnDestoryCallback();
    }

    private void Update()
    {
        for (int i = 0; i < targetObjects.Count; ++i)
        {
            if (targetObjects[i].gameObject.activeSelf == false)
            {
                targetObjects[i].gameObject.SetActive(true);
            }
            // Inside the loop, so with no targets the mask texture is not forced on.
            if (maskTexture.enabled == false)
            {
                maskTexture.enabled = true;
            }
        }
    }

    /// <summary>
    /// Lifts button blocks even when the mask is disabled or destroyed without going through
    /// DestoryMask.
    /// </summary>
    private void OnDisable()
    {
        UIManager.BaseScene.RelieveButtonBlock<UIToggle>();
        UIManager.BaseScene.RelieveButtonBlock<UIButton>();
    }
}
