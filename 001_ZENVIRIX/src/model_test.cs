/// <summary>Switches for test builds. isIOSUDWOn shows the lobby's event button on iOS while the
/// service is in review; this is an Android build, so it is off.</summary>
public static class model_test
{
	public static bool isIOSUDWOn = false;
}
