/*
 * Challenge popup with tabs. Before each showing it loads a pooled small item-card template once
 * and sets up the event tab, then BaseTabForm builds the tabs. RefreshNewMark asks the server for
 * the latest flags and applies the cached daily, achievement and event flags to their new-content
 * marks.
 */
using System;
using UnityEngine;

public class ChallengeForm : BaseTabForm
{
    [SerializeField] private GameObject DailyNewMark;
    [SerializeField] private GameObject AchievementNewMark;
    [SerializeField] private GameObject _EventNewMark;

    [SerializeField]
    private GameObject _EventTabButton;
    [SerializeField]
    private UILabel _EventTabOnName;
    [SerializeField]
    private UILabel _EventTabOffName;

    public GameObject itemCardTemp { get; private set; }

    public override EFormType Type { get { return EFormType.ChallengeForm; } }
    public override E_STYLE Style{ get{ return E_STYLE.POPUP; } }

    public override void Show()
    {
        // initialize runs before base.Show, so itemCardTemp is already loaded when the current tab
        // is created.
        initialize();

        base.Show();
    }

    // 초기화
    private void initialize()
    {
        // 아이템 카드 템플릿
        if (itemCardTemp == null)
            itemCardTemp = ResourceLoader.LoadPool("ItemCardSmall", "commonui.assetbundle", false);

        initializeEvent();
    }

    // 이벤트 컨텐츠
    private void initializeEvent()
    {
        bool isEnable = false;

        _EventTabButton.SetActive(isEnable);

        if (isEnable == true)
        {
            string name = LocalSwitch.GetLocalUIString(1634);
            _EventTabOnName.text = name;
            _EventTabOffName.text = name;
        }
    }

	public void RefreshNewMark()
	{
        CharacterRpcHelper.GetUINew((r, e) =>
        {
            // The reply can arrive after the form has been destroyed; Unity's overloaded null
            // check stops the update in that case. On error, the marks are left unchanged.
            if (this == null)
                return;

            if (e == null)
            {
                EnableDailyNewMark(Cache.Me.newAchievementDaily);
                EnableAchievementNewMark(Cache.Me.newAchievement);
                EnableEventNewMark(Cache.Me.newAchievementEvent);
            }

        });
	}

    public void EnableDailyNewMark(bool enable)
    {
        // Each Enable method calls SetActive only when the requested state differs from the
        // current one.
        if (DailyNewMark.activeSelf != enable)
        {
            DailyNewMark.SetActive(enable);
        }
    }

    public void EnableAchievementNewMark(bool enable)
    {
        if (AchievementNewMark.activeSelf != enable)
        {
            AchievementNewMark.SetActive(enable);
        }
    }

    public void EnableEventNewMark(bool enable)
    {
        if (_EventNewMark.activeSelf != enable)
        {
            _EventNewMark.SetActive(enable);
        }
    }
}
