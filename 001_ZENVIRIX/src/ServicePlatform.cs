/// <summary>Market codes that the service URLs carry; this build is the Google Play one.</summary>
public enum ServicePlatform
{
	GoogleAos = 1,
	AppleIos = 2,
}
