using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Recycling scroll list on a clipped panel. Only as many lines of TemplatePrefab rows as the view
/// shows, plus one, are made. Cell i sits in line i / LineCount (down a vertical list, right along a
/// horizontal one) at place i % LineCount across it, each cell CellWidth x CellHeight from the view's
/// top-left corner. When the content moves, the rows of lines that left the view are moved to the
/// lines that came in, and the update callback gets each moved row with its new data index (-1 for
/// a row past the end of the data, which is then hidden).
/// </summary>
[RequireComponent(typeof(UIPanel))]
public class UIDraggablePanel2 : UIScrollView
{
	public GameObject TemplatePrefab;
	public float CellWidth = 100f;
	public float CellHeight = 100f;
	/// <summary>Cells side by side across the scroll direction.</summary>
	public int LineCount = 1;
	/// <summary>When set, the content never moves past either end of the list.</summary>
	public bool BoundFlag;

	private UIListItem[] mSlots = new UIListItem[0];
	private readonly List<UIListItem> mItemList = new List<UIListItem>();
	private Action<UIListItem, int> mOnUpdate;
	private Action<int> mOnHead;
	private Action<int> mOnTail;
	private int mCount;
	private int mSlotLines;
	private bool mMakeAll;
	private bool mMoving;
	private float mCenterShift;
	private int mHead = -1;
	private int mTail = -1;

	/// <summary>The rows in use, in the order of the data index they show.</summary>
	public List<UIListItem> ItemList { get { return mItemList; } }

	public int Count { get { return mCount; } }

	/// <summary>
	/// Shows count entries. update is called for each row with the index it shows; onHead and onTail
	/// get the first and last shown index whenever the content's movement changes them. With makeAll
	/// a row is made for every entry and none is reused.
	/// </summary>
	public void Init(int count, Action<UIListItem, int> update, Action<int> onHead = null, Action<int> onTail = null, bool makeAll = false)
	{
		mOnUpdate = update;
		mOnHead = onHead;
		mOnTail = onTail;
		mMakeAll = makeAll;
		mCenterShift = 0f;
		mCount = Mathf.Max(0, count);

		// A template kept inside the list is only a pattern and is not shown itself.
		if (TemplatePrefab != null && TemplatePrefab.transform.IsChildOf(transform) && !IsSlot(TemplatePrefab))
			TemplatePrefab.SetActive(false);

		Relayout(true, false);
	}

	/// <summary>Shows one entry whose row is the given object itself, sized by CellWidth/CellHeight.</summary>
	public void InitDynamicTemplatePrefab(GameObject rowObject, Action<UIListItem, int> update)
	{
		RemoveAll();
		rowObject.transform.SetParent(transform, false);
		rowObject.transform.localScale = Vector3.one;
		mSlots = new UIListItem[] { MakeSlot(rowObject) };
		mSlotLines = 1;
		Init(1, update);
	}

	/// <summary>Changes the number of entries, keeping the scroll position; rows are bound again.</summary>
	public void SetCount(int count)
	{
		mCount = Mathf.Max(0, count);
		Relayout(true, true);
	}

	/// <summary>Removes every row and forgets the data.</summary>
	public void RemoveAll()
	{
		for (int i = 0; i < mSlots.Length; ++i)
		{
			if (mSlots[i].Target != null)
			{
				mSlots[i].Target.SetActive(false);
				Destroy(mSlots[i].Target);
			}
		}
		mSlots = new UIListItem[0];
		mItemList.Clear();
		mSlotLines = 0;
		mCount = 0;
		mHead = mTail = -1;
	}

	/// <summary>Scrolls back to the first entry and binds every row again.</summary>
	public override void ResetPosition()
	{
		Vector2 off = panel.clipOffset;
		mMoving = true;
		base.MoveRelative(Horizontal ? new Vector3(off.x, 0f, 0f) : new Vector3(0f, off.y, 0f));
		mMoving = false;
		Relayout(true, true);
	}

	public override void UpdatePosition()
	{
		base.UpdatePosition();
		Relayout(false, true);
	}

	public override void MoveRelative(Vector3 relative)
	{
		base.MoveRelative(relative);
		if (mMoving)
			return;
		if (BoundFlag)
		{
			mMoving = true;
			RestrictWithinBounds(true);
			mMoving = false;
		}
		Relayout(false, true);
	}

