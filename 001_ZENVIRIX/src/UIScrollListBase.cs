using UnityEngine;

/// <summary>
/// Base of the scripts on the rows of a UIDraggablePanel2 list. The list hands each row the
/// UIListItem of its slot, so the row can read the data index it shows.
/// </summary>
public class UIScrollListBase : MonoBehaviour
{
	[System.NonSerialized]
	public UIListItem ListItem;
}
