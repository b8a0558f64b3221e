/*
 * A scene singleton that turns its own transform, the space holding a gyro camera, about local Y
 * and X to follow an enemy. Each FixedUpdate first checks that a GyroCamera child and an enemy
 * transform are found. For each axis whose tracking mode is not No, it eases the rotation toward
 * the enemy direction using animation curves and an elapsed time that resets whenever the enemy
 * starts moving. It then applies a horizontal scroll that nudges the yaw when the enemy or camera
 * leaves the configured angle window. OnDrawGizmos draws that window at the enemy distance.
 */
using UnityEngine;
using System;

namespace Obsolete
{
    class ZyroSpace : UnitySingleton<ZyroSpace>
    {
        /// <summary>
        /// Manual leaves the angle unchanged in the non-tracking step.
        /// </summary>
        public enum ScrollOption {
            Manual,
            ByEnemy,
            ByZyroCamera,
        }

        /// <summary>
        /// Window in degrees around the space's current angle. Past either edge, the space scrolls
        /// by the overshoot times ScrollSpeedRatio each step.
        /// </summary>
        [System.Serializable]
        public class AxisParameter
        {
            public float MinAngle;
            public float MaxAngle;
            public ScrollOption ScrollOption;
            public float ScrollSpeedRatio;
        }

        /// <summary>
        /// Exact snaps to the enemy direction, the Delayed modes ease in along curves, and No skips
        /// tracking for that axis.
        /// </summary>
        public enum TrackingMode {
            No,
            Delayed1,
            Delayed2,
            Delayed2_ZoomBias,
            Exact,
        }

        public TrackingMode VTrackMode = TrackingMode.Exact;
        public TrackingMode HTrackMode = TrackingMode.Delayed2;
        public float TrackingTimeBias = 1f;
        public AnimationCurve TrackingLerpRatio1;
        public AnimationCurve TrackingLerpRatio2;
        /// <summary>
        /// Shared by both axes, and each tracking call adds Time.deltaTime, so with both axes
        /// tracking it advances twice per FixedUpdate.
        /// </summary>
        float trackingElapsedTime;

        public AxisParameter HParam;
        public AxisParameter VParam;

        public Transform ZyroSpaceTr;
        public Transform ZyroCameraTr;
        public Transform EnemyTr;
        public CameraZoomController ZoomController;

        public EnemyMove EnemyMove;

        void Start()
        {
            ZyroSpaceTr = transform;
            EnemyMove = UnitySingleton<BattleField>.Instance.EnemyMove;
            if( EnemyMove != null )
            {
                // Restarts the tracking curves each time the enemy begins a move.
                EnemyMove.OnStartMove += Enemy_OnStartMove;
            }

            // Each window must contain zero; otherwise Start throws, after the event has already
            // been subscribed.
            if (HParam.MinAngle > 0 || HParam.MaxAngle < 0)
            {
                throw new System.Exception("MinAngle should be minus and MaxAngle should be plus.");
            }
            if (VParam.MinAngle > 0 || VParam.MaxAngle < 0)
            {
                throw new System.Exception("MinAngle should be minus and MaxAngle should be plus.");
            }
        }

        void Enemy_OnStartMove()
        {
            trackingElapsedTime = 0f;
        }

		void FixedUpdate () 
        {
            // Does nothing until both the camera and the enemy have been found.
            if (!CheckParameters())
                return;

            Vector3 localEulerAngles = ZyroSpaceTr.localEulerAngles;
            if (HTrackMode != TrackingMode.No)
                localEulerAngles.y = GetHZyroSpaceAngle_Tracking();
            if (VTrackMode != TrackingMode.No)
                localEulerAngles.x = GetVZyroSpaceAngle_Tracking();
            ZyroSpaceTr.localEulerAngles = localEulerAngles;

            // Reads the yaw just written above, so when horizontal tracking is on, the scroll is
            // applied on top of the tracked angle.
            localEulerAngles.y = GetHZyroSpaceAngle_NonTracking();
            ZyroSpaceTr.localEulerAngles = localEulerAngles;
        }

        bool CheckParameters()
        {
            if (ZyroCameraTr == null)
            {
                // GetComponentInChildren also searches this object. The camera transform and its
                // zoom controller are cached once found.
                var zyroCamera = GetComponentInChildren<GyroCamera>();
                if (zyroCamera == null) return false;
                
                ZyroCameraTr = zyroCamera.transform;
                ZoomController = zyroCamera.GetComponent<CameraZoomController>();
            }

            if (EnemyTr == null)
            {
                // The enemy transform is taken from PlayerManager.AnyEnemy and cached.
                if (Singleton<PlayerManager>.Instance.AnyEnemy == null)
                    return false;
                EnemyTr = Singleton<PlayerManager>.Instance.AnyEnemy.Transform;
            }

            return true;
        }

        float GetEnemyHAngle()
        {
            if (EnemyMove == null)
                return 0;
            return EnemyMove.RelativeAngle;
        }

