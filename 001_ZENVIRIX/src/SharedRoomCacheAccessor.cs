/// <summary>
/// Hands out the single ClientRoomCache given at construction, so every caller shares that one
/// instance.
/// </summary>
public class SharedRoomCacheAccessor : IRoomCacheAccessor
{
	private ClientRoomCache roomCache;

	public SharedRoomCacheAccessor(ClientRoomCache roomCache)
	{
		this.roomCache = roomCache;
	}

	ClientRoomCache IRoomCacheAccessor.GetRoomCache()
	{
		return roomCache;
	}
}
