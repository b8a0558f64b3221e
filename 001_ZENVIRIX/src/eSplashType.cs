/// <summary>The splash screens SplashController.RunSplash can show.</summary>
public enum eSplashType
{
	Intro,
	KakaoSplash,
	Four33Splash,
	ChinaNotice,
}
