/*
 * Turns device tilt into a smoothed camera rotation. MobileGyroInput eases its own transform
 * toward angles derived from Input.acceleration each time Run is called. CameraRotate creates the
 * object that carries it and drives Run from its own Update. It applies only the per-frame change
 * of that rotation to the camera and keeps a running total, which ResetRotation removes.
 */
using UnityEngine;
using Obsolete;

public class MobileGyroInput : MonoBehaviour
{
    public enum RotationAxes { MouseXAndY = 0, MouseX = 1, MouseY = 2 }
    public RotationAxes axes = RotationAxes.MouseXAndY;

    // 회전값
    private float rotationY;
    private float rotationX;

    // For Debug
    public GUIText debugText;

    public float sensitivityX = 15F;
    public float sensitivityY = 15F;

    public float minimumX = -360F;
    public float maximumX = 360F;

    public float minimumY = -60F;
    public float maximumY = 60F;

    float AccelerometerUpdateInterval = 1.0f / 60.0f;
    float LowPassKernelWidthInSeconds = 1.0f;
    Vector3 lowPassValue = Vector3.zero;
    float LowPassFilterFactor = 0.1f;

    private void Start()
    {
        // Freezing physics rotation keeps a Rigidbody from fighting the rotations written to the
        // transform.
        if (GetComponent<Rigidbody>())
            GetComponent<Rigidbody>().freezeRotation = true;
    }

    /// <summary>
    /// 자이로 연산 활성여부 설정.
    /// </summary>
    /// <param name="isEnable">true : 활성, false : 비활성</param>
    public void SetEnable(bool isEnable)
    {
        // The gyro is polled every 0.1 s; enabled also gates Run, which returns early when the
        // component is off.
        Input.gyro.updateInterval = 0.1f;
        Input.gyro.enabled = isEnable;
        enabled = isEnable;
    }

    Vector3 LowPassFilterAccelerometer()
    {
        lowPassValue = Vector3.Lerp(lowPassValue, Input.acceleration, LowPassFilterFactor);
        return lowPassValue;
    }

    public void Run(float deltaTime)
    {
        if (!enabled)
            return;

        // Tilt is doubled and clamped to -1..1; the 0.5 offset makes acceleration.y = -0.5 neutral
        // (accelY 0), while 0 gives 1.
        float accelX = Mathf.Clamp(Input.acceleration.x * 2f, -1f, 1f);
        float accelY = Mathf.Clamp((Input.acceleration.y + 0.5f) * 2, -1f, 1f);
        // Targets scale the whole limit span: with CameraRotate's 0..5 on X and accelX 0.5, the X
        // target is 2.5.
        Vector3 newRotEueler = new Vector3((maximumX - minimumX) * accelX, (maximumY - minimumY) * accelY, transform.localEulerAngles.z);

        // The clamp acts on the previous value; the lerp then moves 10% of the way toward the
        // target per call, e.g. from 0 to 0.25 toward 2.5.
        rotationX = Mathf.Clamp(rotationX, minimumX, maximumX);
        rotationX = Mathf.Lerp(rotationX, newRotEueler.x, LowPassFilterFactor);

        rotationY = Mathf.Clamp(rotationY, minimumY, maximumY);
        rotationY = Mathf.Lerp(rotationY, newRotEueler.y, LowPassFilterFactor);

        // The X-derived angle becomes yaw and the Y-derived angle becomes pitch; roll is forced to
        // zero.
        transform.localEulerAngles = new Vector3(rotationY, rotationX, 0);
    }
}

/// <summary>
/// 카메라 회전 기본 코드를 MobileCubeGyroScript클래스에서 가져와 분리한 클래스
/// </summary>
public class CameraRotate : MonoBehaviour
{
    Camera cam = null;

    Vector3 distRot;

    GameObject gyroObj = null;
    MobileGyroInput gyro = null;

    public Vector3 minOffset = new Vector3(0.0f, 0.0f, 0.0f); //카메라 회전 최소값 ( 좌 , 하)
    public Vector3 maxOffset = new Vector3(5.0f, 3.0f, 0.0f); //카메라 회전 최대값 ( 우, 상)

    Vector3 rotOffset = Vector3.zero;
    Vector3 prevRotOffeset = Vector3.zero;
    Vector3 addedRotOffset = Vector3.zero;

    public float sensitive = 15f;

    void Start()
    {
        // The Camera on this object is used, falling back to Camera.main.
        if (cam == null)
            cam = gameObject.GetComponent<Camera>();

        if (cam == null)
            cam = Camera.main;

        gyroObj = new GameObject("Gyro");

        gyro = gyroObj.AddComponent<MobileGyroInput>();
        gyro.minimumX = minOffset.x;
        gyro.maximumX = maxOffset.x;

        gyro.minimumY = minOffset.y;
        gyro.maximumY = maxOffset.y;

        gyro.SetEnable(true);

        // 자이로 민감도 설정
        InputSensitive(sensitive);
    }

    void Update()
    {
        // Only X is compared, since InputSensitive sets both axes together.
        if (gyro.sensitivityX != sensitive)
        {
            InputSensitive(sensitive);
        }

        gyro.Run(Time.deltaTime);

        // Subtracting the last applied rotation leaves only this frame's change, so rotation set
        // on the camera elsewhere is kept.
        distRot = gyro.transform.localEulerAngles;
        distRot -= prevRotOffeset;
        
        cam.transform.localEulerAngles += distRot;

        // prevRotOffeset tracks the last gyro rotation; addedRotOffset accumulates everything this
        // script added, which ResetRotation subtracts back out.
        prevRotOffeset += distRot;
        addedRotOffset += distRot;
    }

    /// <summary>
    /// 자이로 카메라 회전 초기화 함수
    /// </summary>
    public void ResetRotation()
    {
        // Only the accumulated gyro rotation is removed; prevRotOffeset is left alone so the next
        // delta stays correct.
        cam.transform.localEulerAngles -= addedRotOffset;
        addedRotOffset = Vector3.zero;
    }

    public void InputEnable(bool enable)
    {
        // Disabling makes Run return early, so the delta becomes zero and the camera stops moving.
        gyro.enabled = enable;
    }

    /// <summary>
    /// 자이로 디퍼드 카메라 민감도 설정
    /// </summary>
    internal void InputSensitive(float _sensitive)
    {
        gyro.sensitivityX = gyro.sensitivityY = _sensitive;
    }
}
