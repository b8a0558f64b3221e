namespace Events
{
    /// <summary>
    /// Marker for anything sent through EventManager; listeners are keyed by the event's exact
    /// type.
    /// </summary>
    public interface IEvent
    {
    }
}
