using UnityEngine;

/// <summary>
/// Quest row on the right of QuestPopup: the quest's title, with a stamp once it is complete; a
/// click selects the quest and shows its details.
/// </summary>
public class QuestListItem_Right : UIScrollListBase
{
	[SerializeField] private GameObject SelectSprite;
	[SerializeField] private UILabel selectLabel;
	[SerializeField] private UILabel releaseLabel;
	[SerializeField] private GameObject CompleteStamp;

	private QuestPopup parent;

	public int QuestID { get; private set; }

	public void SetItemInfo(QuestPopup _parent, int questId, string title, bool isComplete)
	{
		parent = _parent;
		QuestID = questId;
		if (selectLabel != null)
			selectLabel.text = title;
		if (releaseLabel != null)
			releaseLabel.text = title;
		if (CompleteStamp != null)
			CompleteStamp.SetActive(isComplete);
	}

	public void ClickItem()
	{
		if (SelectSprite != null)
			SelectSprite.SetActive(true);
		parent.RefreshSelectRightItem(this);
	}

	public void ReleaseItem()
	{
		if (SelectSprite != null)
			SelectSprite.SetActive(false);
	}
}
