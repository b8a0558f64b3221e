/// <summary>
/// Gives callers an AI notify handler without their holding it directly.
/// </summary>
public interface IAINotifyHandlerAccessor
{
	IAINotifyHandler GetAINotifyHandler();
}
