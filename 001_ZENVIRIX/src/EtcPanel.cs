/*
 * Debug panel that shows and edits battle and camera tuning values while the game runs. UpdateUi
 * copies several values from the singletons into the input fields: the enemy distance, the two
 * camera field-of-view angles, and the gyro sensitivity and speed vectors. The OnValueChange
 * handlers parse edited text and write it back into those same singletons. The preset buttons
 * overwrite the gyro vectors and then call UpdateUi so the fields match. The panel keeps no copy
 * of these values; each read and write goes to the current singleton instance.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class EtcPanel : MonoBehaviour
{
    public InputField Distance;

    public InputField BaseFov;
    public InputField MaxZoomFov;
    public Toggle PreserveMaxZoom;

    public InputField GyroSensNormalX;
    public InputField GyroSensNormalY;

    public InputField GyroSensZoomX;
    public InputField GyroSensZoomY;
    
    public InputField GyroSensMoveX;
    public InputField GyroSensMoveY;
    
    public Toggle CharacterImmortality;
    public Toggle EnemyImmortality;
    public Toggle EndlessTime;
    
    int SavedPlayerAttack;
    int SavedPlayerWeaponDamageGap;
    int SavedEnemyAttack;
    List<int> tempskillvalue = new List<int>();

    /// <summary>
    /// Refills the fields each time the panel is shown, so values changed elsewhere while it was
    /// hidden appear.
    /// </summary>
    void OnEnable()
    {
        UpdateUi();
    }

    void UpdateUi()
    {
        // Only the close range's upper bound is read. After OnValueChange_Distance all six bounds
        // hold the same number, so this one stands for the rest.
        Distance.text = UnitySingleton<BattleField>.Instance.EnemyMove.CloseRandomDistanceRangeTo.ToString();

        float BaseFov;
        float MaxZoomFov;
        // GetFov hands back both angles through out parameters in a single call.
        UnitySingleton<CameraEffect>.Instance.GetFov(out BaseFov, out MaxZoomFov);
        this.BaseFov.text = BaseFov.ToString();
        this.MaxZoomFov.text = MaxZoomFov.ToString();

        // The X and Y of each vector go to separate fields. The two Move fields show MinZoomSpeed.
        GyroSensNormalX.text = UnitySingleton<AccelerometerCamera>.Instance.MinZoomSensitivity.x.ToString();
        GyroSensNormalY.text = UnitySingleton<AccelerometerCamera>.Instance.MinZoomSensitivity.y.ToString();
        GyroSensZoomX.text = UnitySingleton<AccelerometerCamera>.Instance.MaxZoomSensitivity.x.ToString();
        GyroSensZoomY.text = UnitySingleton<AccelerometerCamera>.Instance.MaxZoomSensitivity.y.ToString();
        GyroSensMoveX.text = UnitySingleton<AccelerometerCamera>.Instance.MinZoomSpeed.x.ToString();
        GyroSensMoveY.text = UnitySingleton<AccelerometerCamera>.Instance.MinZoomSpeed.y.ToString();
    }

    /// <summary>
    /// OnValueChange Distance
    /// </summary>
    /// <param name="val">float</param>
    public void OnValueChange_Distance(string val)
    {
        // Convert.ToSingle parses with the current culture and throws FormatException on text that
        // is not a number, so no bound changes in that case.
        float distance = System.Convert.ToSingle(val);
        // One value sets both ends of the close, middle and far ranges, collapsing each range to a
        // single point; entering 12 makes every range run from 12 to 12.
        UnitySingleton<BattleField>.Instance.EnemyMove.CloseRandomDistanceRangeFrom.Value = distance;
        UnitySingleton<BattleField>.Instance.EnemyMove.CloseRandomDistanceRangeTo.Value = distance;
        UnitySingleton<BattleField>.Instance.EnemyMove.MiddleRandomDistanceRangeFrom.Value = distance;
        UnitySingleton<BattleField>.Instance.EnemyMove.MiddleRandomDistanceRangeTo.Value = distance;
        UnitySingleton<BattleField>.Instance.EnemyMove.FarRandomDistanceRangeFrom.Value = distance;
        UnitySingleton<BattleField>.Instance.EnemyMove.FarRandomDistanceRangeTo.Value = distance;
    }

    public void OnValueChange_BaseFov(string val)
    {
        float BaseFov;
        float MaxZoomFov;
        // Both angles are read first and written back together, so SetFov receives the current
        // MaxZoomFov unchanged and only the base angle moves.
        UnitySingleton<CameraEffect>.Instance.GetFov(out BaseFov, out MaxZoomFov);
        BaseFov = System.Convert.ToSingle(val);
        UnitySingleton<CameraEffect>.Instance.SetFov(BaseFov, MaxZoomFov);
    }

    public void OnValueChange_MaxZoomFov(string val)
    {
        float BaseFov;
        float MaxZoomFov;
        // Same pattern as the base handler: the stored BaseFov passes through untouched.
        UnitySingleton<CameraEffect>.Instance.GetFov(out BaseFov, out MaxZoomFov);
        MaxZoomFov = System.Convert.ToSingle(val);
        UnitySingleton<CameraEffect>.Instance.SetFov(BaseFov, MaxZoomFov);
    }

    public void OnClick_ApplyMaxZoom()
    {
        float BaseFov;
        float MaxZoomFov;
        UnitySingleton<CameraEffect>.Instance.GetFov(out BaseFov, out MaxZoomFov);
        // Sets the main camera's field of view straight to the stored max-zoom angle, without
        // going through CameraEffect.SetFov.
        UnitySingleton<MainCamera>.Instance.camera.fieldOfView = MaxZoomFov;
        // Also zeroes CalcAttack on the third entry of the offline room's BattlePlayerAbilityList;
        // that list needs at least three entries or the index access throws.
        UnitySingletonPersistent<OfflineProxyConfig>.Instance.Room.BattlePlayerAbilityList[2].CalcAttack = 0;
    }

    /// <summary>
    /// OnToggle CharacterImmotal 
    /// </summary>
    /// <param name="value">toggle vale</param>
    public void OnToggle_CharacterImmotal(bool value)
    {
    }

    /// <summary>
    /// OnToggle EnemyImmotal 
    /// </summary>
    /// <param name="value">toggle value</param>
    public void OnToggle_EnemyImmotal(bool value)
    {
    }

    

    /// <summary>
    /// OnToggle EndlessTime 
    /// </summary>
    /// <param name="value">toggle val</param>
    public void OnToggle_EndlessTime(bool value)
    {
    }

    /// <summary>
    /// OnToggle_CharacterInfSkill
    /// </summary>
    /// <param name="value">toggle value</param>
    public void OnToggle_CharacterInfSkill(bool value)
    {
    }

    /// <summary>
    /// OnToggle_EnemyInfSkill
    /// </summary>
    /// <param name="value">toggle value</param>
    public void OnToggle_EnemyInfSkill(bool value)
    {
    }
    #region Charactor Enemy HP Gauge

    /// <summary>
    /// OnValueChange_CharacterHP
    /// </summary>
    /// <param name="val">hp value</param>
    public void OnValueChange_CharacterHp(string val)
    {
    }

    /// <summary>
    /// OnValueChange_EnemyHp
    /// </summary>
    /// <param name="val">hp value</param>
    public void OnValueChange_EnemyHp(string val)
    {
    }

    /// <summary>
    /// OnClick_CharacterHpFull
    /// </summary>
    public void OnClick_CharacterHpFull()
    {
    }

    /// <summary>
    /// OnClick_CharacterShieldFull
    /// </summary>
    public void OnClick_CharacterShieldFull()
    {
    }

    /// <summary>
    /// OnClick_EnemyHpFull
    /// </summary>
    public void OnClick_EnemyHpFull()
    {
    }

    /// <summary>
    /// OnClick_EnemyShieldFull
    /// </summary>
    public void OnClick_EnemyShieldFull()
    {
    }


    /// <summary>
    /// OnClick_SkillCoolTimeZero
    /// </summary>
    public void OnClick_SkillCoolTimeZero()
    {
    }
    #endregion

#region FuncTest

    /// <summary>
    /// OnToggle_DifficultyTop
    /// </summary>
    /// <param name="value">toggle value</param>
    public void OnToggle_DifficultyTop(bool value)
    {
        // Set  DifficultyValue
        UnitySingleton<BattleField>.Instance.EnemyMove.MoveSpeed.Value = 20f;
        // The toggle value is not read, so switching the toggle off applies these numbers as well.
        // Top uses speed 20 with a 1.5 acceleration duration. Middle halves the speed to 10 with
        // 2, and bottom halves it again to 5 with 3, so each lower level is slower with a longer
        // acceleration duration.
        UnitySingleton<BattleField>.Instance.EnemyMove.AccelerationDuration.Value = 1.5f;
    }

    /// <summary>
    /// OnToggle_DifficultyMiddle
    /// </summary>
    /// <param name="value">toggle value</param>
    public void OnToggle_DifficultyMiddle(bool value)
    {
        // Set DifficultyValue
        UnitySingleton<BattleField>.Instance.EnemyMove.MoveSpeed.Value = 10f;
        // Middle level: speed 10, acceleration duration 2, applied whatever the toggle value.
        UnitySingleton<BattleField>.Instance.EnemyMove.AccelerationDuration.Value = 2f;
    }

    /// <summary>
    /// OnToggle_DifficultyBottom
    /// </summary>
    /// <param name="value">toggle value</param>
    public void OnToggle_DifficultyBottom(bool value)
    {
        // Set DifficultyValue
        UnitySingleton<BattleField>.Instance.EnemyMove.MoveSpeed.Value = 5f;
        // Bottom level: speed 5, acceleration duration 3, applied whatever the toggle value.
        UnitySingleton<BattleField>.Instance.EnemyMove.AccelerationDuration.Value = 3f;
    }


    /// <summary>
    /// Each bow preset writes both sensitivity vectors and the speed vector, then calls UpdateUi so
    /// the input fields show the new numbers rather than the old ones.
    /// </summary>
    public void OnClick_PracticeShortBow()
    {
        UnitySingleton<AccelerometerCamera>.Instance.MinZoomSensitivity = new Vector2( 1.9f, 2.5f );
        UnitySingleton<AccelerometerCamera>.Instance.MaxZoomSensitivity = new Vector2( 1.6f, 2.0f );

        // Only MinZoomSpeed is set here. Its Y is 0.060 in all six presets and only X varies per
        // bow.
        UnitySingleton<AccelerometerCamera>.Instance.MinZoomSpeed = new Vector2( 0.110f, 0.060f );

        UpdateUi();
    }
    public void OnClick_PracticeLongBow()
    {
        UnitySingleton<AccelerometerCamera>.Instance.MinZoomSensitivity = new Vector2( 1.5f, 2.0f );
        UnitySingleton<AccelerometerCamera>.Instance.MaxZoomSensitivity = new Vector2( 1.3f, 1.5f );

        UnitySingleton<AccelerometerCamera>.Instance.MinZoomSpeed = new Vector2( 0.21f, 0.060f );

        UpdateUi();
    }
    public void OnClick_PracticeHornBow()
    {
        UnitySingleton<AccelerometerCamera>.Instance.MinZoomSensitivity = new Vector2( 2.3f, 1.2f );
        UnitySingleton<AccelerometerCamera>.Instance.MaxZoomSensitivity = new Vector2( 0.6f, 0.8f );

        UnitySingleton<AccelerometerCamera>.Instance.MinZoomSpeed = new Vector2( 0.06f, 0.060f );

        UpdateUi();
    }

    /// <summary>
    /// The Brave General presets keep each bow's Y sensitivities from the practice set and change
    /// only the X sensitivities and speed X. For the short bow, normal X goes from 1.9 to 2.02,
    /// zoom X from 1.6 to 1.48, and speed X from 0.110 to 0.120.
    /// </summary>
    public void OnClick_BraveGeneralShortBow()
    {
        UnitySingleton<AccelerometerCamera>.Instance.MinZoomSensitivity = new Vector2(2.02f, 2.5f);
        UnitySingleton<AccelerometerCamera>.Instance.MaxZoomSensitivity = new Vector2(1.48f, 2.0f);

        UnitySingleton<AccelerometerCamera>.Instance.MinZoomSpeed = new Vector2(0.120f, 0.060f);

        UpdateUi();
    }
    public void OnClick_BraveGeneralLongBow()
    {
        UnitySingleton<AccelerometerCamera>.Instance.MinZoomSensitivity = new Vector2(1.62f, 2.0f);
        UnitySingleton<AccelerometerCamera>.Instance.MaxZoomSensitivity = new Vector2(1.18f, 1.5f);

        UnitySingleton<AccelerometerCamera>.Instance.MinZoomSpeed = new Vector2(0.220f, 0.060f);

        UpdateUi();
    }
    public void OnClick_BraveGeneralHornBow()
    {
        UnitySingleton<AccelerometerCamera>.Instance.MinZoomSensitivity = new Vector2(2.42f, 1.2f);
        UnitySingleton<AccelerometerCamera>.Instance.MaxZoomSensitivity = new Vector2(0.52f, 0.8f);

        UnitySingleton<AccelerometerCamera>.Instance.MinZoomSpeed = new Vector2(0.08f, 0.060f);

        UpdateUi();
    }

    /// <summary>
    /// Vector2 is a value type, so the read gives a local copy. Changing the copy alone would leave
    /// the camera's vector as it was, hence the whole vector is assigned back.
    /// </summary>
    public void OnValueChange_GyroSensNormalX( string val )
    {
        Vector2 sensitivity = UnitySingleton<AccelerometerCamera>.Instance.MinZoomSensitivity;
        // Non-numeric text throws here, before the write-back, so neither component changes.
        sensitivity.x = System.Convert.ToSingle( val );

        UnitySingleton<AccelerometerCamera>.Instance.MinZoomSensitivity = sensitivity;
    }

    public void OnValueChange_GyroSensNormalY( string val )
    {
        Vector2 sensitivity = UnitySingleton<AccelerometerCamera>.Instance.MinZoomSensitivity;
        sensitivity.y = System.Convert.ToSingle( val );

        UnitySingleton<AccelerometerCamera>.Instance.MinZoomSensitivity = sensitivity;
    }

    /// <summary>
    /// Same copy-edit-assign pattern, applied to the zoomed sensitivity vector.
    /// </summary>
    public void OnValueChange_GyroSensZoomX( string val )
    {
        Vector2 sensitivity = UnitySingleton<AccelerometerCamera>.Instance.MaxZoomSensitivity;
        sensitivity.x = System.Convert.ToSingle( val );

        UnitySingleton<AccelerometerCamera>.Instance.MaxZoomSensitivity = sensitivity;
    }

    public void OnValueChange_GyroSensZoomY( string val )
    {
        Vector2 sensitivity = UnitySingleton<AccelerometerCamera>.Instance.MaxZoomSensitivity;
        sensitivity.y = System.Convert.ToSingle( val );

        UnitySingleton<AccelerometerCamera>.Instance.MaxZoomSensitivity = sensitivity;
    }

    /// <summary>
    /// The two Move handlers edit MinZoomSpeed, the same vector the presets set, and keep the
    /// component they don't touch.
    /// </summary>
    public void OnValueChange_GyroSensMoveX( string val )
    {
        Vector2 speed = UnitySingleton<AccelerometerCamera>.Instance.MinZoomSpeed;
        speed.x = System.Convert.ToSingle( val );

        UnitySingleton<AccelerometerCamera>.Instance.MinZoomSpeed = speed;
    }

    public void OnValueChange_GyroSensMoveY( string val )
    {
        Vector2 speed = UnitySingleton<AccelerometerCamera>.Instance.MinZoomSpeed;
        speed.y = System.Convert.ToSingle( val );

        UnitySingleton<AccelerometerCamera>.Instance.MinZoomSpeed = speed;
    }
#endregion
}
