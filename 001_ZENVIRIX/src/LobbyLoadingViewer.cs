/*
 * Prepares the lobby scene over several frames behind a loading screen. The constructor lists
 * bundles to preload, switches the UI manager to the lobby scene and creates the lobby loading
 * screen. InitializeLobbyScene is a coroutine that loads card pools, sets up cut scenes and model
 * handlers and preloads bundles, yielding between steps and raising progress from 0.1 to 1.0.
 * IsSceneInitialized becomes true only at its end, so callers can poll it.
 */
using System.Collections.Generic;
using PELVEDEX.AssetBundles;
using UnityEngine;
using System.Collections;

public class LobbyLoadingViewer
{	
    private bool isSceneInitialized = false;
    
    public bool IsSceneInitialized
    {
        get { return this.isSceneInitialized; }
    }

    private List<string> preloadBundles = new List<string>();

    public LobbyLoadingViewer()
    {
        // PreLoad Bundle선언
        preloadBundles.Clear();
        preloadBundles.Add("modelui.assetbundle");
        preloadBundles.Add("stageui.assetbundle");

		Singleton<UIManager>.Instance.SceneSelect(SceneType.LobbyNew);

        LoadingViewerUtil.CreateLoadingByType(LoadingViewer.E_TYPE.LobbyInit);
    }
	
	public IEnumerator InitializeLobbyScene()
	{
        yield return null;

		LoadingViewerUtil.SetProgress(0.1f);
		
		yield return null;
		
		LoadingViewerUtil.SetProgress(0.3f);

        if( Cache.Status.DirectInventoryEnter == false ){
            yield return null;
        }
		
		ResourceLoader.LoadPool("ItemCardBig", "commonui.assetbundle", false);
		
		// Tops up the common UI bundle's reference count by one when it is below two: a count of 1
		// becomes 2, while 0 becomes only 1.
		if(AssetBundleManager.Instance.GetBundleRef("commonui.assetbundle") < 2)
			AssetBundleManager.Instance.AddBundleRef("commonui.assetbundle");

		yield return null;

		ResourceLoader.LoadPool("ItemCardSmall", "commonui.assetbundle", false);
		
		yield return null;

		LoadingViewerUtil.SetProgress(0.4f);
		
		// Sheet 초기화
		CutSceneManager.Instance.SceneSelect(SceneType.LobbyNew);

		yield return null;
		
		LoadingViewerUtil.SetProgress(0.5f);
		
		// 모델 초기화
	    MainSceneManager.Instance.CharacterModelHandler = new ModelHandler("CharacterModel");
		MainSceneManager.Instance.VehicleModelHandler = new ModelHandler("HorseModel");

		yield return null;		

        ModelManagerUtil.ChangeModelAnimationData(GameStateManager.GameState.GOTO_LOBBY);
		
		LoadingViewerUtil.SetProgress(0.6f);
		
		yield return null;
		
		// PreLoad Bundle
		if(Singleton<BattleUIManager>.isAlive()) {
			// Bundles are preloaded only when not rematching, or when rematching while the game
			// state is WorldRaidList.
			if(!Singleton<BattleUIManager>.Instance.ReMatch || (Singleton<BattleUIManager>.Instance.ReMatch && UnitySingletonPersistent<GameManager>.Instance.CurrentState == EGameState.WorldRaidList)) {		
				for(int i = 0; i < preloadBundles.Count; ++i )
				{
					string bundleName = preloadBundles[i];
					UnitySingletonPersistent<AssetBundleManager>.Instance.LoadAssetBundle(bundleName, false);
	
					// Progress reads 0.7, then 0.8 for the two listed bundles.
					LoadingViewerUtil.SetProgress(0.7f + (0.1f * i));
					yield return null;
				}
			}
		}


		
		LoadingViewerUtil.SetProgress(1.0f);		

        yield return null;

        this.isSceneInitialized = true;
	}
	
	public void Destroy()
	{
	}
}
