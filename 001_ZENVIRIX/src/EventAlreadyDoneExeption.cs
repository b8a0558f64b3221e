/// <summary>
/// Thrown by TwoEventSync when one event is reported twice per key.
/// </summary>
public class EventAlreadyDoneExeption : Hwal2ClientException
{
    public EventAlreadyDoneExeption() : base(null, null)
    {
    }
}
