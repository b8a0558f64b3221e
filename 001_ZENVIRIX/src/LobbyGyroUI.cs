/*
 * Provides a tuning panel for a LobbyGyroTest. Every frame it copies the test's Sensitivity and
 * its minimum and maximum acceleration limits into six text labels. Its button methods move one x
 * or y component up or down by a shared step. No bound is applied, so repeated presses can take a
 * value below zero or push a minimum past its maximum.
 */
using UnityEngine;
using UnityEngine.UI;

public class LobbyGyroUI : MonoBehaviour {

    public LobbyGyroTest test;

    public Text SensitiveX;
    public Text SensitiveY;
    public Text minAccX;
    public Text minAccY;
    public Text maxAccX;
    public Text maxAccY;

    /// <summary>
    /// This is the shared step used by every Up and Down method. It starts at 0.1 and changes only
    /// through SetValue.
    /// </summary>
    private float Value = 0.1f; //수치 조절용

    /// <summary>
    /// The labels are rewritten each frame, so a change from any source shows on the next frame.
    /// test and all six Text fields must be assigned, or this throws.
    /// </summary>
    private void Update()
    {
        SensitiveX.text = test.Sensitivity.x.ToString();
        SensitiveY.text = test.Sensitivity.y.ToString();

        minAccX.text = test.minAccelerationLimit.x.ToString();
        minAccY.text = test.minAccelerationLimit.y.ToString();

        maxAccX.text = test.maxAccelerationLimit.x.ToString();
        maxAccY.text = test.maxAccelerationLimit.y.ToString();
    }

    /// <summary>
    /// A new step applies to every later press on any axis.
    /// </summary>
    public void SetValue(float _value)
    {
        Value = _value;
    }

    public void SensitiveUp()
    {
        // For example, Sensitivity.x of 1.0 with the default step becomes 1.1. After SetValue(0.5)
        // it would become 1.5.
        test.Sensitivity.x = test.Sensitivity.x + Value;
    }

    public void SensitiveDown()
    {
        test.Sensitivity.x = test.Sensitivity.x - Value;
    }

    public void SensitiveYUp()
    {
        test.Sensitivity.y= test.Sensitivity.y + Value;
    }

    public void SensitiveYDown()
    {
        test.Sensitivity.y = test.Sensitivity.y - Value;
    }


    public void minAccXUp()
    {
        test.minAccelerationLimit.x = test.minAccelerationLimit.x + Value;
    }

    public void minAccXDown()
    {
        test.minAccelerationLimit.x = test.minAccelerationLimit.x - Value;
    }


    public void minAccYUp()
    {
        test.minAccelerationLimit.y = test.minAccelerationLimit.y + Value;
    }

    public void minAccYDown()
    {
        test.minAccelerationLimit.y = test.minAccelerationLimit.y - Value;
    }


    public void maxAccXUp()
    {
        test.maxAccelerationLimit.x = test.maxAccelerationLimit.x + Value;
    }

    public void maxAccXDown()
    {
        test.maxAccelerationLimit.x = test.maxAccelerationLimit.x - Value;
    }


    public void maxAccYUp()
    {
        test.maxAccelerationLimit.y = test.maxAccelerationLimit.y + Value;
    }

    public void maxAccYDown()
    {
        test.maxAccelerationLimit.y = test.maxAccelerationLimit.y - Value;
    }
}
