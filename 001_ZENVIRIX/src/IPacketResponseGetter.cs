/// <summary>
/// Returns a response's success value, or the default for its type.
/// </summary>
public interface IPacketResponseGetter {
	object GetSuccessTypeDefault();
	object GetSuccess();
}
