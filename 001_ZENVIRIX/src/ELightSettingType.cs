/// <summary>
/// Picks a lighting setup; Lobby is 0 and is the default.
/// </summary>
public enum ELightSettingType
{
    Lobby,
    CharacterSelect,
    Match
}
