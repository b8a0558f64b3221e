public partial class vt_Profile
{
	/// <summary>The player's name, with the national athlete title in front for a national athlete.</summary>
	public string GetNationalAthleteName()
	{
		return UIHelp.UIHelper.GetNationalAthleteName(this);
	}
}
