/*
 * Creates pooled tutorial highlight objects from the Tutorial_Indicator prefab and attaches them
 * to a target: a button, click controller, event listener or plain GameObject. Every factory
 * parents the indicator and calls CheckPosition, which places the indicator, particle and box
 * panels 20 depths above the target's nearest UIPanel and copies its sorting order. The button and
 * event-listener variants hook the target's click so the indicator destroys itself on the first
 * click. When the target sits inside a UIDraggablePanel2, Update hides the particle whenever the
 * indicator scrolls out of the panel's visible area.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Tutorial_Indicator : MonoBehaviour
{
	private const float particleSize = 20f;

	[SerializeField]
	private GameObject IndicatorObject;

	[SerializeField]
	private GameObject ParticleObject;

	[SerializeField]
	private UIPanel BoxPanel;

	[SerializeField]
	private UIPanel IndicatorPanel;

	[SerializeField]
	private ParticleRenderqCtrl IndicatorParticle;

	[SerializeField]
	private UISprite BoxSpr;

	/// <summary>
	/// Only the field matching the CreateIndicator overload used is set; the button and listener
	/// are kept so their click hook can be removed again.
	/// </summary>
	private UIButton parentButton;

	/// <summary>
	/// Set only when the target has a UIDraggablePanel2 ancestor; non-null enables the scroll
	/// visibility check in Update.
	/// </summary>
	private UIDraggablePanel2 draggablePanel;

	private ClickController parentClickController;

	private UIEventListener parentEventListener;

	private Camera uiCam;

	private Transform otherParent;

	/// <summary>
	/// Last world position checked by effectActive, so visibility is recomputed only after a move.
	/// </summary>
	private Vector3 prePosition;

	/// <summary>
	/// Returns null if the button is null or the pooled object or its component cannot be obtained.
	/// With _otherParent, the indicator keeps world space under that parent, is moved onto the
	/// button and reset to unit scale.
	/// </summary>
	public static Tutorial_Indicator CreateIndicator(UIButton _button, Transform _otherParent = null)
	{
		if (_button == null)
		{
			return null;
		}
		GameObject gameObject = GameObjectAllocator.AllocatePool("Tutorial_Indicator", "commonui.assetbundle");
		if (gameObject == null)
		{
			return null;
		}
		Tutorial_Indicator indicator = gameObject.GetComponent<Tutorial_Indicator>();
		if (indicator == null)
		{
			return null;
		}
		// Hidden first so nothing shows unless CheckPosition finds a parent panel and reactivates
		// it.
		indicator.HideIndicator();
		indicator.parentButton = _button;
		indicator.draggablePanel = _button.gameObject.GetComponentInParent<UIDraggablePanel2>();
		indicator.uiCam = UIManager.BaseScene.UICam;
		// The first click on the button destroys the indicator.
		indicator.parentButton.onClick.Add(new EventDelegate(indicator.OnDestroyButton));
		if (_otherParent == null)
		{
			indicator.transform.SetParent(indicator.parentButton.transform, false);
		}
		else
		{
			indicator.transform.SetParent(_otherParent, true);
			indicator.transform.position = indicator.parentButton.transform.position;
			indicator.transform.localScale = Vector3.one;
		}
		indicator.CheckPosition(indicator.parentButton.gameObject);
		return indicator;
	}

	/// <summary>
	/// Registers no click hook, so this indicator stays until Destory is called.
	/// </summary>
	public static Tutorial_Indicator CreateIndicator(ClickController _button)
	{
		if (_button == null)
		{
			return null;
		}
		GameObject gameObject = GameObjectAllocator.AllocatePool("Tutorial_Indicator", "commonui.assetbundle");
		if (gameObject == null)
		{
			return null;
		}
		Tutorial_Indicator indicator = gameObject.GetComponent<Tutorial_Indicator>();
		if (indicator == null)
		{
			return null;
		}
		indicator.HideIndicator();
		indicator.parentClickController = _button;
		indicator.draggablePanel = _button.gameObject.GetComponentInParent<UIDraggablePanel2>();
		indicator.uiCam = UIManager.BaseScene.UICam;
		indicator.transform.SetParent(indicator.parentClickController.transform, false);
		indicator.CheckPosition(indicator.parentClickController.gameObject);
		return indicator;
	}

	public static Tutorial_Indicator CreateIndicator(UIEventListener _eventLinstener)
	{
		if (_eventLinstener == null)
		{
			return null;
		}
		GameObject gameObject = GameObjectAllocator.AllocatePool("Tutorial_Indicator", "commonui.assetbundle");
		Tutorial_Indicator indicator = gameObject.GetComponent<Tutorial_Indicator>();
		indicator.HideIndicator();
		indicator.parentEventListener = _eventLinstener;
		// Delegate.Combine appends the destroy handler after any existing onClick handlers.
		// draggablePanel and uiCam are not set here, so Update runs no visibility check.
		indicator.parentEventListener.onClick = (UIEventListener.VoidDelegate)Delegate.Combine(indicator.parentEventListener.onClick, new UIEventListener.VoidDelegate(indicator.OnDestroyEventListener));
		indicator.transform.SetParent(indicator.parentEventListener.transform, false);
		indicator.CheckPosition(indicator.parentEventListener.gameObject);
		return indicator;
	}

	/// <summary>
	/// Attaches to any GameObject without a click hook; the flags choose whether the indicator
	/// panel and particle are shown. draggablePanel is never set, so Update does nothing.
	/// </summary>
	public static Tutorial_Indicator CreateIndicator(GameObject indicatorObj, bool isOnIndicator = true, bool isOnParticle = true)
	{
		if (indicatorObj == null)
		{
			return null;
		}
		GameObject gameObject = GameObjectAllocator.AllocatePool("Tutorial_Indicator", "commonui.assetbundle");
		Tutorial_Indicator indicator = gameObject.GetComponent<Tutorial_Indicator>();
		indicator.HideIndicator();
		indicator.transform.SetParent(indicatorObj.transform, false);
		indicator.CheckPosition(indicatorObj, isOnIndicator, isOnParticle);
		return indicator;
	}

	/// <summary>
	/// Shows only the particle (indicator panel off) and sets every child ParticleSystem's start
	/// size to size, 0.2 by default. Unlike the other factories it does not call HideIndicator
	/// first.
	/// </summary>
	public static Tutorial_Indicator CreateOnlyIndicatorEffect(GameObject indicatorObj, float size = 0.2f)
	{
		if (indicatorObj == null)
		{
			return null;
		}
		GameObject gameObject = GameObjectAllocator.AllocatePool("Tutorial_Indicator", "commonui.assetbundle");
		Tutorial_Indicator indicator = gameObject.GetComponent<Tutorial_Indicator>();
		indicator.transform.SetParent(indicatorObj.transform, false);
		indicator.CheckPosition(indicatorObj, false);
		ParticleSystem[] particleSystems = indicator.IndicatorParticle.gameObject.GetComponentsInChildren<ParticleSystem>();
		for (int i = 0; i < particleSystems.Length; i++)
		{
			particleSystems[i].startSize = size;
		}
		return indicator;
	}

	/// <summary>
	/// Shows only the box sprite, sized width by height, with the indicator panel and particle both
	/// off.
	/// </summary>
	public static Tutorial_Indicator CreateBoxIndicator(GameObject indicatorObj, int width, int height)
	{
		if (indicatorObj == null)
		{
			return null;
		}
		GameObject gameObject = GameObjectAllocator.AllocatePool("Tutorial_Indicator", "commonui.assetbundle");
		Tutorial_Indicator indicator = gameObject.GetComponent<Tutorial_Indicator>();
		indicator.transform.SetParent(indicatorObj.transform, false);
		indicator.CheckPosition(indicatorObj, false, false, true);
		indicator.BoxSpr.width = width;
		indicator.BoxSpr.height = height;
		return indicator;
	}

	public void HideIndicator()
	{
		IndicatorObject.SetActive(false);
	}

	public void Destory()
	{
		UnityEngine.Object.Destroy(base.gameObject);
	}

	private void Update()
	{
		if (draggablePanel != null)
		{
			effectActive();
		}
	}

	private void OnDestroyButton()
	{
		// Unhooks before destroying so the button's onClick no longer calls into this indicator.
		parentButton.onClick.Remove(new EventDelegate(OnDestroyButton));
		Destory();
	}

	private void OnDestroyEventListener(GameObject go, object parameter)
	{
		// Delegate.Remove matches on target and method, so this new delegate removes the one added
		// at creation.
		parentEventListener.onClick = (UIEventListener.VoidDelegate)Delegate.Remove(parentEventListener.onClick, new UIEventListener.VoidDelegate(OnDestroyEventListener));
		Destory();
	}

	private void effectActive()
	{
		// Unity's Vector3 == compares approximately, so tiny jitters do not trigger a recheck.
		if (!(prePosition == base.transform.position))
		{
			prePosition = base.transform.position;
			UIPanel panel = draggablePanel.panel;
			float visibleMin = 0f;
			float visibleMax = 0f;
			float targetCoord = 0f;
			Vector3 targetScreenPos = uiCam.WorldToScreenPoint(base.transform.position);
			// Corners 0 and 2 are the panel's bottom-left and top-right, converted to screen
			// pixels to compare with the indicator.
			Vector3 bottomLeft = uiCam.WorldToScreenPoint(panel.worldCorners[0]);
			Vector3 topRight = uiCam.WorldToScreenPoint(panel.worldCorners[2]);
			if (draggablePanel.movement == UIScrollView.Movement.Vertical)
			{
				targetCoord = targetScreenPos.y;
				// Trims 20 pixels at each end; e.g. a panel spanning y 100 to 500 shows the
				// particle only for y strictly between 120 and 480.
				visibleMin = bottomLeft.y + 20f;
				visibleMax = topRight.y - 20f;
			}
			else if (draggablePanel.movement == UIScrollView.Movement.Horizontal)
			{
				targetCoord = targetScreenPos.x;
				visibleMin = bottomLeft.x + 20f;
				visibleMax = topRight.x - 20f;
			}
			// For movement that is neither vertical nor horizontal all three values stay 0, so the
			// strict test fails and the particle is hidden.
			ParticleObject.gameObject.SetActive(targetCoord < visibleMax && targetCoord > visibleMin);
		}
	}

	/// <summary>
	/// Does nothing when obj has no UIPanel ancestor, leaving IndicatorObject as it was.
	/// </summary>
	private void CheckPosition(GameObject obj, bool isOnIndicator = true, bool isOnParticle = true, bool IsOnBox = false)
	{
		UIPanel parentPanel = obj.GetComponentInParent<UIPanel>();
		if (parentPanel != null)
		{
			IndicatorObject.SetActive(true);
			IndicatorPanel.gameObject.SetActive(isOnIndicator);
			// Depth +20 draws the indicator above the parent panel, and the copied sorting order
			// keeps it in the same render order group.
			IndicatorPanel.depth = parentPanel.depth + 20;
			IndicatorPanel.sortingOrder = parentPanel.sortingOrder;
			IndicatorPanel.Update();
			IndicatorParticle.gameObject.SetActive(isOnParticle);
			IndicatorParticle.m_SortingOrder = parentPanel.sortingOrder;
			IndicatorParticle.Update();
			BoxPanel.gameObject.SetActive(IsOnBox);
			BoxPanel.depth = parentPanel.depth + 20;
			BoxPanel.sortingOrder = parentPanel.sortingOrder;
			BoxPanel.Update();
		}
	}
}
