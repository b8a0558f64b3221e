/// <summary>
/// Thrown by TwoEventSync when a matched node lacks the other event.
/// </summary>
public class EmptySyncNodeException : Hwal2ClientException
{
    public EmptySyncNodeException() : base(null, null)
    {
    }
}
