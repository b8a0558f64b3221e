/// <summary>
/// The device's vibrator. This device has none: Init finds no motor and the calls do nothing.
/// </summary>
public static class Vibration
{
	public static bool HasVibrator { get; private set; }

	public static void Init()
	{
		HasVibrator = false;
	}

	public static void Vibrate()
	{
	}

	public static void Vibrate(long milliseconds)
	{
	}

	public static void Vibrate(long[] pattern, int repeat)
	{
	}
}
