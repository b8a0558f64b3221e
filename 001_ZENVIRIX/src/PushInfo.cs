/// <summary>
/// Holds a push notification's title, message and hour, minute and second values. All five are set
/// by the constructor and have private setters that nothing else in the class uses.
/// </summary>
public class PushInfo
{
    public PushInfo(string _title, string _message, int _hour, int _minute, int _second)
    {
        title = _title;
        message = _message;
        hour = _hour;
        minute = _minute;
        second = _second;
    }

    public string title { get; private set; }
    public string message { get; private set; }
    public int hour { get; private set; }
    public int minute { get; private set; }
    public int second { get; private set; }
}
