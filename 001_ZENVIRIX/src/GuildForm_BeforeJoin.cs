/*
 * Guild screen for a player without a guild. Awake resumes a running tutorial, OnGuildDetail
 * writes the chosen guild id into the cached entrance before opening the joined-guild form, and
 * form switching goes to the parent GuildForm.
 */
using System;
using UnityEngine;

public class GuildForm_BeforeJoin : BaseTabForm
{
	[NonSerialized]
	public GuildForm ParentForm;

	private void Awake()
	{
		if (Singleton<TutorialManager>.Instance.IsPlaying)
		{
			Singleton<TutorialManager>.Instance.PlayTutorial();
		}
	}

	public override void Show()
	{
		ParentForm = TabRoot.parent.GetComponent<GuildForm>();
		base.Show();
	}

	private void Start()
	{
	}

	private void Update()
	{

	}
	
	public void OnGuildDetail(int guildId)
	{
		Cache.Me.CachedGuildEnterance.GuildId = guildId;
		UIManager.BaseScene.ShowFormType(EFormType.GuildForm_AfterJoin);
	}

	public void ChangeGuildForm()
	{
		base.OnClose();
		ParentForm.ChangeGuildForm();
	}

	public void ShowGuildHelp()
	{
		HelpPopup.GoToHelpPopup(GuideCode.Guild);
	}
}
