/*
 * Scene manager for the loading scene: Start sets the state to TableLoadStart, while Run and
 * OnUnhandledException have empty bodies, so nothing shown here moves the state on. ShowPopup and
 * ChangeNextScene pass through to the UI manager and the game manager.
 */
using UnityEngine;

public class LoadingSceneManager : SceneManager
{
	enum Loading_State{
		None,
		
		/// 외부 테이블 로딩시작
		TableLoadStart,
		/// 외부 테이블 로딩
		TableLoading,
		
		/// 패치 체크 시작
		PatchStart,
		/// 패치 시작
		Patch,
		
		/// 다음 스텝으로 넘어감
		Compelete,
	}
	
	Loading_State currentState;

	bool isTableLoadComplete = false;
		
	void Awake ()
	{
	}
		
	void Start ()
	{
		currentState = Loading_State.TableLoadStart;
	}

	public override void Run(float deltaTime) 
	{
	}
		
	public void ShowPopup(string title, string contents)
	{
		Singleton<UIManager>.Instance.ShowLabelOnlyPopup(title, contents, E_BUTTONSTYLE.BUTTON_SYSTEM, E_LABELSTYLE.LABEL_ONLY);
	}
	
	void ChangeNextScene()
	{
		UnitySingletonPersistent<GameManager>.Instance.SetGotoLobby();
	}
	
	public override void OnUnhandledException (string log, string stackTrace)
	{
		
	}

}
