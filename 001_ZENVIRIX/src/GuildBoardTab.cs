/// <summary>
/// The guild board page of the joined guild's form (GuildForm_AfterJoin), shown with the donation
/// button and the guild's common info; it shows and hides like any BaseTab page.
/// </summary>
public class GuildBoardTab : BaseTab
{
}
