/*
 * Shifts the depth of every UIWidget under this object by the same amount, so their relative order
 * stays the same.
 */
using UnityEngine;

/// <summary>
/// UIWidget 들의 Depth 를 일괄적으로 변경시키기
/// </summary>
public class UIDepthControl : MonoBehaviour
{
	UIWidget[] widgets;
	int depth = 0;

	void Awake()
	{
		widgets = gameObject.GetComponentsInChildren<UIWidget>( true );
	}

	public int Depth
	{
		get { return depth; }
		set
		{
			// depth is a running offset. Starting from 0, setting 10 moves a widget at 3 to 13,
			// and then setting 5 moves it to 8.
			int val = value - depth;
			bool activeSelf;
			foreach( UIWidget widget in widgets )
			{
				activeSelf		= widget.gameObject.activeSelf;
				widget.gameObject.SetActive( true );

				widget.depth += val;

				widget.gameObject.SetActive( activeSelf );
			}

			depth = value;
		}
	}
}
