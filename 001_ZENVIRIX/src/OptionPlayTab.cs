/*
 * Drives the play-controls tab of the settings window. Show copies the stored OptionInfo values
 * for shot reversal, trigger hand, vibration and auto recording into toggles, and each click
 * handler saves one value and selects the matching toggle. Most values are ints where 1 means on,
 * but AutoRecordOff is a bool with the opposite sense. Aim balance uses a two-press calibration:
 * the first press starts sampling the accelerometer every frame in Update, and the second saves
 * the sampled value to OptionInfo.AimBalance.
 */
using UnityEngine;

/// <summary>
/// 설정창 게임 옵션 탭
/// </summary>
public class OptionPlayTab : BaseTab
{

    #region 컴포넌트
    public UIToggle ToggleReverseUpDownOn;
    public UIToggle ToggleReverseUpDownOff;

    public UIToggle ToggleReverseLeftRightOn;
    public UIToggle ToggleReverseLeftRightOff;

    public UIToggle ToggleTriggerLeft;
    public UIToggle ToggleTriggerRight;

    public UIToggle ToggleVibrationOn;
    public UIToggle ToggleVibrationOff;

    public UIToggle ToggleAutoRecordOn;
    public UIToggle ToggleAutoRecordOff;

    [SerializeField]
    private UILabel balanceValueLabel;
    [SerializeField]
    private UILabel balanceButtonLabel;
    #endregion

    /// <summary>
    /// True while calibrating; Update samples the accelerometer only then.
    /// </summary>
    private bool isBalance = false;
    /// <summary>
    /// Last sampled balance, which updateBalance keeps within -0.5 to 0.5.
    /// </summary>
    private float balance = -0.5f;

    public override void Show()
    {
        base.Show();
        InitializeUI();
    }

    public void InitializeUI()
    {
        // For each option, the stored value selects either the On or the Off toggle.
        if (Singleton<OptionInfo>.I.ReverseUpDown == 1)
        {
            ToggleReverseUpDownOn.Set(true);
        }
        else
        {
            ToggleReverseUpDownOff.Set(true);
        }

        if (Singleton<OptionInfo>.I.ReverseLeftRight == 1)
        {
            ToggleReverseLeftRightOn.Set(true);
        }
        else
        {
            ToggleReverseLeftRightOff.Set(true);
        }

        if (Singleton<OptionInfo>.I.LeftHandMode == 1)
        {
            ToggleTriggerLeft.Set(true);
        }
        else
        {
            ToggleTriggerRight.Set(true);
        }

        if (Singleton<OptionInfo>.I.UseVibration == 1)
        {
            ToggleVibrationOn.Set(true);
        }
        else
        {
            ToggleVibrationOff.Set(true);
        }

        // AutoRecordOff true means recording is off, so it selects the Off toggle.
        if (Singleton<OptionInfo>.I.AutoRecordOff == true)
        {
            ToggleAutoRecordOff.Set(true);
        }
        else
        {
            ToggleAutoRecordOn.Set(true);
        }

        // Also ends any calibration left running from an earlier visit.
        setBalanceLabel();
    }

    #region 버튼
    /// <summary>
    /// 슛조작 상하반전 on
    /// </summary>
    public void OnClickReverseUpDownON()
    {
        // Each handler saves the option first, then selects its toggle.
        Singleton<OptionInfo>.I.ReverseUpDown = 1;
        ToggleReverseUpDownOn.Set(true);
    }

    /// <summary>
    /// 슛조작 상하반전  off
    /// </summary>
    public void OnClickReverseUpDownOFF()
    {
        Singleton<OptionInfo>.I.ReverseUpDown = 0;
        ToggleReverseUpDownOff.Set(true);
    }

    /// <summary>
    /// 슈조작 좌우반전 on
    /// </summary>
    public void OnClickReverseLeftRightON()
    {
        Singleton<OptionInfo>.I.ReverseLeftRight = 1;
        ToggleReverseLeftRightOn.Set(true);
    }

    /// <summary>
    /// 슈조작 우좌반전  off
    /// </summary>
    public void OnClickReverseLeftRightOFF()
    {
        Singleton<OptionInfo>.I.ReverseLeftRight = 0;
        ToggleReverseLeftRightOff.Set(true);
    }

    /// <summary>
    /// 오른쪽 트리거 사용
    /// </summary>
    public void OnClickRightHandMode()
    {
        Singleton<OptionInfo>.I.LeftHandMode = 0;
        ToggleTriggerRight.Set(true);
    }

    /// <summary>
    /// 왼쪽 트리거 사용
    /// </summary>
    public void OnClickLeftHandMode()
    {
        Singleton<OptionInfo>.I.LeftHandMode = 1;
        ToggleTriggerLeft.Set(true);
    }

    /// <summary>
    /// 진동 사용
    /// </summary>
    public void OnClickVibrationOn()
    {
        Singleton<OptionInfo>.I.UseVibration = 1;
        ToggleVibrationOn.Set(true);
    }

    /// <summary>
    /// 진동 사용 안함
    /// </summary>
    public void OnClickVibrationOff()
    {
        Singleton<OptionInfo>.I.UseVibration = 0;
        ToggleVibrationOff.Set(true);
    }

    /// <summary>
    /// 자동 클립 저장
    /// </summary>
    public void OnClickAutoRecordOn()
    {
        Singleton<OptionInfo>.I.AutoRecordOff = false;
        ToggleAutoRecordOn.Set(true);
    }

    /// <summary>
    /// 자동 클립 저장 안함
    /// </summary>
    public void OnClickAutoRecordOff()
    {
        Singleton<OptionInfo>.I.AutoRecordOff = true;
        ToggleAutoRecordOff.Set(true);
    }

    /// <summary>
    /// Resets to -0.5, the low end of the range updateBalance allows, and leaves calibration mode.
    /// </summary>
    public void OnClickBalanceReset()
    {
        Singleton<OptionInfo>.I.AimBalance = -0.5f;
        setBalanceLabel();
    }

    /// <summary>
    /// The first press enters calibration and changes the button text to UI string 1916. The next
    /// press saves the last sampled balance and returns to normal through setBalanceLabel.
    /// </summary>
    public void OnClickBalanceSetting()
    {
        if (isBalance)
        {
            Singleton<OptionInfo>.I.AimBalance = balance;
            setBalanceLabel();
        }
        else
        {
            isBalance = true;
            balanceButtonLabel.text = LocalSwitch.GetLocalUIString(1916);
        }
    }
    #endregion

    void updateBalance()
    {
        if (isBalance)
        {
            // Only the z axis is used, clamped to [-0.5, 0.5]: -0.8 becomes -0.5, and 0.23 stays
            // and shows as 0.23.
            balance = Input.acceleration.z;
            if (balance < -0.5f)
                balance = -0.5f;
            else if (balance > 0.5f)
                balance = 0.5f;
            balanceValueLabel.text = balance.ToString("0.00");
        }
    }

    void setBalanceLabel()
    {
        // Ends calibration, restores the button text, and shows the saved value with two decimals
        // in place of the live reading.
        isBalance = false;
        balanceButtonLabel.text = LocalSwitch.GetLocalUIString(540);               // 자이로 신호 균형 잡기
        balanceValueLabel.text = Singleton<OptionInfo>.I.AimBalance.ToString("0.00");
    }

    /// <summary>
    /// Runs every frame while the component is enabled; updateBalance does nothing unless
    /// calibration is active.
    /// </summary>
    void Update()
    {
        updateBalance();
    }
}
