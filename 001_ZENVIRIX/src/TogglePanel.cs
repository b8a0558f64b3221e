/*
 * Shows or hides a panel by playing its tweener forward or in reverse and mirroring the arrow
 * sprite. The visible state is copied into QuestHelper.EnableSlider. While a tween plays,
 * isPlaying blocks further toggles until the tweener's onFinished calls onFinish. A toggle also
 * registers OnToggle as QuestHelper.LobbyTogglepanelCallback when none is set and shows the quest
 * indicator during the MakeFriendArranged quest; OnDestroy clears both values.
 */
using UnityEngine;

public class TogglePanel : MonoBehaviour
{
    public UITweener tweener;
    public UISprite arrow;
    private bool bShow;
    private bool isPlaying;
    public bool IsShow { get { return bShow; } }
    // Use this for initialization
    void Start()
    {
        // The finish delegate is bound by the method name "onFinish", so renaming that method
        // would stop isPlaying from being reset.
        tweener.onFinished = UIUtility.CreateEventDelegate(this, "onFinish");
        QuestHelper.EnableSlider = bShow;
    }

    void OnDestroy()
    {
        QuestHelper.EnableSlider = false;
        QuestHelper.LobbyTogglepanelCallback = null;
    }

    public void OnToggle()
    {
        //재생중일때 무시
        if (isPlaying)
        {
            return;
        }

        if (bShow == true)
        {            
            tweener.PlayReverse();
            // An x scale of -1 mirrors the arrow while the panel is hidden.
            arrow.transform.localScale = new Vector3(-1, 1, 1);
        }
        else
        {
            tweener.PlayForward();
            arrow.transform.localScale = new Vector3(1, 1, 1);
        }
        // Set after starting the tween so that toggles are ignored until onFinish runs.
        isPlaying = true;
        bShow = !bShow;
        checkQuestIndicator();
    }

    void checkQuestIndicator()
    {
        QuestHelper.EnableSlider = bShow;
        if (QuestHelper.LobbyTogglepanelCallback == null)
        {
            QuestHelper.LobbyTogglepanelCallback = new System.Action(OnToggle);
        }
        if (QuestHelper.GetCurrentQuestCode() == QuestCode.MakeFriendArranged)
        {
            QuestHelper.ShowQuestIndicator(UIManager.BaseScene.gameObject, -1, -1);
        }
    }

    public void onFinish()
    {
        isPlaying = false;
    }
}
