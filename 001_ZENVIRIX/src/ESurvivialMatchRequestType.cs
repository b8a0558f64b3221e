/// <summary>
/// Names the outcome of a survival match request; None is 0 and is the default.
/// </summary>
public enum ESurvivialMatchRequestType
{
    None,
    TraceSuccess,
    TraceFailed,
    Chased
}
