/*
 * Converts integer percent, ten-thousandths, millimetres and milliseconds to float scales and base
 * units by division, and seconds back to milliseconds; for example, 2500 ten-thousandths gives
 * 0.25.
 */
using UnityEngine;


public static class UnitConvert 
{
	public static float Percent2Scale(int percent)
	{
		return percent / 100f;
	}

	public static float TP2Scale(int tenThousandPercent)
	{
		return tenThousandPercent / 10000f;
	}

	public static float MMeterToMeter(int milliMeter)
	{
		return milliMeter / 1000f;
	}

	public static float MSecToSec(int milliSecond)
	{
		return milliSecond / 1000f;
	}

	public static float SecToMSec(float sec)
	{
		return sec * 1000;
	}

}
