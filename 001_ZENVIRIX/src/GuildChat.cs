/// <summary>
/// Picks the guild chat view or the guild log; the first member shares the enum's name.
/// </summary>
public enum GuildChat{
	GuildChat = 1,
   	GuildLog = 2,
}
