/*
 * Builds this object's local pose in each late update by summing position and Euler-angle offsets
 * from a list of modifier components. It records that pose, plus the camera's field of view,
 * through the replay manager or plays it back from there. Awake keeps only the listed components
 * that implement IModifier, and it can append a fixed provider holding the starting pose. During
 * replay, LateUpdate applies a stored frame if one is fetched and computes live otherwise. Outside
 * replay it computes live and then queues a record callback. OnEnable and OnDisable switch the
 * Camera replay entry on and off.
 */
using UnityEngine;
using System.Collections.Generic;

using Hwal2.Replay;

using System.IO;

public class CooperativeTransformModifier : MonoBehaviour, IReplayable
{
    /// <summary>
    /// When true, the starting pose becomes a constant offset in the sum. When false and no
    /// modifier is active, the pose resets to the origin with identity rotation.
    /// </summary>
    public bool PreserveInitialTransform = false;

    [SerializeField]
    private List<ResultTransform> resultTransforms = null;

    /// <summary>
    /// Taken from the same GameObject in Awake; RecordTo and SetFrom both expect a Camera component
    /// to be present.
    /// </summary>
    private Camera m_mainCamera = null;

    /// <summary>
    /// Writes two header bytes, then nine floats: position (3), rotation quaternion (4) and field
    /// of view (1).
    /// </summary>
    void IReplayable.RecordTo(BinaryWriter bw)
    {
        bw.Write((byte)33);
        bw.Write((byte)1);
        bw.Write(transform.localPosition.x);
        bw.Write(transform.localPosition.y);
        bw.Write(transform.localPosition.z);
        bw.Write(transform.localRotation.x);
        bw.Write(transform.localRotation.y);
        bw.Write(transform.localRotation.z);
        bw.Write(transform.localRotation.w);

        bw.Write(m_mainCamera.fieldOfView);
    }

    void IReplayable.SetFrom(BinaryReader br)
    {
        byte s_version = br.ReadByte();

        float x = br.ReadSingle();
        float y = br.ReadSingle();
        float z = br.ReadSingle();
        transform.localPosition = new Vector3(x, y, z);

        x = br.ReadSingle();
        y = br.ReadSingle();
        z = br.ReadSingle();
        float w = br.ReadSingle();
        // Rebuilt from raw components rather than Euler angles, so the replayed rotation matches
        // the recorded one exactly.
        transform.localRotation = new Quaternion(x, y, z, w);

        m_mainCamera.fieldOfView = br.ReadSingle();
    }

    [System.Serializable]
    public class ResultTransform
    {
        public string Name;
        public Vector3 Position;
        public Vector3 Rotation1;
        public Vector3 Rotation2;
    }

    /// <summary>
    /// Entries that do not implement IModifier are skipped in Awake, and changes made to this list
    /// after Awake are not picked up.
    /// </summary>
    public List<MonoBehaviour> Modifiers = new List<MonoBehaviour>();

    private List<IModifier> modifierInterfaces = new List<IModifier>();

    private void Awake()
    {
        foreach (MonoBehaviour tmp in Modifiers) {
            var tmpInter = tmp as IModifier;
            if (tmpInter == null)
                continue;
            this.modifierInterfaces.Add(tmpInter);
        }

        // Appended last, and its rotation goes into the second rotation slot.
        if (PreserveInitialTransform)
            this.modifierInterfaces.Add(new StaticTransformProvider(this.transform.localPosition, this.transform.localRotation.eulerAngles));

        this.m_mainCamera = this.transform.GetComponent<Camera>();
    }

    private void LateUpdate()
    {
        if (Singleton<ReplayManager>.Instance.IsReplayMode)
        {
            // If no Camera frame is stored for this late update, the live computation runs
            // instead.
            bool isFetched = Singleton<ReplayManager>.Instance.FetchReplayLateUpdate(EReplayableObject.Camera, (br) => { (this as IReplayable).SetFrom(br); });
            if (!isFetched)
            {
                this.lateUpdateImpl();
            }
        }
        else
        {
            this.lateUpdateImpl();
            // Recorded after the computation, so the stored frame holds the pose just applied.
            Singleton<ReplayManager>.Instance.AddLateUpdate(EReplayableObject.Camera, (bw) => { (this as IReplayable).RecordTo(bw); });
        }
    }

