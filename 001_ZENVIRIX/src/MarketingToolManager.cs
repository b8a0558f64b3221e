using UnityEngine;

/// <summary>
/// 마켓 지원 매니저
/// </summary>
public class MarketingToolManager : UnitySingletonPersistent<MarketingToolManager> {

	/// <summary>
	/// While false, every action is dropped, even a first Install, which then stays unmarked and
	/// can still be sent later.
	/// </summary>
	public bool IsOn;

	MarketingBase[] MarketingTools;

	/// <summary>
	/// 다른 매니저나 저장 시에 다이얼로그를 없애줘야 하는 경우 사용할 수 있는 안내 함수 
	/// </summary>
	public delegate void onHideDialog();
	public onHideDialog OnHideDialog;

	protected override void Awake () {
		// Tools are collected once, before base Awake, so tools added to the object later are
		// never called.
		this.MarketingTools = base.gameObject.GetComponentsInChildren<MarketingBase>();
		base.Awake();
	}	// end Awake
	
	// Use this for initialization
	public void Start () {
	}
	
	public void OnApplicationPause(bool pauseStatus)
	{
	}

	protected override void OnApplicationQuit()
	{
		base.OnApplicationQuit();
	}

	/// <summary>
	/// 액션 이벤트 메소드.
	/// </summary>
	/// <param name="actionName">액션 이름을 지정 합니다.</param>
	/// <param name="args">부가적인 인자.</param>
	public void UserAction(MarketingBase.ActionName actionName, params string[] args)
	{
		// 켜있는 상태가 아니면 호출 하지 않습니다.
		if (IsOn == false)
			return;
		
		// 인스톨의 경우 한 번만 호출 시켜야 합니다. Install 호출 시 설치 확인 하여 기존 설치가 있는지 아닌지를 봅니다.
		if(actionName == MarketingBase.ActionName.Install && IsCheckInstall() == false)
		{
			// Install is forwarded only on the first run that finds no stored flag.
			return;
		}

		for (int i = 0; i < this.MarketingTools.Length; i++)
		{
			if (IsValidAction(this.MarketingTools[i], actionName))
			{
				this.MarketingTools[i].UserAction(actionName, args);
			}	// end if
		}	// end for
	}	// end UserAction

	/// <summary>
	/// 해당 툴과 액션네임이 유효한지 확인합니다.
	/// </summary>
	/// <returns><c>true</c>, if valid action was ised, <c>false</c> otherwise.</returns>
	/// <param name="tool">MarketingBase 을 상속받은 툴</param>
	/// <param name="actionName">액션네임</param>
	bool IsValidAction(MarketingBase tool, MarketingBase.ActionName actionName)
	{
		bool result = false;
		// A tool with an empty Actions list never receives any action.
		for (int i = 0; i < tool.Actions.Length; i++)
		{
			if (tool.Actions[i] == actionName)
			{
				result = true;
				break;
			}	// end if
		}	// end for

		return result;
	}	// end IsValidAction

	/// <summary>
	/// 해당 클라이언트가 기존에 설치된 사용자인지 아닌지 판별.
	/// </summary>
	/// <returns><c>true</c>, if check install was ised, <c>false</c> otherwise.</returns>
	bool IsCheckInstall()
	{
		// With a null default, only a missing key reads as null. The flag is saved at once, so a
		// later crash cannot resend Install.
		string install = PlayerPrefs.GetString("Install", null);
		
		if (install == null)
		{
			// install check Logic
			PlayerPrefs.SetString("Install", "check");	// Dummy Value
			PlayerPrefs.Save();

			return true;
		}	// end if

		return false;
	}	// end IsCheckInstall
}	// end MarketingToolManager
