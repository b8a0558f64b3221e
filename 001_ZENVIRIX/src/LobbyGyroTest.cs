/*
 * Tilts the object from device acceleration plus arrow-key input. Each frame the acceleration is
 * mapped to ratios between -1 and 1, then offset, scaled and clamped. The result is added to the
 * current local rotation, which is kept in a small window around zero degrees.
 */
using UnityEngine;

public class LobbyGyroTest : MonoBehaviour
{
    float keyboardtime = 0;
    public Vector2 Sensitivity = Vector2.one;
    public float baseY = -0.5f;

    public Vector2 minAccelerationLimit = new Vector2(-0.5f, -0.7f);
    public Vector2 maxAccelerationLimit = new Vector2(0.5f, 0.5f);

    public Vector2 minAngle = new Vector2(350, 350);
    public Vector2 maxAngle = new Vector2(10, 10);

    Quaternion origin = Quaternion.identity;


    Vector3 lastFilteredAcceleration = Vector3.zero;

    Vector2 keyboardSensitivity = new Vector2(0.003f, 0.05f);
    Vector2 keyboardAcceleration = Vector2.zero;

    Vector2 correctingAcceleration = Vector2.zero;
    Vector2 minmaxkeyboardAcc = new Vector2(-0.5f, 0.5f);

    void Start()
    {
        UnityEngine.Input.gyro.enabled = true;
    }

    // Update is called once per frame
    void Update()
    {
        var filteredAcceleration = GetFilteredAcceleration();
        // Filtered y drives pitch and filtered x drives yaw, and both are added to the current
        // angles, so the rotation builds up frame by frame.
        float x = filteredAcceleration.y + transform.localRotation.eulerAngles.x;
        float y = filteredAcceleration.x + transform.localRotation.eulerAngles.y;

        // Euler angles come back in 0..360, so values above 300 are the negative side and clamp to
        // minAngle..360, while 0..300 clamps to 0..maxAngle; for example, 5 + 8 = 13 becomes 10. A
        // sum below 0 skips both branches.
        if (x > 300)
        {
            x = Mathf.Clamp(x, minAngle.x, 360);
        }
        else if (x > 0)
        {
            x = Mathf.Clamp(x, 0, maxAngle.x);
        }

        if (y > 300)
        {
            y = Mathf.Clamp(y, minAngle.y, 360);
        }
        else if (y > 0)
        {
            y = Mathf.Clamp(y, 0, maxAngle.y);
        }

        Vector3 euler = new Vector3(x, y, 0);
        transform.localRotation = Quaternion.Euler(euler);
    }


    Vector2 GetFilteredAcceleration()
    {
        lastFilteredAcceleration = AccelerationToAngleRatio(UnityEngine.Input.acceleration);

        var output = new Vector2(lastFilteredAcceleration.x, lastFilteredAcceleration.z);

        output += GetKeyboardAcceleration();

        output.x *= Sensitivity.x;
        output.x = Mathf.Clamp(output.x, minAccelerationLimit.x, maxAccelerationLimit.x);


        // baseY is the resting z ratio that counts as level; for example, a ratio of -0.5 with
        // baseY -0.5 gives 0.
        output.y = (output.y - baseY) * Sensitivity.y;
        output.y = Mathf.Clamp(output.y, minAccelerationLimit.y, maxAccelerationLimit.y);

        return output;
    }

    Vector3 AccelerationToAngleRatio(Vector3 accel)
    {
        var result = new Vector3(
            AccelerationToAngleRatio(accel.x),
            AccelerationToAngleRatio(accel.y),
            AccelerationToAngleRatio(accel.z));
        return result;
    }

    float AccelerationToAngleRatio(float accel)
    {
        accel = Mathf.Clamp(accel, -1.0f, 1.0f);

        // Acos maps 1..-1 to 0..π, and the lerp turns that into 1..-1, though not linearly: 0.5
        // gives π/3, so t is 1/3 and the result is 0.33.
        float ret = Mathf.Acos(accel);

        return Mathf.Lerp(1, -1, ret / Mathf.PI);
    }

    Vector2 GetKeyboardAcceleration()
    {
        // Only one arrow key counts per frame, checked in the order up, down, left, right. With
        // none held, keyboardtime grows as the lerp factor, so the offset decays faster and is
        // zero after one second.
        if (UnityEngine.Input.GetKey("up"))
        {
            keyboardAcceleration.y += keyboardSensitivity.y;
            keyboardtime = 0;
        }
        else if (UnityEngine.Input.GetKey("down"))
        {
            keyboardAcceleration.y -= keyboardSensitivity.y;
            keyboardtime = 0;
        }
        else if (UnityEngine.Input.GetKey("left"))
        {
            keyboardAcceleration.x -= keyboardSensitivity.x;
            keyboardtime = 0;
        }
        else if (UnityEngine.Input.GetKey("right"))
        {
            keyboardAcceleration.x += keyboardSensitivity.x;
            keyboardtime = 0;
        }
        else
        {

            keyboardtime += Time.deltaTime;
            keyboardAcceleration.x = Mathf.Lerp(keyboardAcceleration.x, 0, keyboardtime);
            keyboardAcceleration.y = Mathf.Lerp(keyboardAcceleration.y, 0, keyboardtime);

        }

        // Only x is clamped here; y is limited later by the clamp on the summed output.
        keyboardAcceleration.x = Mathf.Clamp(keyboardAcceleration.x, minmaxkeyboardAcc.x, minmaxkeyboardAcc.y);

        return keyboardAcceleration;
    }
}
