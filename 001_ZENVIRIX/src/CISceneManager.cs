/*
 * Runs the CI scene: on start it selects the CI UI, enables the UI camera, starts the splash
 * coroutine, reports install and open actions, and picks the local language. Each Run tick polls
 * the splash controller's finish flag and, once it is set, prepares audio and requests the
 * LoginNetTest scene.
 */
using UnityEngine;

public class CISceneManager : SceneManager
{
    [SerializeField] SplashController SplashCtl;
	bool sceneClose = false;

	public bool SceneClose
	{
		set { sceneClose = value; }
	}

    void Start()
    {
        Singleton<UIManager>.Instance.SceneSelect(SceneType.CI);
		UIManager.BaseScene.UICamEnable(true);

        // The coroutine chain ends by setting SplashCtl.IsSplashFinish, which Run polls.
        StartCoroutine(SplashCtl.StartSplash());

        UnitySingletonPersistent<MarketingToolManager>.Instance.UserAction(MarketingBase.ActionName.Install);
        UnitySingletonPersistent<MarketingToolManager>.Instance.UserAction(MarketingBase.ActionName.Open);

        LocalSwitch.DecideLocalLanguage();
    }
    
    public override void Run(float deltaTime)
	{
        if (SplashCtl.IsSplashFinish)
            OnNextScene();
	}

	public override void OnUnhandledException(string log, string stackTrace)
	{
	}

    void OnNextScene()
    {
        // GameManager setup runs before the scene change is requested.
        UnitySingletonPersistent<GameManager>.Instance.InitAudioController();
		UnitySingletonPersistent<GameManager>.Instance.InitGarleVan();

        UnitySingletonPersistent<GameManager>.Instance.SetNextScene(SceneType.LoginNetTest);
    }
}
