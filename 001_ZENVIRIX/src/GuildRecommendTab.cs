/*
 * Lists recommended guilds for a player without a guild, and also searches guilds by name. Both
 * sources replace GuildList, and Refresh then sorts it by JoinType and rebuilds the scroll view.
 * Join requests go through OnSubmitGuildMember, which either joins the guild at once or records a
 * pending request and drops that guild from the list.
 */
using UIHelp;
using System;
using System.Collections.Generic;
using UnityEngine;

public class GuildRecommendTab : BaseTab
{
	private GuildForm_BeforeJoin GuildFormBeforeJoin;

	public UIDraggablePanel2 scrollContent;

	public UIInput GuildNameInput;

	public UILabel GuildNameLabel;

	public List<vt_Guild> GuildList = new List<vt_Guild>();

	private void Awake()
	{
		base.Awake();
		// If a tutorial is running, it continues from this point.
		if (Singleton<TutorialManager>.Instance.IsPlaying)
		{
			Singleton<TutorialManager>.Instance.PlayTutorial();
		}
	}

	private void Start()
	{
		GuildFormBeforeJoin = parentForm as GuildForm_BeforeJoin;
	}

	public override void Show()
	{
		base.Show();
		RequestRecommandGuildList();
	}

	private void Update()
	{
	}

	public void RequestRecommandGuildList()
	{
		// Each Show asks for a fresh list with the arguments 0 and 10. GuildList is replaced by
		// the result before the exception is checked.
		GuildRpcHelper.GetGuildList(0, 10, delegate(List<vt_Guild> r, Exception e)
		{
			GuildList = r;
			if (e == null)
			{
				Refresh();
			}
			else
			{
				RpcExceptionHandling.ShowCommonPopup(e);
			}
		});
	}

	private void Refresh()
	{
		scrollContent.RemoveAll();
		// Sorts by ascending JoinType: join types 2, 0, 1 become 0, 1, 2.
		GuildList.Sort(delegate(vt_Guild guild1, vt_Guild guild2)
		{
			if (guild1.JoinType > guild2.JoinType)
			{
				return 1;
			}
			if (guild1.JoinType < guild2.JoinType)
			{
				return -1;
			}
			return 0;
		});
		int items = GuildList.Count;
		scrollContent.Init(items, delegate(UIListItem item, int index)
		{
			GuildListItem_BeforeJoin guildItem = item.Target.GetComponent<GuildListItem_BeforeJoin>();
			if (index >= 0)
			{
				vt_Guild info = GuildList[index];
				guildItem.OnSetItemDataForJoin(this, info);
			}
		});
		scrollContent.ResetPosition();
		// During a tutorial, the tutorial UI is told to show its form. Otherwise the guild form's
		// pending popup messages are checked.
		if (Singleton<TutorialManager>.Instance.IsPlaying)
		{
			Singleton<TutorialManager>.Instance.CurrentTutorialUIBase.ShowForm = true;
		}
		else
		{
			GuildForm.CheckPopupMsgs();
		}
	}

	public void OnSubmitGuildMember(int guildId)
	{
		GuildRpcHelper.SubmitGuildMember(guildId, delegate(bool r, Exception e)
		{
			if (e == null)
			{
				// The name is looked up before branching, because the else branch removes that
				// guild from GuildList.
				string guildName = GuildList.Find((vt_Guild x) => x.GuildId == guildId).Name;
				// True means the player joined, and OK switches to the joined view. False means a
				// request was recorded, so that guild is removed and the list redrawn.
				if (r)
				{
					Popup_LabelOnlyPopup popup_LabelOnlyPopup = UIManager.BaseScene.ShowResourcePopUp(EPopUpType.Popup_LabelOnlyPopup) as Popup_LabelOnlyPopup;
					popup_LabelOnlyPopup.SetLabeStyle(E_LABELSTYLE.LABEL_ONLY, UIHelper.GetLocalSwitchUI(UI_MESSAGE.GuildPopupSuccessJoin, guildName));
					popup_LabelOnlyPopup.SetButtonStyle(E_BUTTONSTYLE.BUTTON_OKONLY, GuildFormBeforeJoin.ChangeGuildForm);
				}
				else
				{
					Popup_LabelOnlyPopup popup_LabelOnlyPopup = UIManager.BaseScene.ShowResourcePopUp(EPopUpType.Popup_LabelOnlyPopup) as Popup_LabelOnlyPopup;
					popup_LabelOnlyPopup.SetLabeStyle(E_LABELSTYLE.LABEL_ONLY, UIHelper.GetLocalSwitchUI(UI_MESSAGE.GuildPopupRequestJoin, guildName));
					popup_LabelOnlyPopup.SetButtonStyle(E_BUTTONSTYLE.BUTTON_OKONLY);
					GuildList.RemoveFirst((vt_Guild x) => x.GuildId == guildId);
					Refresh();
				}
			}
			else
			{
				RpcExceptionHandling.ShowCommonPopup(e);
			}
		});
	}

	public void OnGuildDetail(int guildId)
	{
		GuildFormBeforeJoin.OnGuildDetail(guildId);
	}

	public void FindGuild()
	{
		// Searches only when the input is neither null nor empty. The input is cleared when the
		// result arrives.
		if (!(GuildNameInput.value == null) && !(GuildNameInput.value == string.Empty))
		{
			GuildRpcHelper.FindGuildList(GuildNameInput.value, delegate(List<vt_Guild> r, Exception e)
			{
				GuildNameInput.value = string.Empty;
				GuildList = r;
				if (e == null)
				{
					Refresh();
				}
				else
				{
					RpcExceptionHandling.ShowCommonPopup(e);
				}
			});
		}
	}
}
