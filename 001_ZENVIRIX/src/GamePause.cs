/*
 * Shows the pause button, and pauses or resumes a battle. Pausing saves Time.timeScale, sets it to
 * 0, and stops the damage UI camera and the battle timer. A give-up popup can end a single PvE
 * battle. savedTimeScale doubles as the paused flag: 0 means not paused. The show, pause and
 * resume calls do nothing in PvP or raid boss battles.
 */
using UnityEngine;

public class GamePause : UnitySingleton<GamePause>
{
  /// <summary>
  /// Time scale from before pausing; nonzero while paused.
  /// </summary>
  private float savedTimeScale;
  public GameObject GiveupPopup;

  private Popup_LabelOnlyPopup labelpopup;

  public GameObject LeftMode;
  public GameObject RightMode;

  protected override void Awake()
  {
    base.Awake();
  }

  public void ShowPauseButton()
  {
    if (Cache.Status.CurrentBattleMode == BattleMode.PvP //PVP는 생략
        || Cache.Room.MyMatchType == MatchType.PvERaidBoss) //레이드보스는 유저의 의지로 나갈수 없다
      return;


    if (gameObject != null)
      gameObject.SetActive(true);

    // A LeftHandMode of 1 selects the left layout; any other value selects the right.
    if (Singleton<OptionInfo>.Instance.LeftHandMode != 1)
    {
      RightMode.SetActive(true);
      LeftMode.SetActive(false);
    }
    else
    {
      RightMode.SetActive(false);
      LeftMode.SetActive(true);
    }

    if (GiveupPopup != null)
      GiveupPopup.SetActive(false);
  }

  public void DisablePauseButton()
  {
    if (GiveupPopup != null)
      GiveupPopup.SetActive(false);

    if (gameObject != null)
      gameObject.SetActive(false);

    RightMode.SetActive(false);
    LeftMode.SetActive(false);
  }

  public void OnPauseButton()
  {
    if (Cache.Status.CurrentBattleMode == BattleMode.PvP //PVP는 생략
        || Cache.Room.MyMatchType == MatchType.PvERaidBoss) //레이드보스는 유저의 의지로 나갈수 없다
      return;

    // Already paused, so a second press is ignored. Example: at scale 1, pausing saves 1 and sets
    // 0; resuming restores 1 and clears the saved value.
    if (savedTimeScale != 0) return;


    savedTimeScale = Time.timeScale;
    Time.timeScale = 0;
    UnitySingleton<DamageUIRoot>.I.cam.enabled = false;

    GiveupPopup.SetActive(true);

    BattleSceneUI battleUI = Singleton<UIManager>.Instance.GetScene<BattleSceneUI>(UIManager.Scene.Battle);
    battleUI.BattleTimer.DoGamePause(true);
  }

  public void OnResumeButton()
  {
    if (Cache.Status.CurrentBattleMode == BattleMode.PvP //PVP는 생략
         || Cache.Room.MyMatchType == MatchType.PvERaidBoss) //레이드보스는 유저의 의지로 나갈수 없다
      return;

    Time.timeScale = savedTimeScale;
    savedTimeScale = 0;
    GiveupPopup.SetActive(false);

    UnitySingleton<DamageUIRoot>.I.cam.enabled = true;
    BattleSceneUI battleUI = Singleton<UIManager>.Instance.GetScene<BattleSceneUI>(UIManager.Scene.Battle);
    battleUI.BattleTimer.DoGamePause(false);
  }

  public void OnPopupButton()
  {
    // The popup is created once under this transform, then shown again on later presses with the
    // same text and callbacks.
    if (labelpopup == null)
    {
      labelpopup = Singleton<UIManager>.I.CreateLabelOnlyPopup(
          LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.MESSAGE_TITLE),
          LocalSwitch.GetLocalUIString(490),
          this.transform,
          E_BUTTONSTYLE.BUTTON_OKCLOSE,
          E_LABELSTYLE.LABEL_ONLY,
          ExitGame,
          ExitCancel);
    }
    else
    {
      Singleton<UIManager>.I.ShowLabelOnlyPopup(
          LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.MESSAGE_TITLE),
          LocalSwitch.GetLocalUIString(490),
          E_BUTTONSTYLE.BUTTON_OKCLOSE,
          E_LABELSTYLE.LABEL_ONLY,
          ExitGame,
          ExitCancel);
    }

    GiveupPopup.SetActive(false);
  }

  public void ExitGame()
  {
    MainStorage.ClientBattleController.TryPveSingleEnd();

    // savedTimeScale is not cleared here, so OnPauseButton keeps returning early until
    // OnResumeButton runs.
    Time.timeScale = savedTimeScale;
    DisablePauseButton();
  }

  public void ExitCancel()
  {
    if (labelpopup != null)
      labelpopup.gameObject.SetActive(false);


    // Cancelling the give-up popup returns to play by restoring the saved time scale.
    OnResumeButton();
  }
}
