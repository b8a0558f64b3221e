using UIHelp;
using UnityEngine;

/// <summary>
/// Friendly match popup. For a received challenge it shows the challenger and answers it (accept
/// or refuse); for a practice match against a recorded battle it shows that opponent and starts
/// the practice match.
/// </summary>
public class FriendlymatchSettingPopup : BaseDialog
{
	public UILabel TitleLabel;
	public UILabel NameLabel;
	public UILabel LevelLabel;
	public UITexture PictureTexture;
	public UITexture NationTexture;

	private BattleRecord practiceRecord;

	public override EPopUpType Type { get { return EPopUpType.FriendlymatchSettingPopup; } }

	public override void Show()
	{
		base.Show();
		if (practiceRecord == null && Cache.Me.friendlyMatchRequester != null)
			SetOpponent(Cache.Me.friendlyMatchRequester);
	}

	public void SetTitle(string title)
	{
		if (TitleLabel != null)
			TitleLabel.text = title;
	}

	public void SetPractice(BattleRecord record)
	{
		practiceRecord = record;
		if (record != null && record.EnemyInfo != null && record.EnemyInfo.MatchInfo != null)
			SetOpponent(record.EnemyInfo.MatchInfo);
	}

	public void OnAccept()
	{
		if (practiceRecord != null)
		{
			// The practice request itself is sent by the matching state, which finds the match
			// fixed and the practice style set.
			Cache.Practice.Record = practiceRecord;
			Cache.Practice.MeMatch = practiceRecord.MyInfo.MatchInfo;
			Cache.Practice.EnemyMatch = practiceRecord.EnemyInfo.MatchInfo;
			Cache.Me.MatchingStyle = EMatchingStyle.Practice;
			Cache.Me.alreadyFixedMatching = true;
			AllClose();
			AnteroomAndMatchingLogic.InitMatchUp();
			UIManager.BaseScene.ShowFormType(EFormType.PVPMatchingRoomForm, false);
			MainSceneManager.Instance.StateControl.ChangeState(SceneStateId.PvpMatching);
			return;
		}

		FriendlyMatcRpcHelper.FriendlyMatchAccept();
		AllClose();
	}

	public void OnReject()
	{
		if (practiceRecord == null)
			FriendlyMatcRpcHelper.FriendlyMatchReject();
		AllClose();
	}

	/// <summary>Closes the popup; the friendly match helper forgets it.</summary>
	public void AllClose()
	{
		OnClose();
	}

	public override void OnClose()
	{
		if (FriendlyMatcRpcHelper._settingPopup == this)
			FriendlyMatcRpcHelper._settingPopup = null;
		base.OnClose();
	}

	private void SetOpponent(MatchUserInfo opponent)
	{
		if (opponent.player == null)
			return;
		if (NameLabel != null)
			NameLabel.text = UIHelper.GetNationalAthleteName(opponent.player);
		if (LevelLabel != null)
			LevelLabel.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.LevelNum, opponent.player.Level);
		if (opponent.profile != null)
			Singleton<UIManager>.I.GetPictureAndNationFlag(PictureTexture, NationTexture, opponent.profile);
	}
}
