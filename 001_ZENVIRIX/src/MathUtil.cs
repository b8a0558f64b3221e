/*
 * Shifts an angle by one 360-degree step toward the -180 to 180 range.
 */
using UnityEngine;

public static class MathUtil
{
	//각도 정규화 함수
	//360 => 0
	//370 => 10
	//
	//-10 => -10
	//-360 => 0
	//-370 => -10
	public static float NormalizeAngle(float angle)
	{
		if (angle > 180.0f)
		{
			angle -= 360.0f;
		}
		else if (angle < -180.0f)
		{
			angle += 360.0f;
		}
		return angle;
	}
}