	/// <summary>
	/// Scrolls so that the line of the given entry is the first one shown, or as near as the end of
	/// the list allows (an index past the end shows the last full view).
	/// </summary>
	public void StartSetPosition(uint index)
	{
		if (mCount <= 0)
			return;
		int perLine = PerLine;
		long line = index / (uint)perLine;
		int maxHead = Mathf.Max(0, TotalLines - Mathf.Max(1, Mathf.FloorToInt(ViewLength / Step)));
		if (line > maxHead)
			line = maxHead;
		ScrollBy(line * Step - Scrolled);
	}

	/// <summary>The first entry of the first line shown now.</summary>
	public int OffsetToIndex()
	{
		if (mCount <= 0)
			return 0;
		int line = Mathf.Clamp(Mathf.FloorToInt(Scrolled / Step + 0.001f), 0, TotalLines - 1);
		return line * PerLine;
	}

	/// <summary>Shows the line of entry index of a list of count entries first.</summary>
	public void RelocateWithStep(int index, int count)
	{
		if (count != mCount)
			SetCount(count);
		StartSetPosition((uint)Mathf.Max(0, index));
	}

	/// <summary>Centres the entries in the view when they take less room than it has.</summary>
	public void CenterSetting()
	{
		float content = TotalLines * Step;
		mCenterShift = content < ViewLength ? (ViewLength - content) * 0.5f : 0f;
		// Only the rows move: their entries stay bound.
		for (int i = 0; i < mSlots.Length; ++i)
			if (mSlots[i].Target != null && mSlots[i].Index >= 0)
				mSlots[i].Target.transform.localPosition = CellCenter(mSlots[i].Index);
	}

	/// <summary>Moves the view one cell towards the first entry.</summary>
	public void MoveItemLeft()
	{
		ScrollBy(-Step);
		RestrictWithinBounds(true);
	}

	/// <summary>Moves the view one cell towards the last entry.</summary>
	public void MoveItemRight()
	{
		ScrollBy(Step);
		RestrictWithinBounds(true);
	}

	/// <summary>The whole list, also the entries that have no row at the moment.</summary>
	public override Bounds bounds
	{
		get
		{
			Vector2 topLeft = TopLeft;
			float along = TotalLines * Step;
			float across = PerLine * (Horizontal ? CellHeight : CellWidth);
			Vector3 size = Horizontal ? new Vector3(along, across, 0f) : new Vector3(across, along, 0f);
			if (mCount == 0)
				size = Vector3.zero;
			return new Bounds(new Vector3(topLeft.x + size.x * 0.5f, topLeft.y - size.y * 0.5f, 0f), size);
		}
	}

	#region layout

	private bool Horizontal { get { return movement == Movement.Horizontal; } }

	private int PerLine { get { return Mathf.Max(1, LineCount); } }

	private int TotalLines { get { return (mCount + PerLine - 1) / PerLine; } }

	private float Step { get { return Mathf.Max(1f, Horizontal ? CellWidth : CellHeight); } }

	private float ViewLength
	{
		get
		{
			Vector4 clip = panel.finalClipRegion;
			return Horizontal ? clip.z : clip.w;
		}
	}

	/// <summary>How far the content has been scrolled from its start, along the scroll direction.</summary>
	private float Scrolled
	{
		get
		{
			Vector2 off = panel.clipOffset;
			return Horizontal ? off.x : -off.y;
		}
	}

	/// <summary>The top-left corner of the first cell, in the content's space.</summary>
	private Vector2 TopLeft
	{
		get
		{
			Vector4 clip = panel.finalClipRegion;
			Vector2 off = panel.clipOffset;
			Vector2 corner = new Vector2(clip.x - off.x - clip.z * 0.5f, clip.y - off.y + clip.w * 0.5f);
			if (Horizontal)
				corner.x += mCenterShift;
			else
				corner.y -= mCenterShift;
			return corner;
		}
	}

	private void ScrollBy(float distance)
	{
		MoveRelative(Horizontal ? new Vector3(-distance, 0f, 0f) : new Vector3(0f, distance, 0f));
	}

