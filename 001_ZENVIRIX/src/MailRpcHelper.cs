/*
 * Wraps the mail and gift RPCs through Singleton<Rpc>.I.MailRpc. Most methods show the loading
 * view, hide it in the response, and mirror a successful change into Cache.Me's gift or mail lists
 * before calling back. CheckNewPost chains the gift and mail fetches to set Cache.Me.newPostFlag
 * without showing any loading view.
 */
using PELVEDEX.Hwal2;
using PELVEDEX.Hwal2.Net;
using System;
using System.Collections.Generic;

public static class MailRpcHelper
{
	/// <summary>
	/// The cached list is replaced by the single page at offset and count, not appended to, so
	/// later pages overwrite earlier ones. GetMails does the same for mail.
	/// </summary>
	public static void GetGifts(int offset, int count, Action<Exception> callback)
	{
		UIManager.I.ShowLoadingView(false);
		Singleton<Rpc>.I.MailRpc.GetGifts(offset, count, delegate(List<vt_Gift> r, Exception e)
		{
			UIManager.I.HideLoadingView();
			if (e == null)
			{
				Cache.Me.ListGift = r;
			}
			if (callback != null)
			{
				callback(e);
			}
		});
	}

	public static void GetMails(int offset, int count, Action<Exception> callback)
	{
		UIManager.I.ShowLoadingView(false);
		Singleton<Rpc>.I.MailRpc.GetMails(offset, count, delegate(List<vt_Mail> r, Exception e)
		{
			UIManager.I.HideLoadingView();
			if (e == null)
			{
				Cache.Me.ListMail = r;
			}
			if (callback != null)
			{
				callback(e);
			}
		});
	}

	public static void ReadMail(long mailID, Action<Exception> callback)
	{
		UIManager.I.ShowLoadingView(false);
		Singleton<Rpc>.I.MailRpc.ReadMail(mailID, delegate(Exception e)
		{
			UIManager.I.HideLoadingView();
			if (e == null)
			{
				// Only the cached copy is marked read, and only if that mail is in the current
				// page.
				vt_Mail mail = Cache.Me.ListMail.Find((vt_Mail x) => x.MailId == mailID);
				if (mail != null)
				{
					mail.ReadFlag = 1;
				}
			}
			if (callback != null)
			{
				callback(e);
			}
		});
	}

	/// <summary>
	/// The server result is not mirrored into the cache here; callers must refresh afterwards if
	/// they need it.
	/// </summary>
	public static void SendGift(int accountId, int playerId, string title, string contents, int itemId, int itemCount, GiftType giftType, Action<Exception> callback)
	{
		UIManager.I.ShowLoadingView(false);
		NetHwal2.UiNewDirty();
		Singleton<Rpc>.I.MailRpc.SendGift(accountId, playerId, title, contents, itemId, itemCount, giftType, delegate(Exception e)
		{
			UIManager.I.HideLoadingView();
			if (callback != null)
			{
				callback(e);
			}
		});
	}

	public static void WriteMail(long targetAccId, long targetPlayerId, string title, string contents, Action<Exception> callback)
	{
		UIManager.I.ShowLoadingView(false);
		Singleton<Rpc>.I.MailRpc.WriteMail(targetAccId, targetPlayerId, title, contents, delegate(Exception e)
		{
			UIManager.I.HideLoadingView();
			if (callback != null)
			{
				callback(e);
			}
		});
	}

	public static void WriteMail2(string name, string title, string contents, Action<Exception> callback)
	{
		UIManager.I.ShowLoadingView(false);
		Singleton<Rpc>.I.MailRpc.WriteMail2(name, title, contents, delegate(Exception e)
		{
			UIManager.I.HideLoadingView();
			if (callback != null)
			{
				callback(e);
			}
		});
	}

	public static void DeleteMail(long mailID, Action<Exception> callback)
	{
		UIManager.I.ShowLoadingView(false);
		Singleton<Rpc>.I.MailRpc.DeleteMail(mailID, delegate(Exception e)
		{
			UIManager.I.HideLoadingView();
			if (e == null)
			{
				vt_Mail mail = Cache.Me.ListMail.Find((vt_Mail x) => x.MailId == mailID);
				if (mail != null)
				{
					Cache.Me.ListMail.Remove(mail);
				}
			}
			if (callback != null)
			{
				callback(e);
			}
		});
	}

