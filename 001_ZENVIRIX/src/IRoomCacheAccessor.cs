/// <summary>
/// Gives callers the client room cache.
/// </summary>
public interface IRoomCacheAccessor
{
	ClientRoomCache GetRoomCache();
}
