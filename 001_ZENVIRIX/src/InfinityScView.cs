using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Grid of slot objects inside a UIScrollView: slot k sits in line k / perLine (down a vertical
/// view, right along a horizontal one), centred across the view at place k % perLine. mCurIndex is
/// the first slot to show; Refresh lays the slots out and scrolls its line to the start of the view.
/// </summary>
public class InfinityScView : MonoBehaviour
{
	public float mCellWidth;
	public float mCellHeight;
	public int mCurIndex;

	private int mPerLine = 1;
	private Vector3 mStartPos;
	private readonly List<GameObject> mItems = new List<GameObject>();

	public static void InitTransform(Transform t)
	{
		t.localPosition = Vector3.zero;
		t.localRotation = Quaternion.identity;
		t.localScale = Vector3.one;
	}

	public void InitSetting(int cellWidth, int cellHeight, int perLine, Vector3 startPos)
	{
		mCellWidth = cellWidth;
		mCellHeight = cellHeight;
		mPerLine = Mathf.Max(1, perLine);
		mStartPos = startPos;
	}

	public void AddItem(GameObject item)
	{
		item.transform.SetParent(transform, false);
		InitTransform(item.transform);
		mItems.Add(item);
		item.transform.localPosition = SlotPosition(mItems.Count - 1);
	}

	/// <summary>Takes the given objects as the slots, in order.</summary>
	public void ItemUpdate(List<GameObject> items)
	{
		mItems.Clear();
		for (int i = 0; i < items.Count; ++i)
		{
			if (items[i].transform.parent != transform)
				items[i].transform.SetParent(transform, false);
			mItems.Add(items[i]);
		}
		Refresh();
	}

	/// <summary>Destroys the children that are not slots (placeholders put in meanwhile).</summary>
	public void DestoryTempPlaceItem()
	{
		for (int i = transform.childCount - 1; i >= 0; --i)
		{
			GameObject child = transform.GetChild(i).gameObject;
			if (!mItems.Contains(child))
				Destroy(child);
		}
	}

	public void Refresh()
	{
		mItems.RemoveAll(x => x == null);
		for (int i = 0; i < mItems.Count; ++i)
			mItems[i].transform.localPosition = SlotPosition(i);

		UIScrollView scrollView = NGUITools.FindInParents<UIScrollView>(transform);
		if (scrollView == null || scrollView.panel == null)
			return;
		int lines = (mItems.Count + mPerLine - 1) / mPerLine;
		int line = Mathf.Clamp(mCurIndex / mPerLine, 0, Mathf.Max(0, lines - 1));
		mCurIndex = line * mPerLine;
		// The view starts at the content's start; the line of mCurIndex is brought there.
		Vector2 off = scrollView.panel.clipOffset;
		if (Horizontal(scrollView))
			scrollView.MoveRelative(new Vector3(off.x - line * mCellWidth, 0f, 0f));
		else
			scrollView.MoveRelative(new Vector3(0f, off.y + line * mCellHeight, 0f));
	}

	private static bool Horizontal(UIScrollView scrollView)
	{
		return scrollView.movement == UIScrollView.Movement.Horizontal;
	}

	private Vector3 SlotPosition(int k)
	{
		UIScrollView scrollView = NGUITools.FindInParents<UIScrollView>(transform);
		int line = k / mPerLine;
		float across = (k % mPerLine) - (mPerLine - 1) * 0.5f;
		if (scrollView != null && Horizontal(scrollView))
			return mStartPos + new Vector3(line * mCellWidth, -across * mCellHeight, 0f);
		return mStartPos + new Vector3(across * mCellWidth, -line * mCellHeight, 0f);
	}
}
