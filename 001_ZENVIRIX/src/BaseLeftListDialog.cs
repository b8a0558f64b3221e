/*
 * Base dialog for a scroll list with one selected item, tracked by object and by list index, which
 * is -1 before any selection.
 */
using UnityEngine;

public class BaseLeftListDialog : BaseDialog
{
	[SerializeField]
	protected UIDraggablePanel2 scrollView;
	protected LeftListItem selectItem;
	protected int selectNum = -1;

    public virtual void RefreshScrollView()
    {

    }

    public virtual void RefreshSelectItem(LeftListItem item)
    {
        if (item == null)
            return;

        // Reselecting the same index keeps the item; a new index releases the old one first.
        if (selectNum != item.ListItem.Index && selectItem != null)
            selectItem.ReleaseItem();

        selectItem = item;
        selectNum = item.ListItem.Index;
    }
}