	private Vector3 CellCenter(int index)
	{
		Vector2 topLeft = TopLeft;
		int line = index / PerLine;
		int place = index % PerLine;
		if (Horizontal)
			return new Vector3(topLeft.x + (line + 0.5f) * CellWidth, topLeft.y - (place + 0.5f) * CellHeight, 0f);
		return new Vector3(topLeft.x + (place + 0.5f) * CellWidth, topLeft.y - (line + 0.5f) * CellHeight, 0f);
	}

	private bool IsSlot(GameObject go)
	{
		for (int i = 0; i < mSlots.Length; ++i)
		{
			if (mSlots[i].Target == go)
				return true;
		}
		return false;
	}

	private UIListItem MakeSlot(GameObject go)
	{
		UIListItem item = new UIListItem();
		item.Target = go;
		item.ScrollList = go.GetComponent<UIScrollListBase>();
		if (item.ScrollList != null)
			item.ScrollList.ListItem = item;
		return item;
	}

	/// <summary>Makes or removes rows until there is one for each cell of slotLines lines.</summary>
	private void BuildSlots(int slotLines)
	{
		int needed = slotLines * PerLine;
		if (needed == mSlots.Length)
		{
			mSlotLines = slotLines;
			return;
		}
		UIListItem[] slots = new UIListItem[needed];
		for (int i = 0; i < needed; ++i)
		{
			if (i < mSlots.Length)
			{
				slots[i] = mSlots[i];
				continue;
			}
			if (TemplatePrefab == null)
			{
				Debug.LogError("UIDraggablePanel2 " + name + ": no TemplatePrefab");
				needed = i;
				Array.Resize(ref slots, needed);
				break;
			}
			GameObject go = NGUITools.AddChild(gameObject, TemplatePrefab);
			go.SetActive(true);
			slots[i] = MakeSlot(go);
		}
		for (int i = needed; i < mSlots.Length; ++i)
		{
			if (mSlots[i].Target != null)
			{
				mSlots[i].Target.SetActive(false);
				Destroy(mSlots[i].Target);
			}
		}
		mSlots = slots;
		mSlotLines = needed / PerLine;
	}

	/// <summary>
	/// Gives every row the entry whose line falls on it. A row's slot is fixed by its line modulo
	/// the number of row lines, so a one-line move rebinds only the rows of one line.
	/// </summary>
	private void Relayout(bool rebindAll, bool notify)
	{
		int totalLines = TotalLines;
		int slotLines = mMakeAll ? totalLines : Mathf.Min(totalLines, Mathf.CeilToInt(ViewLength / Step) + 1);
		if (slotLines * PerLine != mSlots.Length)
		{
			BuildSlots(slotLines);
			rebindAll = true;
		}
		int head = 0;
		if (!mMakeAll && mSlotLines > 0)
			head = Mathf.Clamp(Mathf.FloorToInt(Scrolled / Step + 0.001f), 0, Mathf.Max(0, totalLines - mSlotLines));

		int perLine = PerLine;
		for (int line = head; line < head + mSlotLines; ++line)
		{
			for (int place = 0; place < perLine; ++place)
			{
				int index = line * perLine + place;
				int slot = (line % mSlotLines) * perLine + place;
				if (slot >= mSlots.Length)
					continue;
				UIListItem item = mSlots[slot];
				int shown = index < mCount ? index : -1;
				if (!rebindAll && item.Index == shown)
					continue;
				item.Index = shown;
				if (item.Target == null)
					continue;
				item.Target.transform.localPosition = CellCenter(index);
				if (shown >= 0)
					item.Target.SetActive(true);
				if (mOnUpdate != null)
					mOnUpdate(item, shown);
				if (shown < 0)
					item.Target.SetActive(false);
			}
		}

		mItemList.Clear();
		for (int i = 0; i < mSlots.Length; ++i)
		{
			if (mSlots[i].Index >= 0)
				mItemList.Add(mSlots[i]);
		}
		mItemList.Sort((a, b) => a.Index.CompareTo(b.Index));

		int first = mItemList.Count > 0 ? mItemList[0].Index : -1;
		int last = mItemList.Count > 0 ? mItemList[mItemList.Count - 1].Index : -1;
		if (notify && first != mHead && mOnHead != null)
			mOnHead(first);
		if (notify && last != mTail && mOnTail != null)
			mOnTail(last);
		mHead = first;
		mTail = last;
	}

	#endregion
}