        float GetEnemyVAngle()
        {
            // Elevation of the enemy offset above its horizontal projection, negative when the
            // enemy is below. An offset of (0,1,1) gives 45 and (0,-1,1) gives -45.
            var position = EnemyTr.position - ZyroSpaceTr.position;
            var horizontalPosition = new Vector3(position.x, 0, position.z);
            var horizontalAngle = Vector3.Angle(position, horizontalPosition);
            if (position.y < 0)
            {
                horizontalAngle = -horizontalAngle;
            }
            return horizontalAngle;
        }

        float GetEnemyDist()
        {
            if (EnemyMove == null)
                return 0;
            return EnemyMove.AwayDistance;
        }

        float GetHZyroSpaceAngle_Tracking()
        {
            // 1 - CurrentZoomRatio is only used by Delayed2_ZoomBias. The yaw component is taken
            // from the result.
            return GetZyroSpaceAngle_Tracking(
                HTrackMode,
                ref lastHLookAtLocalRotation,
                EnemyTr, ZyroSpaceTr, ref trackingElapsedTime,
                TrackingLerpRatio1, TrackingLerpRatio2,
                1 - ZoomController.CurrentZoomRatio, TrackingTimeBias).y;
        }

        float GetVZyroSpaceAngle_Tracking()
        {
            return GetZyroSpaceAngle_Tracking(
                VTrackMode,
                ref lastVLookAtLocalRotation,
                EnemyTr, ZyroSpaceTr, ref trackingElapsedTime,
                TrackingLerpRatio1, TrackingLerpRatio2,
                1 - ZoomController.CurrentZoomRatio, TrackingTimeBias).x;
        }

        /// <summary>
        /// Each axis keeps its own smoothed look-at rotation between steps.
        /// </summary>
        Quaternion lastHLookAtLocalRotation;
        Quaternion lastVLookAtLocalRotation;
        static Vector2 GetZyroSpaceAngle_Tracking(
            TrackingMode mode, ref Quaternion lastLookAtLocalRotation,
            Transform enemyTr, Transform zyroSpaceTr, ref float trackingElapsedTime,
            AnimationCurve TrackingLerpRatio1, AnimationCurve TrackingLerpRatio2,
            float trackingRatioBias, float trackingTimeBias)
        {
            var v = enemyTr.position - zyroSpaceTr.position;
            var dirRotation = Quaternion.LookRotation(v);

            Quaternion lookAtLocalRotation;
            {
                // Sets the world rotation briefly to read the same direction in parent-local
                // terms, then restores it, so the transform is unchanged on return.
                Quaternion currentRotation = zyroSpaceTr.rotation;
                zyroSpaceTr.rotation = dirRotation;
                lookAtLocalRotation = zyroSpaceTr.localRotation;
                zyroSpaceTr.rotation = currentRotation;
            }

            float lookAtLocalRotationMove = Quaternion.Angle(lastLookAtLocalRotation, lookAtLocalRotation);

            trackingElapsedTime += Time.deltaTime;

            // Curves are evaluated at elapsed time divided by trackingTimeBias, so a bias of 2
            // stretches a curve over twice the time.
            float trackLerpRatio = 1f;
            if (mode == TrackingMode.Delayed1)
            {
                trackLerpRatio = TrackingLerpRatio1.Evaluate(trackingElapsedTime / trackingTimeBias);
            }
            else if (mode == TrackingMode.Delayed2)
            {
                trackLerpRatio = TrackingLerpRatio2.Evaluate(trackingElapsedTime / trackingTimeBias);
            }
            else if (mode == TrackingMode.Delayed2_ZoomBias)
            {
                trackLerpRatio = TrackingLerpRatio2.Evaluate(trackingElapsedTime / trackingTimeBias);
                trackLerpRatio *= trackingRatioBias;
            }
            else if (mode == TrackingMode.Exact)
            {
                trackLerpRatio = 1f;
            }

            // Slerp clamps the ratio, so 1 snaps straight to the target. The full Euler angles are
            // returned and the caller picks the component it needs.
            lastLookAtLocalRotation = Quaternion.Slerp(lastLookAtLocalRotation, lookAtLocalRotation, trackLerpRatio);
            return lastLookAtLocalRotation.eulerAngles;
        }

        float GetHZyroSpaceAngle_NonTracking()
        {
            var param = HParam;
            var zyroSpaceLocalAngle = ZyroSpaceTr.localEulerAngles.y;
            // The camera's world rotation expressed in the space's parent frame, so it is
            // comparable with the space's local angle.
            var zyroCamLocalAngle = GetLocalAngle(transform, ZyroSpaceTr, ZyroCameraTr).y;
            var enemyLocalAngle = GetEnemyHAngle();
            return GetZyroSpaceAngle_NonTracking(param, zyroSpaceLocalAngle, zyroCamLocalAngle, enemyLocalAngle);
        }

        float GetVZyroSpaceAngle_NonTracking()
        {
            var param = VParam;
            var zyroSpaceLocalAngle = ZyroSpaceTr.localEulerAngles.x;
            var zyroCamLocalAngle = GetLocalAngle(transform, ZyroSpaceTr, ZyroCameraTr).x;
            var enemyLocalAngle = GetEnemyVAngle();
            return GetZyroSpaceAngle_NonTracking(param, zyroSpaceLocalAngle, zyroCamLocalAngle, enemyLocalAngle);
        }

