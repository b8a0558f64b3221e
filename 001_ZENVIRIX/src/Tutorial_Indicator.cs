using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pooled pointer, particle and box highlight attached to a UI target. It copies the target panel's
/// depth and sorting order so that it draws above the target.
/// </summary>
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

	private UIButton parentButton;

	private UIDraggablePanel2 draggablePanel;

	private ClickController parentClickController;

	private UIEventListener parentEventListener;

	private Camera uiCam;

	private Transform otherParent;

	private Vector3 prePosition;

	/// <summary>
	/// Returns null when the button is null or the pooled object lacks this component. The
	/// indicator destroys itself on the button's first click.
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
		Tutorial_Indicator component = gameObject.GetComponent<Tutorial_Indicator>();
		if (component == null)
		{
			return null;
		}
		// Starts hidden. CheckPosition shows it again only when the target has a UIPanel above it.
		component.HideIndicator();
		component.parentButton = _button;
		// Only targets inside a UIDraggablePanel2 get the per-frame visibility check in Update.
		component.draggablePanel = _button.gameObject.GetComponentInParent<UIDraggablePanel2>();
		component.uiCam = UIManager.BaseScene.UICam;
		component.parentButton.onClick.Add(new EventDelegate(component.OnDestroyButton));
		if (_otherParent == null)
		{
			component.transform.SetParent(component.parentButton.transform, false);
		}
		else
		{
			// Keeps the world position under the other parent, then snaps onto the button and
			// resets the scale. It follows the button visually without being its child.
			component.transform.SetParent(_otherParent, true);
			component.transform.position = component.parentButton.transform.position;
			component.transform.localScale = Vector3.one;
		}
		component.CheckPosition(component.parentButton.gameObject);
		return component;
	}

	/// <summary>
	/// No click hook is added here, so the caller removes this indicator with Destory.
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
		Tutorial_Indicator component = gameObject.GetComponent<Tutorial_Indicator>();
		if (component == null)
		{
			return null;
		}
		component.HideIndicator();
		component.parentClickController = _button;
		component.draggablePanel = _button.gameObject.GetComponentInParent<UIDraggablePanel2>();
		component.uiCam = UIManager.BaseScene.UICam;
		component.transform.SetParent(component.parentClickController.transform, false);
		component.CheckPosition(component.parentClickController.gameObject);
		return component;
	}

	public static Tutorial_Indicator CreateIndicator(UIEventListener _eventLinstener)
	{
		if (_eventLinstener == null)
		{
			return null;
		}
		GameObject gameObject = GameObjectAllocator.AllocatePool("Tutorial_Indicator", "commonui.assetbundle");
		Tutorial_Indicator component = gameObject.GetComponent<Tutorial_Indicator>();
		component.HideIndicator();
		component.parentEventListener = _eventLinstener;
		// Appends to the existing onClick chain so earlier handlers still run.
		component.parentEventListener.onClick = (UIEventListener.VoidDelegate)Delegate.Combine(component.parentEventListener.onClick, new UIEventListener.VoidDelegate(component.OnDestroyEventListener));
		component.transform.SetParent(component.parentEventListener.transform, false);
		component.CheckPosition(component.parentEventListener.gameObject);
		return component;
	}

	/// <summary>
	/// isOnIndicator and isOnParticle switch the pointer panel and the particle independently.
	/// </summary>
	public static Tutorial_Indicator CreateIndicator(GameObject indicatorObj, bool isOnIndicator = true, bool isOnParticle = true)
	{
		if (indicatorObj == null)
		{
			return null;
		}
		GameObject gameObject = GameObjectAllocator.AllocatePool("Tutorial_Indicator", "commonui.assetbundle");
		Tutorial_Indicator component = gameObject.GetComponent<Tutorial_Indicator>();
		component.HideIndicator();
		component.transform.SetParent(indicatorObj.transform, false);
		component.CheckPosition(indicatorObj, isOnIndicator, isOnParticle);
		return component;
	}

	/// <summary>
	/// Shows only the particle, with the pointer panel off. size overrides the start size of every
	/// particle system under it.
	/// </summary>
	public static Tutorial_Indicator CreateOnlyIndicatorEffect(GameObject indicatorObj, float size = 0.2f)
	{
		if (indicatorObj == null)
		{
			return null;
		}
		GameObject gameObject = GameObjectAllocator.AllocatePool("Tutorial_Indicator", "commonui.assetbundle");
		Tutorial_Indicator component = gameObject.GetComponent<Tutorial_Indicator>();
		component.transform.SetParent(indicatorObj.transform, false);
		component.CheckPosition(indicatorObj, false);
		ParticleSystem[] componentsInChildren = component.IndicatorParticle.gameObject.GetComponentsInChildren<ParticleSystem>();
		for (int i = 0; i < componentsInChildren.Length; i++)
		{
			componentsInChildren[i].startSize = size;
		}
		return component;
	}

	/// <summary>
	/// Shows only the box sprite, sized to width by height.
	/// </summary>
	public static Tutorial_Indicator CreateBoxIndicator(GameObject indicatorObj, int width, int height)
	{
		if (indicatorObj == null)
		{
			return null;
		}
		GameObject gameObject = GameObjectAllocator.AllocatePool("Tutorial_Indicator", "commonui.assetbundle");
		Tutorial_Indicator component = gameObject.GetComponent<Tutorial_Indicator>();
		component.transform.SetParent(indicatorObj.transform, false);
		component.CheckPosition(indicatorObj, false, false, true);
		component.BoxSpr.width = width;
		component.BoxSpr.height = height;
		return component;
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
		parentButton.onClick.Remove(new EventDelegate(OnDestroyButton));
		Destory();
	}

	private void OnDestroyEventListener(GameObject go, object parameter)
	{
		parentEventListener.onClick = (UIEventListener.VoidDelegate)Delegate.Remove(parentEventListener.onClick, new UIEventListener.VoidDelegate(OnDestroyEventListener));
		Destory();
	}

	private void effectActive()
	{
		// Recomputes only when the indicator has moved since the last check, for example after the
		// panel scrolled.
		if (!(prePosition == base.transform.position))
		{
			prePosition = base.transform.position;
			UIPanel panel = draggablePanel.panel;
			float num = 0f;
			float num2 = 0f;
			float num3 = 0f;
			Vector3 vector = uiCam.WorldToScreenPoint(base.transform.position);
			// worldCorners[0] is the bottom-left corner and [2] is the top-right corner.
			Vector3 vector2 = uiCam.WorldToScreenPoint(panel.worldCorners[0]);
			Vector3 vector3 = uiCam.WorldToScreenPoint(panel.worldCorners[2]);
			if (draggablePanel.movement == UIScrollView.Movement.Vertical)
			{
				num3 = vector.y;
				// A 20-pixel screen margin at each end hides the particle just before the target
				// scrolls out of view.
				num = vector2.y + 20f;
				num2 = vector3.y - 20f;
			}
			else if (draggablePanel.movement == UIScrollView.Movement.Horizontal)
			{
				num3 = vector.x;
				num = vector2.x + 20f;
				num2 = vector3.x - 20f;
			}
			// Example: a panel spanning screen y 100 to 500 gives a visible band of 120 to 480, so
			// a target at y 490 hides the particle. For any other movement type all three values
			// stay 0 and the particle is hidden.
			ParticleObject.gameObject.SetActive(num3 < num2 && num3 > num);
		}
	}

	/// <summary>
	/// Does nothing when obj has no parent UIPanel, which leaves the indicator hidden.
	/// </summary>
	private void CheckPosition(GameObject obj, bool isOnIndicator = true, bool isOnParticle = true, bool IsOnBox = false)
	{
		UIPanel componentInParent = obj.GetComponentInParent<UIPanel>();
		if (componentInParent != null)
		{
			IndicatorObject.SetActive(true);
			IndicatorPanel.gameObject.SetActive(isOnIndicator);
			// Depth +20 draws above the target's panel, and the matching sortingOrder keeps the
			// indicator in the target's sorting group.
			IndicatorPanel.depth = componentInParent.depth + 20;
			IndicatorPanel.sortingOrder = componentInParent.sortingOrder;
			IndicatorPanel.Update();
			IndicatorParticle.gameObject.SetActive(isOnParticle);
			IndicatorParticle.m_SortingOrder = componentInParent.sortingOrder;
			IndicatorParticle.Update();
			BoxPanel.gameObject.SetActive(IsOnBox);
			BoxPanel.depth = componentInParent.depth + 20;
			BoxPanel.sortingOrder = componentInParent.sortingOrder;
			BoxPanel.Update();
		}
	}
}
