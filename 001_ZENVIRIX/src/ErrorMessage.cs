/*
 * Builds a localized error-popup record for a ContentsErrorCode from the static per-language
 * l_ErrorMessage tables. The Korean table acts as the master. Its row supplies EnumCode and
 * WindowType whatever the language, and if it has no row the code goes straight to the generic
 * unknown-error text. LocalSwitch.CurLocal then chooses which language table supplies Text and
 * TitleText. If that table has no row either, GetUnknownErrorMessage formats row 0 of the current
 * language's table with the error code.
 */
using System.Collections.Generic;

/// <summary>
/// Read-only value for one resolved message: its fields are set only by the constructor and exposed
/// through getter-only properties.
/// </summary>
public struct ErrorMessage
{
    string enumCode;
    /// <summary>
    /// Taken from the Korean table row, or 1 when the code has no Korean row.
    /// </summary>
    int windowType;
    string text;
    string titleText;

    public ErrorMessage(string _enumCode, int _windowType, string _text, string _titleText)
    {
        enumCode = _enumCode;
        windowType = _windowType;
        text = _text;
        titleText = _titleText;
    }

    public string EnumCode { get { return enumCode; } }
    public int WindowType { get { return windowType; } }
    public string Text { get { return text; } }
    public string TitleText { get { return titleText; } }

    /// <summary>
    /// Every lookup is a linear List.Find that compares Id with the enum's integer value, so if a
    /// table repeats an Id, the first row wins.
    /// </summary>
    public static ErrorMessage GetErrorMessage(ContentsErrorCode errorCode)
    {
        // Nullable so that "no localized row found" can be told apart after the switch from a
        // default-constructed struct.
        ErrorMessage? errorMessage = null;

        // l_ErrorMessage 테이블에서 메세지타입을 찾는다
        l_ErrorMessageKo koCodeMessage = l_ErrorMessageKo.List.Find(
            delegate(l_ErrorMessageKo x)
            {
                return x.Id == (int)errorCode;
            });

        // With no Korean row, the enum member's name becomes EnumCode and the window type is fixed
        // at 1; the text comes from the unknown-error template.
        if (koCodeMessage == null)
        {
            errorMessage = GetUnknownErrorMessage(errorCode.ToString(), 1, errorCode);
            return errorMessage.Value;
        }

        // Each case searches its own language table for the same id; the KO case repeats the
        // search already done above.
        switch (LocalSwitch.CurLocal)
        {
            case LocalLanguage.KO:
                {

                    l_ErrorMessageKo message = l_ErrorMessageKo.List.Find
                    (
                        delegate(l_ErrorMessageKo x)
                        {
                            return x.Id == (int)errorCode;
                        }
                    );

                    if (message != null)
                        errorMessage = new ErrorMessage(koCodeMessage.EnumCode, koCodeMessage.WindowType, message.Text, message.TitleText);
                }
                break;
            case LocalLanguage.JA:
                {
                    l_ErrorMessageJa message = l_ErrorMessageJa.List.Find
                    (
                        delegate(l_ErrorMessageJa x)
                        {
                            return x.Id == (int)errorCode;
                        }
                    );

                    if (message != null)
                        errorMessage = new ErrorMessage(koCodeMessage.EnumCode, koCodeMessage.WindowType, message.Text, message.TitleText);
                }
                break;
            case LocalLanguage.ZH_CN:
                {
                    l_ErrorMessageCN message = l_ErrorMessageCN.List.Find
                    (
                        delegate(l_ErrorMessageCN x)
                        {
                            return x.Id == (int)errorCode;
                        }
                    );

                    if (message != null)
                        errorMessage = new ErrorMessage(koCodeMessage.EnumCode, koCodeMessage.WindowType, message.Text, message.TitleText);
                }
                break;
            case LocalLanguage.ZH_TW:
                {
                    l_ErrorMessageTW message = l_ErrorMessageTW.List.Find
                    (
                        delegate(l_ErrorMessageTW x)
                        {
                            return x.Id == (int)errorCode;
                        }
                    );

                    if (message != null)
                        errorMessage = new ErrorMessage(koCodeMessage.EnumCode, koCodeMessage.WindowType, message.Text, message.TitleText);
                }
                break;
            case LocalLanguage.TH:
                {
                    l_ErrorMessageTh message = l_ErrorMessageTh.List.Find
                    (
                        delegate(l_ErrorMessageTh x)
                        {
                            return x.Id == (int)errorCode;
                        }
                    );

                    if (message != null)
                        errorMessage = new ErrorMessage(koCodeMessage.EnumCode, koCodeMessage.WindowType, message.Text, message.TitleText);
                }
                break;
            case LocalLanguage.UG:
                {
                    l_ErrorMessageUG message = l_ErrorMessageUG.List.Find
                    (
                        delegate(l_ErrorMessageUG x)
                        {
                            return x.Id == (int)errorCode;
                        }
                    );

                    if (message != null)
                        errorMessage = new ErrorMessage(koCodeMessage.EnumCode, koCodeMessage.WindowType, message.Text, message.TitleText);
                }
                break;
            case LocalLanguage.VI:
                {
                    l_ErrorMessageVi message = l_ErrorMessageVi.List.Find
                    (
                        delegate(l_ErrorMessageVi x)
                        {
                            return x.Id == (int)errorCode;
                        }
                    );

                    if (message != null)
                        errorMessage = new ErrorMessage(koCodeMessage.EnumCode, koCodeMessage.WindowType, message.Text, message.TitleText);
                }
                break;
            // EN, and any LocalLanguage value without its own case, reads the English table.
            case LocalLanguage.EN:
            default:
                {
                    l_ErrorMessageEn message = l_ErrorMessageEn.List.Find
                    (
                        delegate(l_ErrorMessageEn x)
                        {
                            return x.Id == (int)errorCode;
                        }
                    );

                    if (message != null)
                        errorMessage = new ErrorMessage(koCodeMessage.EnumCode, koCodeMessage.WindowType, message.Text, message.TitleText);
                }
                break;
        }

        if (!errorMessage.HasValue || !errorMessage.HasValue)
        {
            // Reached when the current language's table lacks this id: the Korean code and window
            // type are kept, but the text falls back to the generic template.
            errorMessage = GetUnknownErrorMessage(koCodeMessage.EnumCode, koCodeMessage.WindowType, errorCode);
        }


        return errorMessage.Value;
    }

