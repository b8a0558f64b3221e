using UnityEngine;

/// <summary>
/// One slot of a UIDraggablePanel2 list: the row object, the data index it shows now (-1 when it
/// shows nothing) and the row's UIScrollListBase script, if it has one.
/// </summary>
public class UIListItem
{
	public GameObject Target;
	public int Index = -1;
	public UIScrollListBase ScrollList;
}