    private void OnEnable()
    {
        Singleton<ReplayManager>.Instance.ToggleReplayableObject(EReplayableObject.Camera, true);
    }

    private void OnDisable()
    {
        Singleton<ReplayManager>.Instance.ToggleReplayableObject(EReplayableObject.Camera, false);
    }

    private void lateUpdateImpl()
    {
		// While set, the transform keeps whatever was last assigned, for example by
		// TutorialSetting.
		if (Singleton<BattleTutorial>.I.StopCameraMove == true) { return;}

		Vector3 resultPos = Vector3.zero;
		Vector3 resultRot = Vector3.zero;
		Vector3 resultRot1 = Vector3.zero;
		Vector3 localPosition = Vector3.zero;
		Vector3 localRotation = Vector3.zero;
		Vector3 localRotation1 = Vector3.zero;

		// Two active modifiers with positions (1,0,0) and (0,2,0), first rotations (10,0,0) and
		// (0,0,0), and second rotations (0,0,0) and (0,30,0) give position (1,2,0) and
		// Euler(10,30,0).
		for (int i = 0; i < modifierInterfaces.Count; ++i) {
			if (!modifierInterfaces [i].IsActive)
				continue;
			localPosition = modifierInterfaces [i].LocalPosition;
			localRotation = modifierInterfaces [i].LocalRotation1;
			localRotation1 = modifierInterfaces [i].LocalRotation2;
			resultPos += localPosition;
			resultRot += localRotation;
			resultRot1 += localRotation1;
		}

		transform.localPosition = resultPos;
		// The angles are added per axis and converted once, which is not the same as composing
		// separate rotations.
		transform.localRotation = Quaternion.Euler(resultRot + resultRot1);
    }

    public void TutorialSetting()
    {
        // Sets 285 degrees about the Y axis; the next LateUpdate overwrites it unless
        // StopCameraMove is set.
        this.transform.localRotation = Quaternion.AngleAxis(285f, new Vector3(0, 1, 0));
    }

    private void Update()
    {
        // Hands the record and restore callbacks for the Camera entry to the manager on every
        // Update.
        Singleton<ReplayManager>.Instance.OnFirstUpdate(EReplayableObject.Camera
                                            , (bw) => { (this as IReplayable).RecordTo(bw); }
                                            , (br) => { (this as IReplayable).SetFrom(br); }
                                            );
    }

    /// <summary>
    /// Each active modifier adds a position offset and two Euler-angle offsets into the total.
    /// </summary>
    public interface IModifier
    {
        bool IsActive
        {
            get;
        }
        Vector3 LocalPosition
        {
            get;
        }
        Vector3 LocalRotation1
        {
            get;
        }
        Vector3 LocalRotation2
        {
            get;
        }
    }

    /// <summary>
    /// Always active; returns the pose captured at construction, with zero as its first rotation.
    /// </summary>
    public class StaticTransformProvider : IModifier
    {
        bool IModifier.IsActive
        {
            get
            {
                return true;
            }
        }
        Vector3 IModifier.LocalPosition
        {
            get
            {
                return this.localPosition;
            }
        }
        Vector3 IModifier.LocalRotation1
        {
            get
            {
                return Vector3.zero;
            }
        }
        Vector3 IModifier.LocalRotation2
        {
            get
            {
                return this.localRotation;
            }
        }

        private Vector3 localPosition = Vector3.zero;
        private Vector3 localRotation = Vector3.zero;

        public StaticTransformProvider(Vector3 localPosition, Vector3 localRotation)
        {
            this.localPosition = localPosition;
            this.localRotation = localRotation;
        }
    }
}
