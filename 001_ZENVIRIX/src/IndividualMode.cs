/// <summary>
/// None is 0, the default, meaning no individual behaviour.
/// </summary>
public enum IndividualMode {
    None = 0,
    RandomMove = 1, // Offline에서만 사용됨
}
