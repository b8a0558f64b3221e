/// <summary>Caption keys of UI_MESSAGE, for UIHelper.GetLocalSwitchUI.</summary>
public static class UI_CAPTION
{
	public const UI_MESSAGE UICAPTIONWARNING = UI_MESSAGE.UICaptionWarning;
}

/// <summary>UI_MESSAGE ids (LocalSwitch.GetLocalUIString) that battle messages use.</summary>
public static class LOCAL_STR
{
	public const int BATTLE_SHIELD_BREAK = (int)UI_MESSAGE.BattleShieldBreak;
}

/// <summary>UI_MESSAGE ids (LocalSwitch.GetLocalUIString) of the unlock toast.</summary>
public enum LOCALUI_BASE_COMPONENT
{
	TOAST_UNLOCK_ONE_FORMAT = UI_MESSAGE.ToastUnlockOneFormat,
	TOAST_UNLOCK_NUM_FORMAT = UI_MESSAGE.ToastUnlockNumFormat,
}

/// <summary>Ids of event UI texts (LocalSwitch.GetLocalEventUIString) ; reward mails carry theirs as their title.</summary>
public enum EVENT_UI_MESSAGE
{
	MAIL_ITEM_SEND_TITLE = 1,
	PARTY_CLEAR_MVP_REWARD_TITLE = 2,
	PARTY_CLEAR_LAST_ATTACK_REWARD_TITLE = 3,
	EventDayRemainTime = 4,
}

/// <summary>Ids of l_SystemVariable rows (the table's Id column).</summary>
public enum SYSTEM_VARIABLE
{
	// base inventory size, the row that GetData<int>("InventoryCount") reads by name
	InvenstorySize = 1,
}
