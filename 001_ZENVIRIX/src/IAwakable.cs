/// <summary>
/// Lets other code call Awake on objects that expose it.
/// </summary>
public interface IAwakable {
    void Awake();
}
