using UnityEngine;
using System.Linq;

/// <summary>
/// Popup stepping through arena rank tiers, starting at the player's own rank.
/// </summary>
public class PVPReady_ArenaInfoPopup : BasePopupForm
{
	private int MinRankId = 1;							//기사 계급 최소치
	private int CurArenaRank;							//현재 보여줄 기사 계급
	public PVPInfoPopupListItem InfoItem;				//기사 리스트 아이템
	public GameObject PrevButtonObj;					//이전 계급 버튼
	public GameObject NextButtonObj;					//다음 계급 버튼

	public override EFormType Type
	{
		get{ return EFormType.PVPReady_ArenaInfoPopup; }
	}

	// Use this for initialization
	void Start () {
		SetArenaInfo ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// 기사 계급 세팅.
	/// </summary>
	public void SetArenaInfo()
	{
		CurArenaRank = Cache.Me.SelectedPlayer.ArenaRank;
		CheckIndicatorButton ();
		InfoItem.SetArenaData (CurArenaRank);

	}

	/// <summary>
	/// 이전 계급으로 갔을 때
	/// </summary>
	public void PrevButton()
	{
		CurArenaRank = CurArenaRank - 1;
		CheckIndicatorButton ();
		InfoItem.SetArenaData (CurArenaRank);
	}

	/// <summary>
	/// 다음 계급으로 갔을 때
	/// </summary>
	public void NextButton()
	{
		CurArenaRank = CurArenaRank + 1;
		CheckIndicatorButton ();
		InfoItem.SetArenaData (CurArenaRank);
	}

	/// <summary>
	/// 이전, 다음 인디케이터 버튼 상태 체크
	/// </summary>
	public void CheckIndicatorButton()
	{
		PrevButtonObj.SetActive (true);
		NextButtonObj.SetActive (true);

		// Clamps below the lowest tier so Prev can never step under MinRankId.
		if (CurArenaRank < MinRankId)
						CurArenaRank = MinRankId;

		if (CurArenaRank == MinRankId)
				PrevButtonObj.SetActive (false);

		// Next is hidden when no tier with the following id exists in the arena rank table.
		var next = l_ArenaRank.List.FirstOrDefault(x => x.ArenaRankId == CurArenaRank + 1);
		if (next == null)
			NextButtonObj.SetActive(false);
	}

	#region Close
	public override void OnClose ()
	{
		if (InfoItem != null)
			InfoItem.Destroy ();

		base.OnClose ();
	}
	#endregion
}
