/// <summary>
/// Line numbers (1-based) of the "UiMessage" text file that UITextMessageTable.GetUIMessage reads.
/// </summary>
public static class UiTextMessageTable
{
	public static class ID
	{
		public const int INFORMATION = 4;
		public const int OK = 5;
		public const int CONFIRM_QUIT = 14;
	}
}

/// <summary>The reconnect popup's lines of the "UiMessage" text file.</summary>
public enum RICH_TEXT_MESSAGE
{
	RECONNECT_POPUP_TEXT_SUB = 1,
	RECONNECT_POPUP_TEXT_BUTTON_EXIT = 2,
	RECONNECT_POPUP_TEXT_BUTTON_RECONNECT = 3,
}

/// <summary>Lines of the "UiMessage" text file for the table-loading error popup.</summary>
public enum UI_TEXT_MESSAGE
{
	CHANNEL_CONNECTION_ERROR = 10,
	RETRY = 12,
}
