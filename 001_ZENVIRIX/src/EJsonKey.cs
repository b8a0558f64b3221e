/// <summary>Keys of the JSON that event modules read from their event data (used by name).</summary>
public enum EJsonKey
{
	selectedId,
	pids,
	costId,
}
