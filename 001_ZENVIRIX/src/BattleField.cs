/*
 * Holds the battle scene's anchors, meaning the ally slot holder, the enemy agent and the path
 * spline, and parents spawned players, monsters and grouped enemies under them. In multiplayer,
 * each ally is tracked with its 1-based slot and a z offset. Players snap to slots when added, arc
 * to a new slot when `UpdatePlayerPositionBySlotIndex` runs, and drift to a random offset every
 * few seconds from `Update`. A drift coroutine gives way to any slot transfer through the shared
 * `IsMovingToOtherSlot` flag. The spline's transform is written to and restored from the replay
 * stream in `LateUpdate`, and tutorial targets can be blown apart through the shared exploder.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

/// <summary>
/// Per-player slot record. `PositionOffset` is added to the slot's local z, and
/// `IsMovingToOtherSlot` is raised while a slot transfer coroutine runs.
/// </summary>
public class MultiSlotEachPlayerInfo
{
	public long PlayerID;
	public int CurrentSlotIndex_1based;
	public int PositionOffset;
	public bool IsMySelf;
	public Transform PlayerTr;
	public bool IsMovingToOtherSlot;

	public MultiSlotEachPlayerInfo(long playerid, int slotind_1based, int posoffset, bool ismyself, Transform playertr)
	{
		this.PlayerID = playerid;
		this.CurrentSlotIndex_1based = slotind_1based;
		this.PositionOffset = posoffset;
		this.IsMySelf = ismyself;
		this.PlayerTr = playertr;
		this.IsMovingToOtherSlot = false;
	}
}

public class BattleField : UnitySingleton<BattleField>, IReplayable
{

	// BASIC
	public GameObject Agent;
	public GameObject EnemyAgent;
	public SplineController pathController;
	
	bool cutScene = false;

	public Vector3[] DefaultSlotPosition;
	public GameObject MultiSlotHolder;

	/// <summary>
	/// Writes a three-byte header. Only when the spline exists does it follow the header with
	/// position x, y, z and rotation y, w as floats.
	/// </summary>
	void IReplayable.RecordTo(System.IO.BinaryWriter bw)
	{
		if (pathController != null)
		{
			// SplineController 클래스에 Replay 코드 넣기엔 이미 심하게 꼬여있어서 여기서 직접 작성함.
			bw.Write((byte)22);
			bw.Write((byte)2);
			bw.Write((byte)1);
			
			bw.Write(pathController.transform.position.x);
			bw.Write(pathController.transform.position.y);
			bw.Write(pathController.transform.position.z);
			
			bw.Write(pathController.transform.rotation.y);
			bw.Write(pathController.transform.rotation.w);
		}
		else
		{
			bw.Write((byte)2);
			bw.Write((byte)2);
			bw.Write((byte)0);
		}
	}

	/// <summary>
	/// When the second byte read is 1, it reads the five floats in the order `RecordTo` writes
	/// them. The rotation is rebuilt with x and z at zero, so only a turn about the vertical axis
	/// is restored.
	/// </summary>
	void IReplayable.SetFrom(System.IO.BinaryReader br)
	{
		/* unused var */ var tag = br.ReadByte();
		var dataFlag = br.ReadByte();

		if (dataFlag == 1)
		{
			pathController.transform.position = new Vector3(
				br.ReadSingle(),
				br.ReadSingle(),
				br.ReadSingle()
			);
			pathController.transform.rotation = new Quaternion(
				0,
				br.ReadSingle(),
				0,
				br.ReadSingle()
			);
		}
	}

	/// <summary>
	/// While this is true, `Update` stops re-rolling the players' position offsets.
	/// </summary>
	public void SetCutScene(bool isCutScene)
	{
		cutScene = isCutScene;
	}

	// MULTI	
	public Vector3 GetSlotPositionByOneBasedIndex(int index)
	{
		return DefaultSlotPosition[index - 1];
	}

	/// <summary>
	/// Multiplayer requires both a slot holder and at least one default slot position.
	/// </summary>
	public bool IsMultiPlay
	{
		get
		{
			if (MultiSlotHolder != null && DefaultSlotPosition.Length > 0)
				return true;
			else
				return false;
		}
	}

	/// <summary>
	/// Created in `Awake`; `Add`, `Remove` and `Find` all look players up by `PlayerID`.
	/// </summary>
	private List<MultiSlotEachPlayerInfo> listSlotEachPlayerInfo;

	

	/// <summary>
	/// Time of the last offset re-roll, which `Update` compares against
	/// `PositionOffsetChangeFrequency`.
	/// </summary>
	private float startTime = 0.0f;


	private EnemyMove eMove = null;
	/// <summary>
	/// Looks the component up among `EnemyAgent`'s children on first use and caches it. While
	/// `EnemyAgent` is null it returns null and leaves the cache untouched.
	/// </summary>
	public EnemyMove EnemyMove {
		get {
			if (EnemyAgent == null)
				return null;
			
			if (eMove == null)
				eMove = EnemyAgent.GetComponentInChildren<EnemyMove>();

			return eMove;
		}
	}

	public bool IsDefaultMove { get; private set; }
	
	private Exploder.ExploderObject _exploder;
	/// <summary>
	/// On every access, the getter takes the singleton instance if there is one, otherwise it calls
	/// `GameObjectAllocator.AllocatePool`. The field is overwritten each time rather than reused.
	/// </summary>
	public Exploder.ExploderObject Exploder
	{
		get
		{
            if (ExploderSingleton.ExploderInstance == null)
                _exploder = GameObjectAllocator.AllocatePool("Exploder", "scenebattle.assetbundle").GetComponent<Exploder.ExploderObject>();
            else
                _exploder = ExploderSingleton.ExploderInstance;
			return _exploder;
		}
	}

	public List<GameObject> TutorialTarget = new List<GameObject>();
    /// <summary>
    /// Seconds for a slot-to-slot arc.
    /// </summary>
    public float timeTakenDuringLerp_btwSlot = 5f;
    /// <summary>
    /// Seconds for a drift to a new offset inside the current slot.
    /// </summary>
    public float timeTakenDuringLerp_onSlot = 1f;
    public int PositionOffsetRange = 3;
    /// <summary>
    /// Used by `Update` as the interval in seconds between offset re-rolls.
    /// </summary>
    public int PositionOffsetChangeFrequency = 3;
	#region UNITY

	protected override void Awake()
	{
		base.Awake();

		// A duplicate instance returns here, before the slot list is created or the spline is
		// looked up.
		if (isAwakeDestroy)
		{
			BattleLog.LogError("BattleField Already Exists. old:{0}, this:{1}", Instance.name, name);
			return;
		}

		listSlotEachPlayerInfo = new List<MultiSlotEachPlayerInfo>();

		startTime = Time.time;
		pathController = GetComponentInChildren<SplineController>();

		IsDefaultMove = false;

		// Tutorial targets start hidden, and `TutorialTargetOn` reveals them by index.
		for (int i = 0; i < TutorialTarget.Count; ++i)
			TutorialTarget[i].SetActive(false);
	}

	public void TutorialTargetOn(int _index)
	{
		// Indices at or past the list's count are ignored.
		if (TutorialTarget.Count > _index)
			TutorialTarget[_index].SetActive(true);
	}
	protected override void OnDestroy()
	{
		base.OnDestroy();
	}
    List<GameObject> exploderTarget = null;
	/// <summary>
	/// Each exploded target is queued. `OnExplosion` hides the oldest one each time an explosion
	/// finishes, so targets are hidden in first-in, first-out order.
	/// </summary>
	public void SetTutorialTargetExplod(GameObject target)
	{
		Exploder.Active();
		Exploder.Radius = 1f;
		Exploder.Explode(OnExplosion, OnExplosionStateChanged, target);
        if (exploderTarget == null)
            exploderTarget = new List<GameObject>();
        exploderTarget.Add(target);
		target.layer = 0;
	}

	void OnExplosion(float time, Exploder.ExploderObject.ExplosionState state)
	{
		if(state == global::Exploder.ExploderObject.ExplosionState.ExplosionFinished)
        {
            if (exploderTarget.Count > 0)
            {
                exploderTarget[0].SetActive(false);
                exploderTarget.RemoveAt(0);
            }
        }
	}

	
	/// <summary>
	/// In preprocessing, the exploder is moved to the target's mesh centroid so fragments spread
	/// from the object's centre.
	/// </summary>
	void OnExplosionStateChanged(Exploder.ExploderObject.State state, GameObject targetObject)
	{
		if (state == global::Exploder.ExploderObject.State.Preprocess)
		{
			Exploder.transform.position = global::Exploder.ExploderUtils.GetCentroid(targetObject);
			Exploder.MainCentroid = Exploder.transform.position;
		}
	}

	#endregion

	#region ADD_OBJECTS

	public void AddAgent(Transform agentTr)
	{
		agentTr.SetParent(Agent.transform);
	}

	/// <summary>
	/// Allies go under the slot holder with local coordinates and a reset transform. Enemies are
	/// parented to `EnemyAgent` with `SetParent`'s default, which keeps their world position.
	/// </summary>
	public void AddPlayer(Transform playerTr, bool isally, c_BattlePlayer battlePlayer)
	{
		if (isally)
		{
			playerTr.SetParent(MultiSlotHolder.transform, false);
			GameObjectAllocator.InitializeTransform( playerTr ); //프리팹 편집상에서 설정한 Transform이 Identity로 할당하는 단계에서 정상 반영이 안되서 강제로 초기화
		}
		else
			playerTr.SetParent(EnemyAgent.transform);
	}

	public void AddMonster(Transform monsterTr)
	{
		monsterTr.SetParent(EnemyAgent.transform, false);
		GameObjectAllocator.InitializeTransform(monsterTr);
	}

	/// <summary>
	/// Order matters: the enemy is parented and reset, added to the group, given its group
	/// reference, and only then is the group rearranged. Without a `FlockingGroup`, `FGroup` is set
	/// to null and no arrangement happens.
	/// </summary>
	public void AddEnemyInGroup(Transform enemyTr)
	{
		enemyTr.SetParent(EnemyAgent.transform, false);
		GameObjectAllocator.InitializeTransform(enemyTr);
		

		FlockingGroup fg = EnemyAgent.GetComponent<FlockingGroup>();
		if (fg != null)
			fg.AddToList(enemyTr.gameObject);

		enemyTr.GetComponent<FlockingBehaviour>().FGroup = fg; // 생성 시 addToList 에서 스르륵 하지 못한다.

		if (fg != null)
			fg.InitialArrangeMonster();
	}

	public void RemoveFromEnemyGroup(Transform enemy)
	{
		FlockingGroup fg = EnemyAgent.GetComponent<FlockingGroup>();
		if (fg != null)
			fg.RemoveFromList(enemy.gameObject);
	}

	public void StartApproachAttackSkill(Action cbDone)
	{
		EnemyAgent.GetComponent<EnemyApproach>().DoApproachCoroutine(true, cbDone);
	}

	public void StopApproachAttackSkill(Action cbDone)
	{
		EnemyAgent.GetComponent<EnemyApproach>().DoApproachCoroutine(false, cbDone);
	}

	public void ReturnAttackSkill(Action cbDone)
	{
		EnemyAgent.GetComponent<EnemyApproach>().DoReturnCoroutine(true, cbDone);
	}


	/// <summary>
	/// The early return keeps the move coroutine from being started or stopped twice for the same
	/// state.
	/// </summary>
	public void UseDefaultMoveRoutine(bool use)
	{
		if (IsDefaultMove == use) return;

		BattleField.Instance.EnemyMove.DoMoveCoroutine(use);
		IsDefaultMove = use;
	}
	
	#endregion

	#region MULTIPLAY

	/// <summary>
	/// New players start with offset 0. After adding one, every registered player is snapped onto
	/// its slot, not just the new one.
	/// </summary>
	public void AddEachPlayerInfoToSlotList(long playerid, int slotindex_1based, bool ismyself, Transform playertr)
	{
		MultiSlotEachPlayerInfo eachplayerinfo = new MultiSlotEachPlayerInfo(playerid, slotindex_1based, 0, ismyself, playertr);
		listSlotEachPlayerInfo.Add(eachplayerinfo);

		InitializePlayerPositionBySlotIndex();
	}

	private void RemoveEachPlayerInfoFromSlotList(long playerid)
	{
		MultiSlotEachPlayerInfo eachplayerinfo = listSlotEachPlayerInfo.Find(x => x.PlayerID == playerid);

		if (eachplayerinfo != null)
			listSlotEachPlayerInfo.Remove(eachplayerinfo);
	}


	/// <summary>
	/// Places each player at its exact slot position, ignoring offsets, and does nothing outside
	/// multiplayer.
	/// </summary>
	private void InitializePlayerPositionBySlotIndex()
	{
		if (IsMultiPlay == false)
			return;

		foreach (MultiSlotEachPlayerInfo each in listSlotEachPlayerInfo)
		{
			each.PlayerTr.localPosition = DefaultSlotPosition[each.CurrentSlotIndex_1based - 1];
		}
	}


	/// <summary>
	/// Only records the new slot. The player does not move until `UpdatePlayerPositionBySlotIndex`
	/// starts the transfers.
	/// </summary>
	public void SetMultiplayerSlotIndexByPlayerId(long playerid, int nextslotind)
	{
		MultiSlotEachPlayerInfo eachplayerinfo = listSlotEachPlayerInfo.Find(x => x.PlayerID == playerid);

		if (eachplayerinfo != null)
			eachplayerinfo.CurrentSlotIndex_1based = nextslotind;
	}


	public void UpdatePlayerPositionBySlotIndex()
	{
		if (IsMultiPlay == false)
			return;

		foreach (MultiSlotEachPlayerInfo each in listSlotEachPlayerInfo)
		{
			StartCoroutine(TransferEachPlayerLocation(each));
		}
	}

	/// <summary>
	/// Each player gets a new integer offset drawn from the ± `PositionOffsetRange` bounds and then
	/// starts drifting toward it. Nothing happens while the game is paused.
	/// </summary>
	private void UpdatePlayerPositionByPositionOffset()
	{
		if (IsMultiPlay == false)
			return;
		if (UnitySingleton<GamePauseControl>.Instance.isPause)
			return;

		foreach (MultiSlotEachPlayerInfo each in listSlotEachPlayerInfo)
		{
			each.PositionOffset = Zenrobex.FLRandom.Random.Range(-PositionOffsetRange, PositionOffsetRange);
			StartCoroutine(NaturalMultiPlayerMoveOnCurrentSlot(each));
		}
	}

	

	/// <summary>
	/// Lerps x and z from the current spot to slot plus offset, adding a sideways z bulge of
	/// 2·sin(π·p). With the 5 s default, at 2.5 s p is 0.5 and the bulge peaks at 2 units. Slots 1
	/// and 4 bend the opposite way, and y is always kept.
	/// </summary>
	private IEnumerator TransferEachPlayerLocation(MultiSlotEachPlayerInfo eachplayer)
	{
		// Raised first so any running drift coroutine for this player exits on its next frame.
		eachplayer.IsMovingToOtherSlot = true;

		Vector3 startPos = eachplayer.PlayerTr.localPosition;
		
		Vector3 endPos = DefaultSlotPosition[eachplayer.CurrentSlotIndex_1based - 1] + new Vector3(0f, 0f, eachplayer.PositionOffset);

		int dir = 1;
		if (eachplayer.CurrentSlotIndex_1based == 4 || eachplayer.CurrentSlotIndex_1based == 1)//누가 우측 이동하면 4는 좌측으로 이동해야한다.
			dir = -1;

		float timeStart = Time.time;

		while (true)
		{
			float percentComplete = (Time.time - timeStart) / timeTakenDuringLerp_btwSlot;
			Vector3 lerpV = Vector3.Lerp(startPos, endPos, percentComplete) + new Vector3(0f, 0f, 2f * Mathf.Sin(percentComplete * Mathf.PI) * dir);
			eachplayer.PlayerTr.localPosition = new Vector3(lerpV.x, eachplayer.PlayerTr.localPosition.y, lerpV.z);

			if (percentComplete >= 1f)
			{
				eachplayer.IsMovingToOtherSlot = false;
				yield break;
			}

			yield return null;
		}
	}

	/// <summary>
	/// Slides the player over `timeTakenDuringLerp_onSlot` seconds toward the slot position shifted
	/// by the current offset.
	/// </summary>
	private IEnumerator NaturalMultiPlayerMoveOnCurrentSlot(MultiSlotEachPlayerInfo eachplayer)
	{
		Vector3 startPos = eachplayer.PlayerTr.localPosition;

		Vector3 endPos = DefaultSlotPosition[eachplayer.CurrentSlotIndex_1based - 1] + new Vector3(0f, 0f, eachplayer.PositionOffset);

		float timeStart = Time.time;

		while (true)
		{
			// A slot transfer owns the transform, so the drift stops instead of fighting it.
			if (eachplayer.IsMovingToOtherSlot == true)//이동중이었으면 그냥 뺐다.
				yield break;

			while (UnitySingleton<GamePauseControl>.Instance.isPause)
				yield return null;

			float percentComplete = (Time.time - timeStart) / timeTakenDuringLerp_onSlot;
			Vector3 lerpV = Vector3.Lerp(startPos, endPos, percentComplete);
			eachplayer.PlayerTr.localPosition = new Vector3(lerpV.x, eachplayer.PlayerTr.localPosition.y, lerpV.z);

			if (percentComplete >= 1f)
				yield break;

			yield return null;
		}
	}

	#endregion

	void Update()
	{
		// Hands the replay manager this object's record and restore callbacks.
		Hwal2.Replay.ReplayManager.Instance.OnFirstUpdate(Hwal2.Replay.EReplayableObject.BattleField, bw => ((IReplayable)this).RecordTo(bw), br => ((IReplayable)this).SetFrom(br));

		if (cutScene)
			return;

		// With the default interval of 3, offsets are re-rolled once more than 3 s have passed
		// since the last re-roll, after which the timer restarts.
		if (Time.time - startTime > PositionOffsetChangeFrequency)
		{
			UpdatePlayerPositionByPositionOffset();
			startTime = Time.time;
		}
		
	}

	/// <summary>
	/// In record mode the spline state is written every late update. In replay mode the stored
	/// state is read back and applied.
	/// </summary>
	void LateUpdate()
	{
		switch (Hwal2.Replay.ReplayManager.Instance.Mode)
		{
		case Hwal2.Replay.EMode.Record:
			Hwal2.Replay.ReplayManager.Instance.AddLateUpdate(Hwal2.Replay.EReplayableObject.BattleField, bw => ((IReplayable)this).RecordTo(bw));
			break;
		case Hwal2.Replay.EMode.Replay:
			Hwal2.Replay.ReplayManager.Instance.FetchReplayLateUpdate(Hwal2.Replay.EReplayableObject.BattleField, br => ((IReplayable)this).SetFrom(br));
			break;
		}
	}
}
