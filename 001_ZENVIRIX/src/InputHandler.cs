/*
 * A singleton that tracks the primary mouse button or touch as a pressed/released state with begin
 * and end times. Each frame it also stores a scaled, axis-swapped accelerometer reading in
 * LastGyroData.
 */
using UnityEngine;
using System.Collections;

public class InputHandler : Singleton<InputHandler> {

    public enum InputState{
        NONE,
        TAP,
        DOUBLE_TAP,
        DRAG,
    }

    InputState NowInputState;
    public Vector2 StartTouchPosition = Vector3.zero;
    float mBeginTouchTime;
    float mEndTouchTime;
    public bool IsTapped = false;

    // 자이로 센서 측정 위한 변수
    public Vector3 LastGyroData = Vector3.zero;

    public void InitHandler()
    {
    }

    public void Update()
    {
        // Each frame checks only one edge, depending on IsTapped: a button-down starts a press and
        // stamps its time, and the matching button-up ends it.
        if( IsTapped )
        {
            if (Input.GetMouseButtonUp(0)) {

                IsTapped = false;
                mEndTouchTime = Time.time;
            }
        }
        else
        {
            if (Input.GetMouseButtonDown(0))
            {
                mBeginTouchTime = Time.time;
                IsTapped = true;
            }
        }

        // 자이로 센서 측정, get / set
        if( Input.acceleration != Vector3.zero )
        {
            // Swaps x and y and scales each by 3. Acceleration (0.1, 0.2, z) gives (0.6, 0.3, 0).
            // An all-zero reading leaves the previous value in place.
            LastGyroData = new Vector3(
                Input.acceleration.y * 3.0f,
                Input.acceleration.x * 3.0f,
                0.0f);
        }
    }

    public IEnumerator ReadGyroData()
    {
        yield return null;
    }
}
