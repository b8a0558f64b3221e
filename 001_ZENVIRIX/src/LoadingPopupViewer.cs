/*
 * Shows a one-button popup and waits for it to be dismissed. Create instantiates the common popup
 * prefab under a parent, adds this component, moves it far to the side and hides it. Initialize
 * finds the labels and buttons by name. ClickChecking fills in the text, shows the popup, yields
 * until the OK handler sets the click flag, then hides it again.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Internet, 홈페이지 등 에러가 발생했을 시 노출하기 위함
/// Server는 점검으로 정의되어짐
/// </summary>
public class LoadingPopupViewer : MonoBehaviour
{
	private bool click = false;
	private string Message;
	
	private UILabel titleLabel;
	private UILabel mentLabel;
	private GameObject okButton;
	
	static public LoadingPopupViewer Create( Transform parent )
	{
		GameObject popupObject = GameObjectAllocator.ResAllocate("Prefab/UI/CommonPopup", parent);
		LoadingPopupViewer viewer = popupObject.AddComponent<LoadingPopupViewer>();
		
		popupObject.transform.position = new Vector3(10000.0f,0f,0f);
		popupObject.SetActive(false);
			
		return viewer;
	}
	
	public bool OnClick { get{return click;} }
	
	void Awake()
	{
		Initialize();
	}
	
	private void Initialize()
	{
		titleLabel = GameObject.Find("CommonPopupTitleLabel").GetComponent<UILabel>();
		mentLabel = GameObject.Find("CommonPopupMentLabel").GetComponent<UILabel>();
		okButton = GameObject.Find("CommonPopupCenterOKButton");
		GameObject.Find("CommonPopupOKButton").SetActive(false);
		GameObject.Find("CommonPopupCancelButton").SetActive(false);
		UIEventListener.Get(okButton).onClick = (go, parameter)=>{
			click = true;
		};
	}
	
	public IEnumerator ClickChecking(string title, string contents)
	{
		// Resetting first stops a click from an earlier showing from ending this one at once.
		click = false;
		titleLabel.text = title;
		mentLabel.text = contents;
		
		gameObject.SetActive(true);		
		
		while(!click)
			yield return null;
		
		gameObject.SetActive(false);	
	}
	
	public void SetMessage(string message)
	{
		Message = message;
	}
	
	public void Destroy()
	{
		Destroy(this.gameObject);
	}
}
