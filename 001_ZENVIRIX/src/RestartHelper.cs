using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PELVEDEX.Hwal2.Net;
using PELVEDEX.AssetBundles;
using UnityEngine.SceneManagement;
using PathologicalGames;


/// <summary>
/// DontDestroyOnLoad keeps this object, and its coroutine, alive through LoadScene(0).
/// </summary>
public class RestartHelper : MonoBehaviour
{
    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }
    public void PrepareRestart()
    {
        StartCoroutine(this.DelayStart());
    }

    IEnumerator DelayStart()
    {
        // 로그 아웃처리 이후 Restart를 Invoke 하는데, 연라이브러리의 버그로 인해 LogOut에 실패하였더라도
        // OnDisconnect Callback이 불릴 가능성이 있으며 이를 통해 잘못된 커넥션 정보를 초기화하게된다.
        // 예외 처리를 위해 Restart 콜백 이후 Libray Invokeque를 강제 종료하도록 호출순서를 조정한다.
        NetHwal2.LeptonController.ForceCloseSocket();

        UnitySingletonPersistent<AssetBundleManager>.Instance.FlushAssetsBundleHeap();
        PoolManager.SpawnPoolsInst.DestroyAll();
        SavedObjectUtil.DestoryAll();

        // The one-second wait lets the pool and asset teardown settle before scene 0 replaces
        // every loaded scene.
        yield return new WaitForSeconds(1);
        UnityEngine.SceneManagement.SceneManager.LoadScene(0, LoadSceneMode.Single);
        
        yield return new WaitForSeconds(1);
        // Set one second after the load starts, then the helper destroys itself.
        GameManager.I.nextSceneType = SceneType.CI;
        Destroy(gameObject);
    }
}
