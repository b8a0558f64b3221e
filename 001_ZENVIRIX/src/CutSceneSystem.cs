/*
 * Runs a cut scene built in the editor. It reparents actor transforms onto dummy points, plays the
 * animations under itself, and undoes those changes once the animations stop. PlayAnimation
 * attaches this object and the main camera according to the dummy list, starts the child and extra
 * Animation components, fires the collected Animator triggers, and can hide map cameras and move
 * under a MapEngine cut-scene point. Update calls End once no child animation is playing. End
 * restores or hides the attached transforms according to revertType and whenEndNotDeactive, turns
 * the map cameras back on, runs the callback and may destroy the object. Attach records each
 * transform's original parent, pose and active state, so DetachAll can put them back.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using System;

public enum CutSceneRevertType
{
	AttachedPosition,	// 부모를 되돌림
	InactiveAll,		// 모두 비활성화 함
}

[System.Serializable]
public class CutSceneAnimLayerUseStates
{
	public AnimationLayer layer;
	public bool enable;
	public CutSceneAnimLayerUseStates(AnimationLayer _layer, bool _enable)
	{
		layer = _layer;
		enable = _enable;
	}
}

public class CutSceneSystem : MonoBehaviour
{
	[SerializeField]
	private CutSceneDummyData[] dummy = null;
	[SerializeField]
	private bool offAllCamera;
	[SerializeField]
	private bool whenEndNotDeactive = false;
	[SerializeField]
	private TheMonster enemyMonster = null;
	[SerializeField]
	private bool invokeCallback = false;
	[SerializeField]
	private Animation [] playAnimations = null;

	[SerializeField]
	private CutSceneRevertType revertType = CutSceneRevertType.AttachedPosition;

	[SerializeField]
	private AnimationControllerType useAnimType;

	[SerializeField]
	private CutSceneAnimLayerUseStates[] animLayerPlayStates = new CutSceneAnimLayerUseStates[]
	{
		new CutSceneAnimLayerUseStates(AnimationLayer.Top, true),
		new CutSceneAnimLayerUseStates(AnimationLayer.Base, true),
		new CutSceneAnimLayerUseStates(AnimationLayer.Shoot, true),
		new CutSceneAnimLayerUseStates(AnimationLayer.Bottom, true),
		new CutSceneAnimLayerUseStates(AnimationLayer.Hit, true),
		new CutSceneAnimLayerUseStates(AnimationLayer.Hit_Bottom, true)
	};

	private Action OnEndCutScene;
	
	struct ActorInfo
	{
		public Transform tr;
		public CutSceneDummyType dummyType;	
	}
	private List<ActorInfo> actor = new List<ActorInfo>();

	private Animation [] cutsceneanims;

	struct ActorAnimator {
		public Animator animator;
		public string animatorTrigger;
	}
	private List<ActorAnimator> actorAnimator = new List<ActorAnimator>();

	private bool isStart;
	private bool needAutoDestroy;
	struct DetachInfo
	{
		public Transform tr;
		public Transform parent;
		public Vector3 localPosition;
		public Quaternion localRotation;
		public bool active;
	}
	private DetachInfo audioDetachInfo;
	/// <summary>
	/// Holds each transform's original placement at most once, so attaching the same transform
	/// twice still restores its state from before the cut scene.
	/// </summary>
	private List<DetachInfo> attachedTransform = new List<DetachInfo>();

	public bool IsEndNotDeactive
	{
		get
		{
			return whenEndNotDeactive;
		}
	}

	void Awake()
	{
			var users = Cache.ListUserCache;
			Camera camera = gameObject.GetComponentInChildren<Camera>();
	}

	/// <summary>
	/// offAllCamera == true , Dummy로 액터를 이동해야됩니다.
	/// 이동되지 않으면 Damuy CutScene에서 제자리에 없을 수 있습니다.
	/// </summary>
	public void PlayAnimation(Action onEndCutScene = null, bool needAutoDestroy = false, MapEngineAttach attachPoint = default(MapEngineAttach), CharacterSizeType monsterType = default(CharacterSizeType))
	{
		// Stored so that End can destroy the object instead of deactivating it.
		this.needAutoDestroy = needAutoDestroy;

		// 이벤트 등록
		OnEndCutScene = onEndCutScene;

		// 시작되었습니다.
		isStart = true;

		// dummy에 액터들을 붙여넣는다.
		foreach (CutSceneDummyData dum in dummy) {
			switch(dum.dummyType) {
			case CutSceneDummyType.ThisCutScene:
				Attach(this.transform, CutSceneDummyType.ThisCutScene);
				break;
			case CutSceneDummyType.MainCamera:
				Attach(MainCamera.Instance.transform, CutSceneDummyType.MainCamera);
				break;
			}
		}

		// 컷씬 동봉형 애니메이션수집
		if(cutsceneanims == null)
		{
			cutsceneanims = this.GetComponentsInChildren<Animation>();
		}

		for(int i = 0; i < cutsceneanims.Length; ++ i)
		{
			cutsceneanims[i].Play();
		}

		//Asset옵션
		for (int i = 0; i < playAnimations.Length; ++i)
		{
			playAnimations[i].Play();
		}

		// 트리거 실행
		foreach (ActorAnimator node in actorAnimator) {
			node.animator.SetTrigger(node.animatorTrigger);
		}

		if(UnitySingleton<MapEngine>.ExistInstance())
		{
			if(offAllCamera)
			{
				UnitySingleton<MapEngine>.Instance.ActivateAllCamera(false);
			}

			Transform attach = UnitySingleton<MapEngine>.Instance.GetCutScenePoint(attachPoint, monsterType);
			if (attach)
			{
				// Passing false keeps the local pose, so the cut scene's local offset becomes
				// relative to the attach point.
				this.transform.SetParent(attach,false);
			}
		}

		// With no child animations, End runs at once, so the callback fires inside this call
		// rather than on a later Update.
		if(cutsceneanims.Count() == 0)
		{
			End();
		}
	}

	/// <summary>
	/// Freezes playback by setting every clip state's speed and each particle system's playback
	/// speed to 0. Resume sets them to 1, so any other speed set elsewhere is lost. cutsceneanims
	/// must already be filled by PlayAnimation or SetCutSceneAni.
	/// </summary>
	public void Pause()
	{
		for (int i = 0; i < cutsceneanims.Length; ++i)
		{
			Animation ani = cutsceneanims[i];

			foreach (AnimationState node in ani)
			{
				node.speed = 0;
			}
		}

		for (int i = 0; i < playAnimations.Length; ++i)
		{
			Animation ani = playAnimations[i];
			foreach (AnimationState node in ani)
			{
				node.speed = 0;
			}
		}

		ParticleSystem[] particles = this.gameObject.GetComponentsInChildren<ParticleSystem>();

		foreach(ParticleSystem particle in particles)
		{
			particle.playbackSpeed = 0;
		}
	}

	public void Resume()
	{
		for(int i = 0; i < cutsceneanims.Length; ++ i)
		{
			Animation ani = cutsceneanims[i];
			
			foreach(AnimationState node in ani)
			{
				node.speed = 1;
			}
		}

		for (int i = 0; i < playAnimations.Length; ++i)
		{
			Animation ani = playAnimations[i];
			foreach (AnimationState node in ani)
			{
				node.speed = 1;
			}
		}

		ParticleSystem [] particles = this.gameObject.GetComponentsInChildren<ParticleSystem>();

		foreach(ParticleSystem particle in particles)
		{
			particle.playbackSpeed = 1;
		}
	}

	public void SetCutSceneAni()
	{
		cutsceneanims = this.GetComponentsInChildren<Animation>();
	}

	//  CutScene오브젝트의  dump로 dump의 로컬위치를 0으로 잡고 해당 더미의 애니메이션을 실행시키는 함수 
	public bool Attach(Transform tr, CutSceneDummyType dummyType)
	{
		// 어댑터 관리
		actor.Add(new ActorInfo()
			{
				tr = tr,
				dummyType = dummyType,
		});

		GameObject go = tr.gameObject;
		if (!attachedTransform.Any(x => x.tr == tr))
		attachedTransform.Add (new DetachInfo() 
		{
			tr = tr,
			parent = tr.parent,
			localPosition = tr.localPosition,
			localRotation = tr.localRotation,
			active = go.activeInHierarchy
		});

		foreach(CutSceneDummyData d in dummy)
		{
			if(d.dummyType == dummyType)
			{
				tr.SetParent(d.dummy, true);
				tr.localPosition = Vector3.zero;
				tr.localRotation = Quaternion.identity;
				go.SetActive(true);
				if (!go.activeInHierarchy)
				{
					go.SetActive(true);
				}

				// GetAnimatorTrigger is evaluated on every call; for WIN_STATE_TYPE it reads the
				// battle cache each time.
				if (!string.IsNullOrEmpty (d.GetAnimatorTrigger ())) {

					Animator[] anis = tr.GetComponentsInChildren<Animator> ();
					if (anis != null && anis.Length > 0) {
						foreach (var ani in anis) {
							actorAnimator.Add (new ActorAnimator () {
								animator = ani,
								animatorTrigger = d.GetAnimatorTrigger ()
							});
						}
					}
				}
				return true;
			}
		}
		go.SetActive (false);
		return false;
	}

	public void EndDestroy()
	{
		this.DetachAll ();
	}

	/// <summary>
	/// Skips transforms destroyed in the meantime. Reparenting with false lets the saved local
	/// values apply directly, and the active state is set only when it differs from the saved one.
	/// </summary>
	private void DetachAll()
	{
		foreach(DetachInfo d in attachedTransform)
		{
			if(!d.tr)
			{
				continue;
			}

			d.tr.SetParent(d.parent, false);
			d.tr.localPosition = d.localPosition;
			d.tr.localRotation = d.localRotation;
			GameObject go = d.tr.gameObject;
			if(d.active != go.activeInHierarchy)
				go.SetActive(d.active);
		}
		attachedTransform.Clear ();
	}

	public void End()
	{
		// The isStart flag makes End run once per PlayAnimation, whether it is called from Update
		// or directly.
		if (!isStart) return;
		isStart = false;

		actorAnimator.Clear ();

		bool isInvoke = true;
		// With AttachedPosition and whenEndNotDeactive off, the actors are restored. With
		// whenEndNotDeactive on, they stay where they are. With InactiveAll, every recorded actor
		// is hidden but stays under the dummies, and attachedTransform is kept, so a later
		// EndDestroy can still restore them.
		if (!whenEndNotDeactive && revertType == CutSceneRevertType.AttachedPosition) {
			DetachAll ();
		}
		else if (revertType == CutSceneRevertType.InactiveAll) {
			foreach(DetachInfo d in attachedTransform)
			{
				if(!d.tr)
				{
					continue;
				}

				d.tr.gameObject.SetActive (false);
			}
		}

		if(!whenEndNotDeactive)
		{
			// With needAutoDestroy set, the object stays active here and is destroyed after the
			// callback instead.
			if(!needAutoDestroy)
				gameObject.SetActive( false );
		}

		if(offAllCamera
		   && UnitySingleton<MapEngine>.ExistInstance())
		{
			UnitySingleton<MapEngine>.Instance.ActivateAllCamera(true);
		}
		actor.Clear ();

		// The callback runs after the map cameras are restored and before any destroy.
		if(isInvoke && OnEndCutScene != null)
		{
			OnEndCutScene();
		}

		if(!whenEndNotDeactive)
		{
			if(needAutoDestroy)
				Destroy(gameObject);
		}
		
	}

	public void Update()
	{
		// Stays idle until PlayAnimation runs. Any child Animation that is still playing keeps the
		// cut scene alive, while playAnimations are not checked.
		if (!isStart) return;

		for(int i = 0; i < cutsceneanims.Length; ++ i)
		{
			if(cutsceneanims[i].isPlaying)
			{
				return;
			}
		}

		End();

	}

	public void Event_BattleEnding() 
	{
		Singleton<BattleEndCutSceneManager>.I.BattleEndingStart();
	}
}

[System.Serializable]
public class CutSceneDummyData
{
	public enum AnimTriggerFlag
	{
		STRING,
		LAST_SHOT_TYPE,
		WIN_STATE_TYPE
	}

	public AnimTriggerFlag animTriggerFlag;
	public Transform dummy;
	public CutSceneDummyType dummyType;
	public string AnimatorTrigger;

	/// <summary>
	/// For STRING and LAST_SHOT_TYPE, the stored trigger is returned unchanged. For WIN_STATE_TYPE,
	/// the result depends on the first player who is not this player. Any shield gives the C
	/// trigger. Otherwise a health ratio above 0.25 gives B and anything else gives A. Example:
	/// health 30 of 100 is 0.3, which gives B; 25 of 100 is exactly 0.25, which gives A.
	/// </summary>
	public string GetAnimatorTrigger() {
		string result = AnimatorTrigger;

		if (animTriggerFlag == AnimTriggerFlag.WIN_STATE_TYPE) {
			result = AnimatorTrigger;
			var enemyState = Cache.Room.BattlePlayerStatusList.FirstOrDefault (x => x.playerId != Cache.Room.MyPlayerId);
			var enemyAbility = Cache.Room.BattlePlayerAbilityList.FirstOrDefault (x => x.playerId != Cache.Room.MyPlayerId);
			if (enemyState.shield > 0) {
				result = "BattleLose2C";
			} else {
				float rate = (float)enemyState.health / enemyAbility.CalcHealth;
				if (rate > 0.25f) {
					result = "BattleLose2B";
				} else {
					result = "BattleLose2A";
				}
			}
		}

		return result;
	}
}

[System.Serializable]
public class MapEngineAttachPoint
{
	public MapEngineAttach attachPoint;
	public CharacterSizeType monsterType;
}