        static float GetZyroSpaceAngle_NonTracking(
            AxisParameter param, float zyroSpaceAngle, float zyroCameraAngle, float enemyAngle)
        {
            // Example: window -30..30, ratio 0.1, space angle 0, enemy at 50. The relative angle
            // is 50, which overshoots by 20, so the result is 2. Angles inside the window return
            // unchanged.
            var localAngle = zyroSpaceAngle;
            if (param.ScrollOption == ScrollOption.ByEnemy)
            {
                var angle = GetRelativeAngle(zyroSpaceAngle, enemyAngle);
                if (angle < param.MinAngle)
                {
                    localAngle += (angle - param.MinAngle) * param.ScrollSpeedRatio;
                }
                else if (angle > param.MaxAngle)
                {
                    localAngle += (angle - param.MaxAngle) * param.ScrollSpeedRatio;
                }
            }
            else if (param.ScrollOption == ScrollOption.ByZyroCamera)
            {
                var angle = GetRelativeAngle(zyroSpaceAngle, zyroCameraAngle);
                if (angle < param.MinAngle)
                {
                    localAngle += (angle - param.MinAngle) * param.ScrollSpeedRatio;
                }
                else if (angle > param.MaxAngle)
                {
                    localAngle += (angle - param.MaxAngle) * param.ScrollSpeedRatio;
                }
            }
            return localAngle;
        }

        static float GetRelativeAngle(float baseAngle, float angle)
        {
            // Wraps once into -180..180. A base of 350 and an angle of 10 give -340, which becomes
            // 20.
            var relativeAngle = angle - baseAngle;
            if (relativeAngle > 180) { relativeAngle -= 360; }
            else if (relativeAngle < -180) { relativeAngle += 360; }
            return relativeAngle;
        }

        static Vector3 GetLocalAngle(Transform origin, Transform sibling, Transform me)
        {
            // origin is not used. The sibling's local rotation is restored, so the transform is
            // unchanged on return.
            Quaternion siblingRot = sibling.localRotation;
            sibling.rotation = me.rotation;
            Quaternion localRot = sibling.localRotation;
            sibling.localRotation = siblingRot;
            return localRot.eulerAngles;
        }

        void OnDrawGizmos()
        {
            if (!CheckParameters())
                return;
            if (ZyroSpaceTr == null)
                return;

            // Distance is 0 without an EnemyMove, which collapses all corners onto the space's
            // position.
            float dist = GetEnemyDist();

            var zoomSpaceGizmoPosition = ZyroSpaceTr.position;
            Gizmos.color = Color.yellow;

            // The four corners of the min/max yaw and pitch window in world space, drawn in red at
            // the space's position.
            var dir0 = ZyroSpaceTr.TransformDirection(Quaternion.Euler(VParam.MinAngle, HParam.MinAngle, 0f) * Vector3.forward) * dist;
            var dir1 = ZyroSpaceTr.TransformDirection(Quaternion.Euler(VParam.MinAngle, HParam.MaxAngle, 0f) * Vector3.forward) * dist;
            var dir2 = ZyroSpaceTr.TransformDirection(Quaternion.Euler(VParam.MaxAngle, HParam.MinAngle, 0f) * Vector3.forward) * dist;
            var dir3 = ZyroSpaceTr.TransformDirection(Quaternion.Euler(VParam.MaxAngle, HParam.MaxAngle, 0f) * Vector3.forward) * dist;

            Gizmos.color = Color.red;
            Gizmos.DrawLine(zoomSpaceGizmoPosition + dir0, zoomSpaceGizmoPosition + dir1);
            Gizmos.DrawLine(zoomSpaceGizmoPosition + dir1, zoomSpaceGizmoPosition + dir3);
            Gizmos.DrawLine(zoomSpaceGizmoPosition + dir3, zoomSpaceGizmoPosition + dir2);
            Gizmos.DrawLine(zoomSpaceGizmoPosition + dir2, zoomSpaceGizmoPosition + dir0);

            // Offset from the space to the main camera with z dropped. The yellow outline is the
            // red one shifted by it.
            var cameraHeight = UnitySingleton<MainCamera>.Instance.transform.position - ZyroSpaceTr.position;
            cameraHeight.z = 0;
            dir0 = dir0 + cameraHeight;
            dir1 = dir1 + cameraHeight;
            dir2 = dir2 + cameraHeight;
            dir3 = dir3 + cameraHeight;

            Gizmos.color = Color.yellow;
            Gizmos.DrawLine(zoomSpaceGizmoPosition + dir0, zoomSpaceGizmoPosition + dir1);
            Gizmos.DrawLine(zoomSpaceGizmoPosition + dir1, zoomSpaceGizmoPosition + dir3);
            Gizmos.DrawLine(zoomSpaceGizmoPosition + dir3, zoomSpaceGizmoPosition + dir2);
            Gizmos.DrawLine(zoomSpaceGizmoPosition + dir2, zoomSpaceGizmoPosition + dir0);
        }
    }
}
