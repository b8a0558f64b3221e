/// <summary>
/// Names the mail tabs, numbered 0 to 3.
/// </summary>
public enum EMailTab
{
    Gift,
    Receive,
    Send,
    GM
}
