/// <summary>
/// Tag name strings for character, horse and gacha box models.
/// </summary>
public class Tags
{
    public const string CharacterModel = "CharacterModel";
    public const string HorseModel = "HorseModel";
    public const string GachaBox = "GachaBox";
}
