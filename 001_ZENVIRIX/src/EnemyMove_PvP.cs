/*
 * Moves the PvP opponent around the player agent on an arc, driven by one coroutine. Each cycle
 * goes through a freeze, an acceleration, a cruise and a deceleration phase, and then another
 * freeze. Each step advances RelativeAngle, clamped to [MinAngle, MaxAngle], and eases
 * AwayDistance toward a distance picked at random for that cycle. Awake must run before StartMove,
 * and ReadyMove places the enemy at its midpoint first. Spur mode scales speed and shortens
 * durations through UpdateMoveFactor, and a stun stops the coroutine and later restarts it from a
 * fresh freeze.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using Zenrobex;

public class EnemyMove_PvP : EnemyMove
{
	/// <summary>
	/// Phases of one movement cycle; UpdateMoveFactor reads the current phase to decide whether to
	/// rescale the remaining cruise time.
	/// </summary>
	private enum MoveState
	{
		Acc,
		Move,
		DeAcc,
		Freeze,
	}
	
	/// <summary>
	/// Holds the enum as an int inside an FLSecureInt and casts both ways, so the implicit
	/// conversion allows comparisons such as NowState == MoveState.Move.
	/// </summary>
	private class SecureMoveState : FLSecureIntEnum
	{
		public SecureMoveState (MoveState m, string a_field)
		{
			secure = new FLSecureInt((int) m, a_field);
		}
		
		public new MoveState Value {
			get {
				return (MoveState) secure.Value;
			}
			set {
				secure.Value = (int) value;
			}
		}
		
		public static implicit operator MoveState(SecureMoveState dd)
		{
			return dd.Value;
		}
	}

	[System.NonSerialized, HideInInspector]
	private EnemyMoveDirector moveDirector;

	private TheCharacter enemyCharacter;
	/// <summary>
	/// Finds the first TheCharacter among the children and caches it; while none exists, every
	/// access searches again.
	/// </summary>
	private TheCharacter enemyCharacterProperty {
		get {
			if (null == enemyCharacter) {
				enemyCharacter = GetComponentInChildren<TheCharacter>();
			}
			
			return enemyCharacter;
		}
	}
	
	/// <summary>
	/// Iterator of the running StartLogic; it is replaced on each restart so that StopCoroutine
	/// targets the current run.
	/// </summary>
	System.Collections.IEnumerator logicEnumerator;

	[System.NonSerialized, HideInInspector]
	public FLSecureFloat			MaxStunTime		= new FLSecureFloat(0f, "MaxStunTime");
	
	[System.NonSerialized, HideInInspector]
	private SecureMoveState NowState = new SecureMoveState(MoveState.Acc, "NowState");

	[System.NonSerialized, HideInInspector]
	public FLSecureBool DoStunMode		= new FLSecureBool(false, "DoStunMode");
	
	[System.NonSerialized, HideInInspector]
	public FLSecureBool DoSpurMode		= new FLSecureBool(false, "DoSpurMode");
	
	[System.NonSerialized, HideInInspector]
	private FLSecureBool isStarted 		= new FLSecureBool(false, "isStarted");

	[System.NonSerialized, HideInInspector]
	private FLSecureFloat moveStartTime	= new FLSecureFloat(0f, "moveStartTime");
	[System.NonSerialized, HideInInspector]
	private FLSecureBool isSpurMode		= new FLSecureBool(false, "isSpurMode");
	
	[System.NonSerialized, HideInInspector]
	private FLSecureFloat calcMoveSpeed= new FLSecureFloat(0f, "calcMoveSpeed");
	[System.NonSerialized, HideInInspector]
	private FLSecureFloat calcAccelerationDuration = new FLSecureFloat(0f, "calcAccelerationDuration");
	[System.NonSerialized, HideInInspector]
	private FLSecureFloat calcMoveDuration = new FLSecureFloat(0f, "calcMoveDuration");
	[System.NonSerialized, HideInInspector]
	private FLSecureFloat calcFreezeDuration = new FLSecureFloat(0f, "calcFreezeDuration");
	

	/// <summary>
	/// Multipliers read by UpdateMoveFactor; Awake sets them all to 1, which leaves the base values
	/// unchanged.
	/// </summary>
	public SpurItemParameter		spurItemParameter;
	private SpurItemParameter		noneSpurItemParameter;


	public class SpurItemParameter
	{
		[System.NonSerialized, HideInInspector]
		public FLSecureFloat			SpeedX = new FLSecureFloat(0f, "SpeedX");
		[System.NonSerialized, HideInInspector]
		public FLSecureFloat			AccelerationX = new FLSecureFloat(0f, "AccelerationX");
		[System.NonSerialized, HideInInspector]
		public FLSecureFloat			DirectionSwitchXMin = new FLSecureFloat(0f, "DirectionSwitchXMin");
		[System.NonSerialized, HideInInspector]
		public FLSecureFloat			DirectionSwitchXMax = new FLSecureFloat(0f, "DirectionSwitchXMax");
		[System.NonSerialized, HideInInspector]
		public FLSecureFloat			FreezeDurationX = new FLSecureFloat(0f, "FreezeDurationX");

		public SpurItemParameter(float a_iv)
		{
			SpeedX.Value = a_iv;
			AccelerationX.Value = a_iv;
			DirectionSwitchXMin.Value = a_iv;
			DirectionSwitchXMax.Value = a_iv;
			FreezeDurationX.Value = a_iv;
		}
	}

	private FLRandom Random {
		get {
			return FLRandom.Instance;
		}
	}

	/// <summary>
	/// StartLogic uses moveDirector and spurItemParameter, so these must exist before StartMove is
	/// called.
	/// </summary>
	private void Awake()
	{
		noneSpurItemParameter = new SpurItemParameter(1f);
		spurItemParameter = new SpurItemParameter(1f);
		moveDirector = new EnemyMoveDirector();
	}
	
	private void OnDestroy()
	{
		if (null != logicEnumerator) {
			StopCoroutine(logicEnumerator);
		}
	}

	void Start ()
	{
	}

	/// <summary>
	/// Puts the enemy at the middle of its distance and angle ranges and positions it before any
	/// movement starts.
	/// </summary>
	public override void ReadyMove ()
	{
		SetInitialDistance();
		ApplyRelativeAngle();
	}

	public override void StartMove()
	{
		isStarted.Value = true;
		DoMoveCoroutine(true);
	}
	
	public override void DoMoveCoroutine(bool start)
	{
		DoMoveCoroutinePvp(start);
	}
	
	private void DoMoveCoroutinePvp(bool start)
	{
		// A fresh iterator is made each time, so a restart begins at the initial freeze rather
		// than resuming mid-phase.
		if (start) {
			logicEnumerator = StartLogic();
			StartCoroutine(logicEnumerator);
		} else {
			StopCoroutine (logicEnumerator);
		}
	}
	
	// 피버모드
	public void UpdateSpurMode(bool enable, float spurMultiplierMs)
	{
		// If spur mode is already in the requested state, the call is ignored, including a new
		// multiplier passed while it is already enabled.
		if (isSpurMode == enable)
		{
			return;
		}

		EnableSpurMode(enable, spurMultiplierMs);
	}
	
	/// <summary>
	/// Turning spur mode off restores a speed multiplier of 1 before the factors are recomputed.
	/// </summary>
	private void EnableSpurMode(bool enable, float spurMultiplierMs)
	{	
		if (enable)
		{
			isSpurMode.Value = true;
			spurItemParameter.SpeedX.Value = spurMultiplierMs;
		}
		else
		{
			isSpurMode.Value = false;
			spurItemParameter.SpeedX.Value = 1f;
		}

		UpdateMoveFactor();
	}
	
	/// <summary>
	/// While cruising, this keeps the remaining distance the same under the new speed. For example,
	/// a calc speed of 10 changed to 20 gives a ratio of 2, and 4 s planned with 1 s elapsed leaves
	/// 3 s, which becomes 1.5 s counted from now. In other phases the durations are rebuilt from
	/// the base values, and the freeze duration is updated only here.
	/// </summary>
	public void UpdateMoveFactor()
	{
		if (NowState == MoveState.Move)
		{
			float speedRadio = ((float)MoveSpeed * (float)spurItemParameter.SpeedX) / (float)calcMoveSpeed;
			calcMoveSpeed.Value = (float)MoveSpeed * (float)spurItemParameter.SpeedX;
			calcAccelerationDuration.Value = (float)AccelerationDuration * (float)spurItemParameter.AccelerationX;
			calcMoveDuration.Value = ((float)calcMoveDuration - (Time.time - moveStartTime)) / speedRadio;
			moveStartTime.Value = Time.time;
		}
		else
		{
			calcMoveSpeed.Value = (float)MoveSpeed * (float)spurItemParameter.SpeedX;
			calcAccelerationDuration.Value = (float)AccelerationDuration * (float)spurItemParameter.AccelerationX;
			calcMoveDuration.Value = (float)MoveDuration / (float)spurItemParameter.SpeedX;
			calcFreezeDuration.Value = (float)FreezeDuration / (float)spurItemParameter.SpeedX; 
		}
	}

	public IEnumerator StartLogic()
	{
		UpdateMoveFactor();
		// Also prepares the director, whose CurrentDirection and GetDirectionBy output drive every
		// later cycle.
		moveDirector.Init((int) TrendencyNumber, MinAngle, MaxAngle);

		NowState.Value = MoveState.Freeze;
		float freezeTime = 0f;
		while (true)
		{
			// The freeze is timed by counting fixed steps, and spur mode ends it at once.
			freezeTime += Time.fixedDeltaTime;
			if (freezeTime >= calcFreezeDuration)
			{
				break;
			}
			if (isSpurMode)
			{
				break;
			}
			yield return new WaitForFixedUpdate();
		}
		
		while(true)
		{
			float moveVelocity = 0f;
			// Fills moveVelocity with the signed speed that the acceleration phase scales.
			moveDirector.GetDirectionBy(RelativeAngle, calcMoveSpeed, calcMoveDuration, calcAccelerationDuration, out moveVelocity);
			
			CurrentMoveSpeed.Value = calcMoveSpeed;
			// The target distance is chosen once per cycle and approached gradually during all
			// three moving phases.
			var changedDist = GetRandomDistance();
			//- start move
			OnStartEnemyMove();
			
			var moveForward = moveDirector.CurrentDirection > 0;
			// With no TheCharacter child, the coroutine ends for good.
			if (false == ShowMoveStartEffect(moveForward))
			{
				yield break;
			}
			
			//- accel
			NowState.Value = MoveState.Acc;
			var accelStartTime = Time.time;
			// Each step the graph value is clamped to [0,1] and multiplied by moveVelocity. For
			// example, with a graph value of 0.5 at half the duration and a velocity of 20, the
			// angle advances 10 degrees per second.
			while (Time.time - accelStartTime < calcAccelerationDuration)
			{
				yield return new WaitForFixedUpdate();
				float factor = AccelerationGraph.Evaluate((Time.time - accelStartTime)/calcAccelerationDuration);
				factor = factor < 0 ? 0 : factor;
				factor = factor > 1 ? 1 : factor;
				var v = factor * moveVelocity;
				CurrentMoveSpeed.Value = v;
				RelativeAngle.Value  = RelativeAngle.Value + v * Time.fixedDeltaTime;
				// When a range limit is hit, the angle is clamped, the position applied, and the
				// phase ends early so the next phase begins.
				if (RelativeAngle.Value  < MinAngle.Value  || RelativeAngle.Value  > MaxAngle.Value )
				{
					RelativeAngle.Value  = Mathf.Max (RelativeAngle.Value , MinAngle.Value);
					RelativeAngle.Value  = Mathf.Min (RelativeAngle.Value , MaxAngle.Value);
					ApplyRelativeAngle ();
					// Each step moves a fraction fixedDeltaTime*AwayMoveSpeed of the way toward
					// changedDist.
					AwayDistance.Value = Mathf.Lerp(AwayDistance, changedDist, Time.fixedDeltaTime * AwayMoveSpeed);
					break;
				}
				ApplyRelativeAngle();
				AwayDistance.Value = Mathf.Lerp(AwayDistance, changedDist, Time.fixedDeltaTime * AwayMoveSpeed);
			}
			
			//- move
			NowState.Value = MoveState.Move;
			moveStartTime.Value = Time.time;
			while (Time.time - moveStartTime < calcMoveDuration)
			{
				yield return new WaitForFixedUpdate();
				CurrentMoveSpeed.Value = calcMoveSpeed;
				// Reading calcMoveSpeed on every step lets spur changes take effect mid-cruise; a
				// CurrentDirection of 0 moves toward MinAngle.
				moveVelocity = calcMoveSpeed * (moveDirector.CurrentDirection == 0 ? -1: 1);
				RelativeAngle.Value = RelativeAngle.Value + moveVelocity * Time.fixedDeltaTime;
				if (RelativeAngle.Value  < MinAngle.Value  || RelativeAngle.Value  > MaxAngle.Value )
				{
					RelativeAngle.Value  = Mathf.Max (RelativeAngle.Value , MinAngle.Value);
					RelativeAngle.Value  = Mathf.Min (RelativeAngle.Value , MaxAngle.Value);
					ApplyRelativeAngle ();
					AwayDistance.Value = Mathf.Lerp(AwayDistance, changedDist, Time.fixedDeltaTime * AwayMoveSpeed);
					break;
				}
				ApplyRelativeAngle();
				AwayDistance.Value = Mathf.Lerp(AwayDistance, changedDist, Time.fixedDeltaTime * AwayMoveSpeed);
			}

			//- de_accel
			NowState.Value = MoveState.DeAcc;
			// Durations are rebuilt from base values here, which resets calcMoveDuration for the
			// next cycle after any mid-cruise rescaling.
			UpdateMoveFactor();
			var decelStartTime = Time.time;
			while (Time.time - decelStartTime < calcAccelerationDuration)
			{
				yield return new WaitForFixedUpdate();
				// The graph is evaluated backward from 1 to 0 and multiplied by the last cruise
				// velocity, or by the director's velocity if the cruise never ran.
				float factor = AccelerationGraph.Evaluate(1 - (Time.time - decelStartTime)/calcAccelerationDuration);
				factor = factor < 0f ? 0 : factor;
				factor = factor > 1f ? 1 : factor;
				var v = factor * moveVelocity;
				CurrentMoveSpeed.Value = v;
				RelativeAngle.Value = RelativeAngle.Value + v * Time.fixedDeltaTime;
				if (RelativeAngle.Value  < MinAngle.Value  || RelativeAngle.Value  > MaxAngle.Value )
				{
					RelativeAngle.Value  = Mathf.Max (RelativeAngle.Value , MinAngle.Value);
					RelativeAngle.Value  = Mathf.Min (RelativeAngle.Value , MaxAngle.Value);
					ApplyRelativeAngle ();

					AwayDistance.Value = Mathf.Lerp(AwayDistance, changedDist, Time.fixedDeltaTime * AwayMoveSpeed);
					break;
				}
				ApplyRelativeAngle();
				
				AwayDistance.Value = Mathf.Lerp(AwayDistance, changedDist, Time.fixedDeltaTime * AwayMoveSpeed);
			}
			
			//- freeze
			NowState.Value = MoveState.Freeze;
			freezeTime = 0f;
			while (true)
			{
				freezeTime += Time.fixedDeltaTime;
				if (freezeTime >= calcFreezeDuration)
				{
					break;
				}
				if (isSpurMode)
				{
					break;
				}
				yield return new WaitForFixedUpdate();
			}
			moveDirector.DecOneMoveCountAfterMove();
		}
	}

	/// <summary>
	/// Returns false only when there is no character; while paused it still returns true but plays
	/// no effect.
	/// </summary>
	bool ShowMoveStartEffect(bool moveForward)
	{
		if (null == enemyCharacterProperty)
		{
			return false;
		}

		if (UnitySingleton<GamePauseControl>.Instance.isPause)
		{
			return true;
		}

		UnitySingleton<EffectPlayer>.I.StartEffect(WorkaroundUtil.GetVehicleAccelerationEffectName(moveForward), enemyCharacterProperty.transform);

		return true;
	}
	
	private void SetInitialDistance()
	{
		// The int casts drop fractions: angles of 10.5 and 20.7 give (10+20)/2 = 15.
		AwayDistance.Value = ((float)MiddleRandomDistanceRangeFrom + (float)MiddleRandomDistanceRangeTo)/2;
		RelativeAngle.Value = ((int)MinAngle + (int)MaxAngle)/2f;
	}
	
	private void ApplyRelativeAngle()
	{
		// While paused the position is left alone, although the loop keeps changing RelativeAngle.
		if (UnitySingleton<GamePauseControl>.Instance.isPause)
		{
			return;
		}

		// An angle of 0 points along +z; the enemy stands AwayDistance from the agent in that
		// direction and keeps its own height.
		Vector3 d = Quaternion.AngleAxis((float)RelativeAngle, Vector3.up) * Vector3.forward;
		Vector3 pos =  UnitySingleton<BattleField>.Instance.Agent.transform.localPosition + (d * AwayDistance);
		UnitySingleton<BattleField>.Instance.EnemyAgent.transform.localPosition = new Vector3(pos.x, UnitySingleton<BattleField>.Instance.EnemyAgent.transform.localPosition.y, pos.z);
	}
	

	private float GetRandomDistance()
	{
		// For example, with CloseRatio 0.2 and MiddleRatio 0.5, a roll up to 0.2 picks close, a
		// roll below 0.7 picks middle, and any other roll picks far.
		float randValue = Random.value;
		float closeAt = 0f;
		float middleAt = 0f;
		
		closeAt = (float)CloseRatio;
		middleAt = closeAt + MiddleRatio;
		
		if (randValue <= closeAt)
		{
			DistState.Value = DistDefine.close;
		}
		else if (randValue > closeAt && randValue < middleAt)
		{
			DistState.Value = DistDefine.middle;
		}
		else if (randValue >= middleAt)
		{
			DistState.Value = DistDefine.far;
		}
		
		float dist_ = 0f;
		
		switch((DistDefine)DistState)
		{
		case DistDefine.close:
			dist_ = Random.Range((float)CloseRandomDistanceRangeFrom,(float)CloseRandomDistanceRangeTo);
			break;
		case DistDefine.middle:
			dist_ = Random.Range((float)MiddleRandomDistanceRangeFrom, (float)MiddleRandomDistanceRangeTo);
			break;
		case DistDefine.far:
			dist_ = Random.Range((float)FarRandomDistanceRangeFrom, (float)FarRandomDistanceRangeTo);
			break;
		default:
			break;
		}
		
		return dist_;
	}


	#region stun
	Coroutine stun;
	/// <summary>
	/// A stun already running is stopped and its stun effect hidden first; its onDone callback then
	/// never runs, and the new stun starts its full timer.
	/// </summary>
	public void BeginStun(float abilityStuntime, System.Action onDone)
	{
		if (null != stun)
		{
			EffectUtil.ShowStunEffect(false, null, null, new Vector3(0f, 0f, 0f), 1f);
			StopCoroutine(stun);
		}

		stun = StartCoroutine(BeginStunImpl(abilityStuntime, onDone));
	}
	

	/// <summary>
	/// Ends the stun early and resumes movement without calling onDone.
	/// </summary>
	public void StopStun()
	{
		if (null != stun)
		{
			StopCoroutine(stun);
			DoMoveCoroutine (true);
			stun = null;			
		}
	}

	/// <summary>
	/// Movement restarts from a fresh freeze after the wait, which uses scaled game time.
	/// </summary>
	private IEnumerator BeginStunImpl(float abilityStuntime, System.Action onDone)
	{
		var stunTime = abilityStuntime;
		DoMoveCoroutine(false);
		
		yield return new WaitForSeconds(stunTime);
		DoMoveCoroutine(true);
		stun = null;

		if (null != onDone)
		{
			onDone();
		}
	}
	#endregion

	private void FixedUpdate()
	{
	}
}
