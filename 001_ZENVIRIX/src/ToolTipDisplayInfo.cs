/*
 * Checks whether a tooltip's box collider extends beyond the box collider of its allowed display
 * space. For each side where it sticks out, DisplayCheck records the overshoot distance in a
 * collide result, which the caller can use to reposition the tooltip.
 */
using UnityEngine;
using System.Collections.Generic;

public class ToolTipDisplayInfo
{
	public enum EToolTipDisplayDirectionType
	{
		INVALID_TYPE,
		LEFT,
		RIGHT,
		UP,
	}

	public class ToolTipDisplayCollideResult
	{
		/// <summary>
		/// Holds up to four entries per DisplayCheck call, one for each side that is exceeded; it
		/// is never cleared here.
		/// </summary>
		public List<CollideInfo> collideInfos = new List<CollideInfo>();

		public ToolTipDisplayCollideResult()
		{

		}

		public bool IsCollide()
		{
			if (collideInfos.Count == 0)
				return false;

			return true;
		}

		public class CollideInfo
		{
			public float outSideLength;
			public EToolTipCollisionResultType collideInfo;

			public CollideInfo(float	_outSideLength, EToolTipCollisionResultType _collideInfo)
			{
				outSideLength	= _outSideLength;
				collideInfo		= _collideInfo;
			}
		}
	}

	public enum EToolTipCollisionResultType
	{
		INVALID_TYPE,
		COLLIDE_TOP,
		COLLIDE_BOTTOM,
		COLLIDE_RIGHT,
		COLLIDE_LEFT,
	}

	public EToolTipDisplayDirectionType	tooltipDisplayDirType;
	public BoxCollider					toolTipDisplaySpaceCollider;
	
	public ToolTipDisplayInfo(EToolTipDisplayDirectionType _toolTipDirType, BoxCollider _toolTipDisplaySpaceCollider = null)
	{
		tooltipDisplayDirType			= _toolTipDirType;
		toolTipDisplaySpaceCollider		= _toolTipDisplaySpaceCollider;
	}

	/// <summary>
	/// Appends to the given result rather than replacing it, so entries from earlier calls stay and
	/// count toward the return value; result must not be null. With no display-space collider
	/// nothing is checked. For example, with a space max.y of 5 and a target max.y of 6.5, a
	/// COLLIDE_TOP entry of 1.5 is added.
	/// </summary>
	public bool DisplayCheck(BoxCollider checkTarget, ref ToolTipDisplayCollideResult result)
	{
		if (toolTipDisplaySpaceCollider != null)
		{
			//판정치 되는 panel에 콜라이더추가
			toolTipDisplaySpaceCollider.enabled = true;

			//Top
			if (toolTipDisplaySpaceCollider.bounds.max.y < checkTarget.bounds.max.y)
			{
				result.collideInfos.Add(new ToolTipDisplayCollideResult.CollideInfo(checkTarget.bounds.max.y - toolTipDisplaySpaceCollider.bounds.max.y, EToolTipCollisionResultType.COLLIDE_TOP));
			}

			//Bottom
			if (toolTipDisplaySpaceCollider.bounds.min.y > checkTarget.bounds.min.y)
			{
				result.collideInfos.Add(new ToolTipDisplayCollideResult.CollideInfo(toolTipDisplaySpaceCollider.bounds.min.y - checkTarget.bounds.min.y, EToolTipCollisionResultType.COLLIDE_BOTTOM));
			}

			//Left
			if (toolTipDisplaySpaceCollider.bounds.min.x > checkTarget.bounds.min.x)
			{
				// Left and right, or top and bottom, can both be recorded when the target is
				// larger than the space.
				result.collideInfos.Add(new ToolTipDisplayCollideResult.CollideInfo(toolTipDisplaySpaceCollider.bounds.min.x - checkTarget.bounds.min.x, EToolTipCollisionResultType.COLLIDE_LEFT));
			}
			
			//Right
			if (toolTipDisplaySpaceCollider.bounds.max.x < checkTarget.bounds.max.x)
			{
				result.collideInfos.Add(new ToolTipDisplayCollideResult.CollideInfo(checkTarget.bounds.max.x - toolTipDisplaySpaceCollider.bounds.max.x, EToolTipCollisionResultType.COLLIDE_RIGHT));
			}

			//판정된 패널의 collider는 판정후에 꺼줌.
			toolTipDisplaySpaceCollider.enabled = false;
		}
		return result.IsCollide();
	}
}
