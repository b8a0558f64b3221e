/*
 * Button handler calling SnapTiltX on the shared AccelerometerCamera instance.
 */
using UnityEngine;

public class InputTestTool : MonoBehaviour
{
    void OnClick_Test()
    {
    }

    public void OnClick_SnapTiltX()
    {
        UnitySingleton< AccelerometerCamera >.Instance.SnapTiltX();
    }
}
