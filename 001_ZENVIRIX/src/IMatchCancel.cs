/// <summary>
/// Notified through OnMatchCancel when a match is cancelled.
/// </summary>
public interface IMatchCancel {
	void OnMatchCancel();
}
