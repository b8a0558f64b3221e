/*
 * Turns NGUI press and click events into two callbacks for an item card: a short click on release
 * and a long click once the press is held past 0.25 seconds. OnPress starts a timer and stores the
 * touch point, and Update grows the timer every frame. Both paths cancel if the pointer has moved
 * beyond the camera's click threshold.
 */
using UnityEngine;

public class ClickController : MonoBehaviour
{
	private const	float			cClearTime		= -1;
	private const	float			cLongClickTime	= 0.25f;

	[System.NonSerialized]
	public	object					Item;
    public  ItemCard                Card;

    public  System.Action           ShortFunc;
    private Click                   ShortClick;
	private Click					LongClick;


	private	bool					_Press			= false;
	private	float					_Time			= cClearTime;
	private	Vector3					_ClickPos;
    public bool LongClickSound = true;

	void Awake()
	{
		Item						= null;
		ShortClick					= null;
		LongClick					= null;
	}

	public void SetClick(vt_PlayerItem item, ItemCard card, Click shortClick = null, System.Action shortFunc = null)
	{
		Item						= item;
		Card						= card;
		ShortClick					= shortClick;
	    ShortFunc = shortFunc;
	}

	public void SetLongClick(vt_PlayerItem item, Click longClick = null)
	{
		Item						= item;
		LongClick					= longClick;
	}

	void OnShortClick()
	{
		if (ShortClick == null)
			return;
	    // During a tutorial the press, timer and drag checks are skipped, so a click always goes
	    // through.
	    if (Singleton<TutorialManager>.Instance.IsPlaying == false)
	    {
		    // After a long click fires, the timer is cleared to -1, so the release click that
		    // follows is dropped here instead of firing a short click too.
		    if ( _Press || _Time < 0 )
		        return;
		
		    if ( !IsInClickArea() )
		        return;
		}

	    if (ShortFunc != null)
	        ShortFunc();
		FmodAudioController.Instance.playOneShot("UI", "UI_Basic_Button", 0);
		ShortClick(Item, Card);
	}

	void OnLongClick()
	{
		// Time keeps accumulating every frame unless it has been cleared. Only the check below,
		// made while pressed, decides when the long press fires.
		if ( 0 <= _Time )
			_Time				+= Time.deltaTime;

		if ( 0 <= _Time && _Press )
		{
			if ( !IsInClickArea() )
			{
				_Press			= false;
				return;
			}

			// Example: a press held 0.3 seconds without moving passes 0.25, so LongClick fires
			// once and the reset keeps it from repeating.
			if ( cLongClickTime < _Time )
			{
				_Press			= false;
				_Time			= cClearTime;

				if(LongClick != null)
				{
                    if (LongClickSound)
					    FmodAudioController.Instance.playOneShot("UI", "UI_Basic_Button", 0);

					LongClick(Item, Card);
				}
			}
		}
	}

	void Update()
	{
		OnLongClick();
	}

	void OnClick()
	{
		_Press					= false;
		OnShortClick();
	}

	void OnPress(bool isPress)
	{
		if(isPress){
			_Time					= 0;
			_ClickPos				= Input.mousePosition;
		}	

		_Press					= isPress;
	}

	private bool IsInClickArea()
	{
		// Distance is the sum of the absolute axis differences; moving 10 pixels right and 6 up
		// gives 16, which is compared with the camera's touchClickThreshold.
		Vector3 direction			= _ClickPos - Input.mousePosition;

		if ( Mathf.Abs(direction.x) + Mathf.Abs(direction.y) + Mathf.Abs(direction.z) > UIManager.BaseScene.NGUICam.touchClickThreshold )
			return false;

		return true;
	}
}
