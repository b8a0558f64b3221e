using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using UIHelp;

/// <summary>
/// 리스트에 뿌려줄 아이템 프리팹.
/// </summary>
public class LeftListItem : UIScrollListBase
{
	private BaseLeftListDialog parent;
	[SerializeField] private GameObject SelectSprite;		//터치상태 On/Off
	[SerializeField] private UILabel selectLabel;			//터치시 글씨 On
	[SerializeField] private UILabel releaseLabel;			//터치시 글씨 Off
	[SerializeField] private AnimationWrapper StampAni;
	
	private string title;
	
	private void OnEnable()
	{
		
	}
	
	//데이터 설정 함수 .
	public void SetItemInfo(BaseLeftListDialog _parent, string _title, bool isStampActive = false)
	{
		parent = _parent;
		title = _title;
		selectLabel.text = title;
		releaseLabel.text = title;
		StampAni.gameObject.SetActive(isStampActive);
	}
	
	//터치 이벤트.
	public void ClickItem()
	{
		SelectSprite.SetActive(true);
		// The parent is expected to call ReleaseItem on the previously selected entry.
		parent.RefreshSelectItem(this);
	}
	
	//선택된 아이템을 해제해줌.
	public void ReleaseItem()
	{
		SelectSprite.SetActive(false);
	}

	/// <summary>
	/// Waits one frame so the stamp is activated and rewound after layout, letting the animation
	/// start from its first frame.
	/// </summary>
	public IEnumerator PlayAni()
	{
		yield return new WaitForEndOfFrame();

		StampAni.gameObject.SetActive(true);
		StampAni.Rewind();
		StampAni.Play();
	}
}