	public static void ReceveGift(long mailID, Action<List<vt_PlayerItem>, Exception> callback)
	{
		UIManager.I.ShowLoadingView(false);
		NetHwal2.UiNewDirty();
		Singleton<Rpc>.I.MailRpc.ReceiveGift(mailID, delegate(List<vt_PlayerItem> r, Exception e)
		{
			UIManager.I.HideLoadingView();
			// The received items are added to the cache before the callback sees them.
			Cache.Me.AddNewItems(r);
			if (callback != null)
			{
				callback(r, e);
			}
		});
	}

	public static void CheckUser(string userNickName, Action<vt_Player, Exception> callback)
	{
		UIManager.I.ShowLoadingView(false);
		Singleton<Rpc>.I.MailRpc.CheckUser(userNickName, delegate(vt_Player r, Exception e)
		{
			UIManager.I.HideLoadingView();
			// A failure with no player is reported as ContentsErrorCode.UnknownUser in place of
			// the original exception. That branch invokes the callback without a null check.
			if (e != null && r == null)
			{
				Hwal2Exception ex = new Hwal2Exception();
				ex.ErrorCode = ContentsErrorCode.UnknownUser;
				callback(r, ex);
			}
			else if (callback != null)
			{
				callback(r, e);
			}
		});
	}

	/// <summary>
	/// The tab is sent as its integer value. The cached mail list is not changed, so it must be
	/// fetched again to reflect the deletion.
	/// </summary>
	public static void DeleteMultiMails(EMailTab tab, bool onlyRead, Action<Exception> callback)
	{
        UIManager.I.ShowLoadingView(false);
		Singleton<Rpc>.I.MailRpc.DeleteMultiMails((int)tab, onlyRead, delegate(Exception e)
		{
			UIManager.I.HideLoadingView();
			if (callback != null)
			{
				callback(e);
			}
		});
	}

	public static void ReceiveAllGifts(Action<List<vt_PlayerItem>, Exception> callback)
	{
		UIManager.I.ShowLoadingView(false);
		NetHwal2.UiNewDirty();
		Singleton<Rpc>.I.MailRpc.ReceiveAllGifts(delegate(List<vt_PlayerItem> r, Exception e)
		{
			UIManager.I.HideLoadingView();
			Cache.Me.AddNewItems(r);
			if (callback != null)
			{
				callback(r, e);
			}
		});
	}

	/// <summary>
	/// Checks gifts first; any gift sets the flag and skips the mail fetch. Otherwise it fetches
	/// mail, and the flag becomes true on the first unread mail. A fetch error or an empty mail
	/// page clears the flag. If every mail is read, the flag keeps its previous value.
	/// </summary>
	public static void CheckNewPost(int offset, int count, Action<bool, Exception> callback)
	{
		Singleton<Rpc>.I.MailRpc.GetGifts(offset, count, delegate(List<vt_Gift> r, Exception e)
		{
			if (e != null)
			{
				Cache.Me.newPostFlag = false;
				return;
			}
			Cache.Me.ListGift = r;
			if (Cache.Me.ListGift.Count != 0)
			{
				Cache.Me.newPostFlag = true;
			}
			else
			{
				Singleton<Rpc>.I.MailRpc.GetMails(offset, count, delegate(List<vt_Mail> r2, Exception e2)
				{
					if (e2 != null)
					{
						Cache.Me.newPostFlag = false;
						return;
					}
					Cache.Me.ListMail = r2;
					if (r2.Count == 0)
					{
						Cache.Me.newPostFlag = false;
						return;
					}
					// ReadFlag 0 counts as unread; ReadMail sets 1 locally.
					foreach (vt_Mail mail in Cache.Me.ListMail)
					{
						if (mail.ReadFlag == 0)
						{
							Cache.Me.newPostFlag = true;
							return;
						}
					}
				});
			}
		});
	}
}
