using System;
using UnityEngine;

/// <summary>
/// Message log on a UIDraggablePanel2: entries are added at the end, and the view follows the
/// newest one.
/// </summary>
public class UINotiScroll : UIDraggablePanel2
{
	public void Init(Action<UIListItem, int> update, int count)
	{
		Init(count, update);
		ResetPosition();
	}

	/// <summary>One more entry at the end of the list; the view moves to show it.</summary>
	public void Add()
	{
		SetCount(Count + 1);
		StartSetPosition((uint)(Count - 1));
	}
}
