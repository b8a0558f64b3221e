/*
 * Resolves system-message text by id from the table for LocalSwitch.CurLocal. EN and any language
 * without its own case use the English table. If the English table is not loaded, or the chosen
 * table is null or has no row for the id, the id is returned as a decimal string.
 */
using System.Collections.Generic;

public struct SystemMessage
{
    string text;

    public SystemMessage(string _text)
    {
        text = _text;
    }

    public string Text { get { return text; } }

    /// <summary>
    /// Casts the enum to its integer value and delegates to the int overload.
    /// </summary>
    public static string GetSystemMassage(SYSTEM_MESSAGE id)
    {
        int msgId = (int)id;
        return GetSystemMassage(msgId);
    }
    public static string GetSystemMassage(int msgId)
    {
        // The English table acts as a loaded-data guard: while it is null, every language gets the
        // id string, even if its own table is loaded.
        if(l_SystemMessageEn.List == null) {
			return msgId.ToString();
		}

        switch (LocalSwitch.CurLocal)
        {
            case LocalLanguage.KO:
                // Each case checks its own table for null before searching, and a miss drops
                // through to the id-string return.
                if (l_SystemMessageKo.List != null)
                {

                    l_SystemMessageKo ko = l_SystemMessageKo.List.Find(
                        delegate(l_SystemMessageKo x)
                        {
                            return x.Id == msgId;
                        });
                    if (ko != null)
                        return ko.Text;
                }
                break;
            case LocalLanguage.JA:
                if (l_SystemMessageJa.List != null)
                {
                    l_SystemMessageJa ja = l_SystemMessageJa.List.Find(
                        delegate(l_SystemMessageJa x)
                        {
                            return x.Id == msgId;
                        });
                    if (ja != null)
                        return ja.Text;
                }
                break;
			case LocalLanguage.TH:
				if (l_SystemMessageTh.List != null)
				{
					l_SystemMessageTh th = l_SystemMessageTh.List.Find(
						delegate(l_SystemMessageTh x)
						{
							return x.Id == msgId;
						});
					if (th != null)
						return th.Text;
				}
				break;
			case LocalLanguage.ZH_CN:
				if (l_SystemMessageCN.List != null)
				{
					l_SystemMessageCN cn = l_SystemMessageCN.List.Find(
						delegate(l_SystemMessageCN x)
						{
							return x.Id == msgId;
						});
					if (cn != null)
						return cn.Text;
				}
				break;
			case LocalLanguage.ZH_TW:
				if (l_SystemMessageTW.List != null)
				{
					l_SystemMessageTW tw = l_SystemMessageTW.List.Find(
						delegate(l_SystemMessageTW x)
						{
							return x.Id == msgId;
						});
					if (tw != null)
						return tw.Text;
				}
				break;
			case LocalLanguage.VI:
				if (l_SystemMessageVi.List != null)
				{
					l_SystemMessageVi vi = l_SystemMessageVi.List.Find(
						delegate(l_SystemMessageVi x)
						{
							return x.Id == msgId;
						});
					if (vi != null)
						return vi.Text;
				}
				break;
			case LocalLanguage.UG:
				if (l_SystemMessageUG.List != null)
				{
					l_SystemMessageUG ug = l_SystemMessageUG.List.Find(
						delegate(l_SystemMessageUG x)
						{
							return x.Id == msgId;
						});
					if (ug != null)
						return ug.Text;
				}
				break;
            default:
                if (l_SystemMessageEn.List != null)
                {
                    l_SystemMessageEn en = l_SystemMessageEn.List.Find(
                        delegate(l_SystemMessageEn x)
                        {
                            return x.Id == msgId;
                        });
                    if (en != null)
                        return en.Text;
                }
                break;
        }

        // No English fallback for other languages: a missing row returns, for example, "1203" for
        // msgId 1203.
        return msgId.ToString();
    }
}
