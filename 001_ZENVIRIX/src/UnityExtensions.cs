using System;
using UnityEngine;


/// <summary>
/// Unity Object의 확장 메서드들
/// </summary>
public static class UnityExtensions
{
	// Transform ===============================================================
	/// <summary> Transform에서 Child Object를 찾고 없으면 에러를 발생시킨다 </summary>
	public static Transform FindChildSurely(this Transform self, string name)
	{
		// FindChild searches direct children only, so a name nested deeper counts as not found and
		// throws.
		Transform child = self.FindChild(name);
		if( child == null ) { throw new Hwal2ClientException(YYY.With("Transform Not Found. (self:'{0}', name:'{1}')", self.name, name)); }
		return child;
	}

	/// <summary> Transform에서 Child Object를 찾고 Compoenet를 찾아 null이 아니면 리턴한다 </summary>
	public static T FindChildComponentOrDefault<T>(this Transform self, string name)
	{
		Transform child = self.FindChild(name);
		// A missing child yields default(T), which is null for reference types; a found child may
		// still give null when it lacks the component.
		if( child == null ) { return default(T); }
		return child.GetComponent<T>();
	}

	/// <summary> Transform에서 Child Object를 찾고 Compoenet를 찾아 null이 아니면 콜백을 호출한다 </summary>
	public static void FindChildComponent<T>(this Transform self, string name, Action<T> cb)
	{
		Transform child = self.FindChild(name);
		if( child != null )
		{
			// The callback runs whenever the child exists, even if GetComponent returns null, so
			// the callback must accept null.
			cb(child.GetComponent<T>()); 
		}
	}

	/// <summary> Transform에서 Component를 찾고 없으면 예외를 발생시킨다 </summary>
	public static T GetComponentSurely<T>(this Transform self)
	{
		T comp = self.GetComponent<T>();
		// Compared with null for an unconstrained T, so this check only catches reference-type
		// components.
		if( comp == null ) { throw new Hwal2ClientException(YYY.With("Component Not Found. (self:'{0}', type:'{1}')", self.name, typeof(T).Name)); }
		return comp;	
	}

	/// <summary> Transform에서 Component를 찾고 없으면 예외를 발생시킨다 (자식 트랜스폼 까지 체크) </summary>
	public static T GetComponentInChildrenSurely<T>(this Transform self)
	{
		// GetComponentInChildren also checks the transform itself first, then its descendants.
		T comp = self.GetComponentInChildren<T>();
		if (comp == null) { throw new Hwal2ClientException(YYY.With("Component Not Found. (self:'{0}', type:'{1}')", self.name, typeof(T).Name)); }
		return comp;	
	}

	/// <summary> Transform에서 자식 트랜스폼 까지 Component들을 찾고 하나도 없으면 예외를 발생시킨다 </summary>
	public static T[] GetComponentsInChildrenOrThrow<T>(this Transform self)
	{
		T[] comps = self.GetComponentsInChildren<T>();
		if (comps.Length == 0) { throw new Hwal2ClientException(YYY.With("Component Not Found. (self:'{0}', type:'{1}')", self.name, typeof(T).Name)); }
		return comps;
	}

	/// <summary> CommonUtility.ChangeLayersRecursively as an extension </summary>
	public static void ChangeLayersRecursively(this Transform self, Layers layerNo) { CommonUtility.ChangeLayersRecursively(self, layerNo); }

	/// <summary> CommonUtility.FindChildObjectByName as an extension </summary>
	public static Transform FindChildObjectByName(this Transform self, string objname) { return CommonUtility.FindChildObjectByName(self, objname); }

	// GameObject =============================================================

	/// <summary> GameObject에서 Component를 찾고 없으면 예외를 발생시킨다 </summary>
	public static T GetComponentSurely<T>(this GameObject self)
	{
		T comp = self.GetComponent<T>();
		if( comp == null ) { throw new Hwal2ClientException(YYY.With("Component Not Found. (self:'{0}', type:'{1}')", self.name, typeof(T).Name)); }
		return comp;
	}


	// Window Size =============================================================

	public static void GetWebViewWindwosSizeForPanel(this UIPanel targetPanel, Camera cam, ref Vector2 size, ref Vector2 point)
	{
		// UI Rect 의 Anchor를 갱신 (이거안하면 Window의 사정크기가 이상해짐)
		targetPanel.Update();

		// Camera pixels are rescaled to the original screen size; for example, a 1280-wide
		// original over a 640-pixel camera gives a factor of 2.
		var oriScreenSize = GameManager.Instance.OriScreenSize;
		var scaleFactor = new Vector2(oriScreenSize.x / cam.pixelWidth, oriScreenSize.y / cam.pixelHeight);

		// Corner 1 is the top-left and corner 3 the bottom-right, so p gives the view origin and q
		// the far edge.
		var p = new Vector3(targetPanel.worldCorners[1].x, targetPanel.worldCorners[1].y);
		var q = new Vector3 (targetPanel.worldCorners[3].x, targetPanel.worldCorners[3].y);
		
		//이것으로 월드 좌표계를 카메라 좌표계로 바꿔줍니다.
		p = cam.WorldToScreenPoint(p);
		q = cam.WorldToScreenPoint(q);
		
		//네이티브 웹 뷰에 입히기 위해 위치를 픽셀 단위로 바꿔줍니다.
		p.x *= scaleFactor.x;
		p.y *= scaleFactor.y;
		q.x *= scaleFactor.x;
		q.y *= scaleFactor.y;
		
		// 좌표축을 바꿔줍니다.
		var x = p.x;
		// Screen space grows upward while the web view grows downward, so y is flipped against the
		// original height.
		var y = oriScreenSize.y - p.y;
		// Width and height come out as the right margin and the bottom margin, not as spans;
		// callers must read size that way.
		var width = oriScreenSize.x - q.x;
		var height = q.y;

		point.x = x;
		point.y = y;
		size.x = width;
		size.y = height;
	}

	/// <summary>
	/// Same mapping as the panel version, but the corners come from the rect's own bounds, so no
	/// anchor update is needed.
	/// </summary>
	public static void GetWebViewWindwosSizeForRectTrans(RectTransform targetRect, Camera cam, ref Vector2 size, ref Vector2 point)
	{
		var oriScreenSize = GameManager.Instance.OriScreenSize;
		var scaleFactor = new Vector2(oriScreenSize.x / cam.pixelWidth, oriScreenSize.y / cam.pixelHeight);

		var transform = targetRect.transform;
		// TransformPoint takes local rect corners into world space before WorldToScreenPoint;
		// skipping it would give wrong screen points.
		var p = transform.TransformPoint(new Vector3(targetRect.rect.xMin, targetRect.rect.yMax));
		var q = transform.TransformPoint(new Vector3(targetRect.rect.xMax, targetRect.rect.yMin));

		//이것으로 월드 좌표계를 카메라 좌표계로 바꿔줍니다.
		p = cam.WorldToScreenPoint(p);
		q = cam.WorldToScreenPoint(q);
		
		//네이티브 웹 뷰에 입히기 위해 위치를 픽셀 단위로 바꿔줍니다.
		p.x *= scaleFactor.x;
		p.y *= scaleFactor.y;
		q.x *= scaleFactor.x;
		q.y *= scaleFactor.y;

		// 좌표축을 바꿔줍니다.
		var x = p.x;
		var y = oriScreenSize.y - p.y;
		var width = oriScreenSize.x - q.x;
		var height = q.y;
		
		point.x = x;
		point.y = y;
		size.x = width;
		size.y = height;
	}
}
