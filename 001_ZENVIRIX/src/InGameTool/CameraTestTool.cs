/*
 * Buttons and toggles that trigger camera shakes, an environment-change event, and depth-of-field
 * or FPS settings for manual testing.
 */
using UnityEngine;
using Events;
using UnityEngine.UI;

namespace InGameTool
{
    public class CameraTestTool : MonoBehaviour
    {
        [HideInInspector]
        public Toggle EnableDofToggle;
        [HideInInspector]
        public Toggle EnableFPSToggle;

        public void OnClick_AnimateHit()
        {
            UnitySingleton<CameraEffect>.Instance.StartShakeEx(ShakeStyle.BodyHit, 0, 0);
        }

        public void OnClick_AnimateKnock()
        {
            UnitySingleton<CameraEffect>.Instance.StartShakeEx(ShakeStyle.KnockBack, 0, 0);
        }

        public void OnClick_AnimateHorseKnock()
        {
            UnitySingleton<CameraEffect>.Instance.StartShakeEx(ShakeStyle.HorseHit, 0, 0);
        }

        public void OnClick_AnimateUnstableAim()
        {
            // The duration is multiplied by 0.001 before it is passed on. For example, 1500
            // becomes 1.5.
            var durationMs = Cache.Room.Me.Weapon.MaxUnstableAimDuration;
            UnitySingleton<CameraEffect>.Instance.StartShake(ShakeStyle.UnstableAim, 1.0f, 1.0f, durationMs * 0.001f, 0, 0, 0, 0);
        }

        public void OnClick_ChangeEnvironment()
        {
            // Raised through EventManager, so whatever listens for EnvChangeEvent handles it.
            var evt = new EnvChangeEvent(1, 0, false);
            EventManager.TriggerEvent(evt);
        }

        public void OnToggle_EnableDOF(bool isEnabled)
        {
            CameraUtil.EnableDepthOfField(isEnabled);
        }

        public void OnToggle_EnableFPS(bool isEnabled)
        {
            CameraUtil.EnableFPS(isEnabled);
        }

        void OnEnable()
        {
        }
    }
}
