using UnityEngine;

/// <summary>
/// Quest group row on the left of QuestPopup. Group ids start at 1, so row index i is group i + 1;
/// a click selects the group and shows its quests on the right.
/// </summary>
public class QuestListItem_Left : UIScrollListBase
{
	[SerializeField] private GameObject SelectSprite;
	[SerializeField] private UILabel selectLabel;
	[SerializeField] private UILabel releaseLabel;

	private QuestPopup parent;

	public int GroupId { get; private set; }

	public void SetItemInfo(QuestPopup _parent, int index)
	{
		parent = _parent;
		GroupId = index + 1;
		string title = GroupId.ToString();
		if (selectLabel != null)
			selectLabel.text = title;
		if (releaseLabel != null)
			releaseLabel.text = title;
	}

	public void ClickItem()
	{
		if (SelectSprite != null)
			SelectSprite.SetActive(true);
		// The popup releases the row selected before.
		parent.RefreshSelectLeftItem(this);
	}

	public void ReleaseItem()
	{
		if (SelectSprite != null)
			SelectSprite.SetActive(false);
	}
}
