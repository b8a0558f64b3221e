/*
 * Edits live aiming and tilt settings from input fields and a toggle. OnEnable fills the fields
 * from AimSpace and from AccelerometerCamera.Input. Each change handler writes the edited value
 * back to its source and then calls UpdateUi to show the resulting state. The ignoreCallback flag
 * stops the field writes in UpdateUi from re-entering those handlers. Awake sets the increment
 * step of the target-position fields once, based on the distance from the camera to the target.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
namespace InGameTool
{
    public class BattleCorePanel : MonoBehaviour
    {
        /// <summary>
        /// True only while UpdateUi is writing fields. Setting text or isOn fires the value-changed
        /// callbacks, and without this flag every handler would call UpdateUi again recursively.
        /// </summary>
        private bool ignoreCallback;

        [HideInInspector]
        public Toggle ShowTargetIndicatorToggle;

        [HideInInspector]
        public InputField TargetPosXInput;
        [HideInInspector]
        public InputField TargetPosYInput;
        [HideInInspector]
        public InputField TargetPosZInput;

        [HideInInspector]
        public InputField VerticalTiltBaseInput;
        [HideInInspector]
        public InputField LeftTiltLimitInput;
        [HideInInspector]
        public InputField RightTiltLimitInput;

        [HideInInspector]
        public InputField UpTiltLimitInput;
        [HideInInspector]
        public InputField DownTiltLimitInput;

        [HideInInspector]
        public InputField HorizontalScaleInput;
        [HideInInspector]
        public InputField VerticalScaleInput;

        void Awake()
        {
            UpdateValueChangeHandlerStep();
        }

        void OnEnable()
        {
            UpdateUi();
        }

        /// <summary>
        /// Reads current state into the fields: the indicator is on when AimSpace has one, and the
        /// position comes from the target's local position. In the tilt fields, left and down come
        /// from the min limit, right and up come from the max limit, and the two scale fields show
        /// scale.x and scale.y.
        /// </summary>
        void UpdateUi()
        {
            ignoreCallback = true;

            ShowTargetIndicatorToggle.isOn = UnitySingleton<AimSpace>.Instance.TargetIndicator != null;
            Transform targetTr = UnitySingleton<AimSpace>.Instance.TargetTr;

            TargetPosXInput.text = targetTr.localPosition.x.ToString();
            TargetPosYInput.text = targetTr.localPosition.y.ToString();
            TargetPosZInput.text = targetTr.localPosition.z.ToString();

            var minAcceleration = UnitySingleton<AccelerometerCamera>.Instance.Input.minAccelerationLimit;
            var maxAcceleration = UnitySingleton<AccelerometerCamera>.Instance.Input.maxAccelerationLimit;
            var scale = UnitySingleton<AccelerometerCamera>.Instance.Input.scale;

            VerticalTiltBaseInput.text = UnitySingleton<AccelerometerCamera>.Instance.Input.baseY.ToString();
            LeftTiltLimitInput.text = minAcceleration.x.ToString();
            RightTiltLimitInput.text = maxAcceleration.x.ToString();
            UpTiltLimitInput.text = maxAcceleration.y.ToString();
            DownTiltLimitInput.text = minAcceleration.y.ToString();
            HorizontalScaleInput.text = scale.x.ToString();
            VerticalScaleInput.text = scale.y.ToString();

            ignoreCallback = false;
        }

        void FactoryReset()
        {
        }

        public void OnToggle_ShowTargetIndicator(bool on)
        {
            if (ignoreCallback)
                return;

            // UpdateUi runs again after every change, so the fields show what the underlying
            // object actually holds rather than the raw text that was typed.
            UnitySingleton<AimSpace>.Instance.ShowTargetIndicator(on);
            UpdateUi();
        }

        public void OnValueChanged_TargetPosX(string value)
        {
            if (ignoreCallback)
                return;

            // X and Y call the camera's MoveHorizontal and MoveVertical, while Z writes the
            // target's local position directly.
            UnitySingleton<AccelerometerCamera>.Instance.MoveHorizontal(value.ToSingle());
            UpdateUi();
        }

        public void OnValueChanged_TargetPosY(string value)
        {
            if (ignoreCallback)
                return;

            UnitySingleton<AccelerometerCamera>.Instance.MoveVertical(value.ToSingle());
            UpdateUi();
        }

        public void OnValueChanged_TargetPosZ(string value)
        {
            if (ignoreCallback)
                return;

            Transform targetTr = UnitySingleton<AimSpace>.Instance.TargetTr;
            var localPosition = targetTr.localPosition;
            // Convert.ToSingle parses using the current culture and throws on text that is not a
            // number.
            localPosition.z = Convert.ToSingle(value);
            targetTr.localPosition = localPosition;
            UpdateUi();
        }

        /// <summary>
        /// Step equals one percent of the camera-to-target distance. For example, 250 units apart
        /// gives a step of 2.5. It is computed only once, in Awake, and each ValueChangeHandler is
        /// looked up on the parent of its input field.
        /// </summary>
        void UpdateValueChangeHandlerStep()
        {
            Vector3 cameraPos = UnitySingleton<MainCamera>.Instance.transform.position;
            Vector3 targetPos = UnitySingleton<AimSpace>.Instance.TargetTr.position;
            float distance = (Vector3.Distance(cameraPos, targetPos)) * 0.01f /* 확대율 */;

            ValueChangeHandler _targetPosXVCH = TargetPosXInput.transform.parent.GetComponent<ValueChangeHandler>();
            ValueChangeHandler _targetPosYVCH = TargetPosYInput.transform.parent.GetComponent<ValueChangeHandler>();
            ValueChangeHandler _targetPosZVCH = TargetPosZInput.transform.parent.GetComponent<ValueChangeHandler>();

            _targetPosXVCH.Step = distance;
            _targetPosYVCH.Step = distance;
            _targetPosZVCH.Step = distance;
        }

        public void OnValueChanged_VerticalTiltBaseInput(string value)
        {
            if (ignoreCallback)
                return;

            UnitySingleton<AccelerometerCamera>.Instance.Input.baseY = Convert.ToSingle(value);
            UpdateUi();
        }

        public void OnValueChanged_LeftTiltLimitinput(string value)
        {
            if (ignoreCallback)
                return;

            // The limit is read into a local, one component is changed, and the whole value is
            // assigned back so the change reaches Input. The other limit and scale handlers follow
            // the same pattern.
            var limit = UnitySingleton<AccelerometerCamera>.Instance.Input.minAccelerationLimit;
            limit.x = value.ToSingle();
            UnitySingleton<AccelerometerCamera>.Instance.Input.minAccelerationLimit = limit;
            UpdateUi();
        }

        public void OnValueChanged_RightTiltLimitinput(string value)
        {
            if (ignoreCallback)
                return;

            var limit = UnitySingleton<AccelerometerCamera>.Instance.Input.maxAccelerationLimit;
            limit.x = value.ToSingle();
            UnitySingleton<AccelerometerCamera>.Instance.Input.maxAccelerationLimit = limit;
            UpdateUi();
        }

        public void OnValueChanged_UpTiltLimitinput(string value)
        {
            if (ignoreCallback)
                return;

            var limit = UnitySingleton<AccelerometerCamera>.Instance.Input.maxAccelerationLimit;
            limit.y = value.ToSingle();
            UnitySingleton<AccelerometerCamera>.Instance.Input.maxAccelerationLimit = limit;
            UpdateUi();
        }

        public void OnValueChanged_DownTiltLimitinput(string value)
        {
            if (ignoreCallback)
                return;

            var limit = UnitySingleton<AccelerometerCamera>.Instance.Input.minAccelerationLimit;
            limit.y = value.ToSingle();
            UnitySingleton<AccelerometerCamera>.Instance.Input.minAccelerationLimit = limit;
            UpdateUi();
        }

        public void OnValueChanged_HorizontalScaleInput(string value)
        {
            if (ignoreCallback)
                return;

            var scale = UnitySingleton<AccelerometerCamera>.Instance.Input.scale;
            scale.x = value.ToSingle();
            UnitySingleton<AccelerometerCamera>.Instance.Input.scale = scale;
            UpdateUi();
        }

        public void OnValueChanged_VerticalScaleInput(string value)
        {
            if (ignoreCallback)
                return;

            var scale = UnitySingleton<AccelerometerCamera>.Instance.Input.scale;
            scale.y = value.ToSingle();
            UnitySingleton<AccelerometerCamera>.Instance.Input.scale = scale;
            UpdateUi();
        }
    }
}
