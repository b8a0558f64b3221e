/// <summary>
/// Immutable notice entry holding a URL, a link, whether it should be shown, and whether it is an
/// event or a notice.
/// </summary>
public class UrlAndLink
{
	public enum e_VIEWTYPE
	{
		e_event,
		e_notice
	}

	private bool isShow;

	private string url;

	private string link;

	private e_VIEWTYPE viewType;

	public UrlAndLink(string _url, string _link, bool _isShow, e_VIEWTYPE _viewType)
	{
		url = _url;
		link = _link;
		isShow = _isShow;
		viewType = _viewType;
	}

	public bool IsShow => isShow;

	public string URL => url;

	public string Link => link;

	public e_VIEWTYPE VIEWTYPE => viewType;
}