    /// <summary>
    /// Row 0 of each language table serves as a template: its Text goes to string.Format with
    /// errorCode as argument {0}, which formats as the enum member name. For example, a row-0 text
    /// of "Error ({0})" yields "Error (" + name + ")". The table must be non-empty, or List[0]
    /// throws ArgumentOutOfRangeException. A placeholder index above {0} throws FormatException.
    /// </summary>
    public static ErrorMessage GetUnknownErrorMessage(string Code, int winType, ContentsErrorCode errorCode)
    {

        // Uses the same language-to-table mapping as GetErrorMessage; EN and unlisted values use
        // the English table.
        switch (LocalSwitch.CurLocal)
        {
            case LocalLanguage.KO:
                {
                    l_ErrorMessageKo message = l_ErrorMessageKo.List[0];

                    return new ErrorMessage(Code, winType, string.Format(message.Text, errorCode), message.TitleText);
                }
            case LocalLanguage.JA:
                {
                    l_ErrorMessageJa message = l_ErrorMessageJa.List[0];

                    return new ErrorMessage(Code, winType, string.Format(message.Text, errorCode), message.TitleText);
                }
            case LocalLanguage.ZH_CN:
                {
                    l_ErrorMessageCN message = l_ErrorMessageCN.List[0];

                    return new ErrorMessage(Code, winType, string.Format(message.Text, errorCode), message.TitleText);
                }
            case LocalLanguage.ZH_TW:
                {
                    l_ErrorMessageTW message = l_ErrorMessageTW.List[0];

                    return new ErrorMessage(Code, winType, string.Format(message.Text, errorCode), message.TitleText);
                }
            case LocalLanguage.TH:
                {
                    l_ErrorMessageTh message = l_ErrorMessageTh.List[0];

                    return new ErrorMessage(Code, winType, string.Format(message.Text, errorCode), message.TitleText);
                }
			case LocalLanguage.VI:
				{
					l_ErrorMessageVi message = l_ErrorMessageVi.List[0];
					
					return new ErrorMessage(Code, winType, string.Format(message.Text, errorCode), message.TitleText);
				}
			case LocalLanguage.UG:
				{
					l_ErrorMessageUG message = l_ErrorMessageUG.List[0];
					
					return new ErrorMessage(Code, winType, string.Format(message.Text, errorCode), message.TitleText);
				}
            default:
                {
                    l_ErrorMessageEn message = l_ErrorMessageEn.List[0];

                    return new ErrorMessage(Code, winType, string.Format(message.Text, errorCode), message.TitleText);
                }
         
        }
    }
}
