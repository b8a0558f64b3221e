using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Received mail tab of PostForm: the players' mails, or the system (GM) mails when IsGMReceive is
/// set. A row shows the mail's title, sender and date; tapping it marks it read and opens it in
/// PostReceivePopUp.
/// </summary>
public class PostBaseReceiveTab : BaseTab
{
	public bool IsGMReceive;
	public UIDraggablePanel2 scrollContent;
	public GameObject ListOffObj;

	private List<vt_Mail> mailList = new List<vt_Mail>();

	public override void Show()
	{
		base.Show();
		RequestMailList();
	}

	public override void UpdateData()
	{
		RequestMailList();
	}

	/// <summary>Has the form load the mails again, then lists this tab's kind.</summary>
	public void RequestMailList()
	{
		PostForm form = parentForm as PostForm;
		if (form == null)
			form = UIManager.BaseScene.GetActiveForm<PostForm>();
		if (form == null)
			return;

		form.RequestMailList(() =>
		{
			if (this == null)
				return;
			List<vt_Mail> source = IsGMReceive ? form.listGMMail : form.listUserMail;
			mailList = source != null ? new List<vt_Mail>(source) : new List<vt_Mail>();
			RefreshList();
		});
	}

	private void RefreshList()
	{
		if (ListOffObj != null)
			ListOffObj.SetActive(mailList.Count == 0);

		scrollContent.Init(mailList.Count, (item, index) =>
		{
			if (index < 0)
				return;
			vt_Mail mail = mailList[index];
			UILabel[] labels = item.Target.GetComponentsInChildren<UILabel>(true);
			if (labels.Length > 0)
				labels[0].text = mail.Title;
			if (labels.Length > 1)
				labels[1].text = mail.SenderName;
			if (labels.Length > 2)
				labels[2].text = mail.CreateDt.ToString("yyyy-MM-dd");
			UIEventListener.Get(item.Target).onClick = (go, parameter) => OpenMail(mail);
		});
		scrollContent.ResetPosition();
	}

	private void OpenMail(vt_Mail mail)
	{
		MailRpcHelper.ReadMail(mail.MailId, (e) =>
		{
			if (e != null)
			{
				RpcExceptionHandling.ShowCommonPopup(e);
				return;
			}
			PostReceivePopUp popup = UIManager.BaseScene.ShowPopUpType(EPopUpType.PostReceiveBox) as PostReceivePopUp;
			if (popup != null)
				popup.UpdateInfo(IsGMReceive, mail, this);
		});
	}
}
