/// <summary>
/// Names how a popup closed, numbered 0 to 2 with Ok as the default.
/// </summary>
public enum E_POPUPRESULT
{
	Ok,
	Cancel,
	Close
}
