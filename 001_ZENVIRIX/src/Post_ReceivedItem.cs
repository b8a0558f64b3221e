/// <summary>
/// Texts of reward mails. The server writes a mail's title and contents as an event UI text id
/// followed by the values for its {0}, {1}... placeholders, all separated by commas, e.g.
/// "3,Boss,2"; anything that does not start with an id is shown as it is.
/// </summary>
public static class Post_ReceivedItem
{
	public static string TitleMaker(string text)
	{
		if (string.IsNullOrEmpty(text))
			return text;
		string[] parts = text.Split(',');
		int id;
		if (!int.TryParse(parts[0], out id))
			return text;
		object[] args = new object[parts.Length - 1];
		System.Array.Copy(parts, 1, args, 0, args.Length);
		return string.Format(LocalSwitch.GetLocalEventUIString(id), args);
	}
}
