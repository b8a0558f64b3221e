using UnityEngine;


/// <summary>
/// 마케팅 연동을 위한 베이스 스크립트
/// 각 클래스로 분리 시 이 스크립트 상속 받고 함수만 추가 하여 간단히 사용 가능
/// </summary>
public class MarketingBase : MonoBehaviour {

	/// <summary>
	/// 사용자가 해당 ActionName와 함께 메소드를 호출 하였을 경우 동작합니다.
	/// </summary>
	public enum ActionName
	{
		/// <summary>
		/// Unity stores the Actions lists as numbers, so inserting or reordering members changes
		/// the actions already set on tools. Renaming one changes the remarketing text.
		/// </summary>
		Install,
		Open,			// SNS 공유 시 반복 호출 가능성 있음
		Update,
		Login,			// E-mail 입력 시 호출
		Nickname,		// 로그인 후 캐릭터 생성(Create)시
		Purchase,		// AOS 에서는 Unity 에서 InApp 결제 후 호출됨.
		TutorialStart,
		TutorialEnd,
		TutorialStart_Battle,
		TutorialEnd_Battle,
		CdnDownloadOk,
		CdnDownloadFinish,
		Level3,
		Level5,
		Level10,
		Level15,
		Level20,
		Level25,
		Level30,
		Level35,
		Level40,
		Level45,
		Level50,
	}	// end enum ActionName

	/// <summary>
	/// 생성 시 이벤트 액션을 추가 합니다.
	/// </summary>
	public ActionName[] Actions;

	/// <summary>
	/// ActionName의 이벤트가 호출되었을 경우 호출 됩니다.
	/// </summary>
	/// <param name="actionName">호출된 ActionName.</param>
	/// <param name="args">부가적인 인자.</param>
	public virtual void UserAction(ActionName actionName, params string[] args)
	{
	}	// end UserAction
}	// end MarketingBase
