/*
 * Moves the battlefield's EnemyAgent around its Agent in polar form: RelativeAngle, in degrees
 * about the up axis, and AwayDistance give its local position. ReadyMove places it at the mid
 * angle and middle band distance; StartMove runs an endless coroutine whose cycles pick a random
 * direction, speed and distance band, then accelerate, cruise and decelerate on fixed-update steps
 * shaped by AccelerationGraph before freezing. Each step clamps the angle when UseLimit is set,
 * eases distance and position, and skips positioning while the game is paused.
 */
using UnityEngine;
using System.Collections;

public class EnemyMove_PvE : EnemyMove
{

	private IEnumerator logicRoutine;

    void Awake()
    {
        // Example: MinAngle 30 and MaxAngle 90 give a midpoint of 60.
        midAngleLimt.Value = ((float)MinAngle + (float)MaxAngle) / 2.0f;
        this.RelativeAngle.Value = midAngleLimt;
    }

	void Start()
	{
	}

    /// <summary>
    /// Placement here is immediate, without lerp.
    /// </summary>
    public override void ReadyMove()
    {
        SetInitialDistance();

        ApplyRelativeAngle(false);
    }

    public override void StartMove()
    {
        DoMoveCoroutine(true);
    }

	/// <summary>
	/// Stopping needs a prior start, since logicRoutine is only set when the coroutine starts.
	/// </summary>
	public override void DoMoveCoroutine(bool start)
	{
		if(true == start)
		{
			logicRoutine = StartLogic();
			StartCoroutine(logicRoutine);
		}
		else
		{
			StopCoroutine(logicRoutine);
		}
	}

    public IEnumerator StartLogic()
    {
        while (true)
        {
            float moveAngle = 0f;
            // Integer Random.Range excludes the upper bound, so 0 or 1 picks each direction with
            // equal chance.
            int moveDirection = Random.Range(0, 2) == 0 ? -1 : 1;


			// Also exclusive at the top: an amount of 5 yields -5 to 4, and 0 yields 0.
			int speedchange = Random.Range(-MoveSpeedChangeAmount,MoveSpeedChangeAmount);
            // 'moveVelocity' will be -the move speed or the move speed
			float moveVelocity = (MoveSpeed + speedchange) * moveDirection;
			CurrentMoveSpeed.Value = MoveSpeed + speedchange;
            // 기본 변수 seeing the end of boundary.
            float targetAngle = RelativeAngle + moveVelocity * (MoveDuration + 1f * AccelerationDuration);
            // Example: angle 60, velocity -20, MoveDuration 2, AccelerationDuration 0.5 predicts
            // 10; with MinAngle 30 the velocity becomes +MoveSpeed, dropping the random speed
            // change.
            if (targetAngle < MinAngle)
            {
                moveVelocity = MoveSpeed;
                targetAngle = MinAngle;
            }
            if (targetAngle > MaxAngle)
            {
                moveVelocity = -MoveSpeed;
                targetAngle = MaxAngle;
            }
			// Picked once per cycle; AwayDistance eases toward it through all three phases.
			float changedDist = GetRandomDistance();
            
			OnStartEnemyMove();

			float accelStartTime = Time.time;;
			// Each step waits for a fixed update first, then samples the curve at
			// elapsed/AccelerationDuration, running from near 0 toward 1.
			while(Time.time-accelStartTime < AccelerationDuration)
			{
				yield return new WaitForFixedUpdate();
				float factor = AccelerationGraph.Evaluate((Time.time-accelStartTime)/AccelerationDuration);
				float v = factor * moveVelocity;
				CurrentMoveSpeed.Value = v;
				moveAngle = RelativeAngle + v * Time.fixedDeltaTime;
                RelativeAngle.Value = CheckBoundaryLimit(moveAngle);
				// t = fixedDeltaTime × AwayMoveSpeed × factor; e.g. 0.02 × 5 × 0.5 = 0.05 closes
				// 5% of the gap per step, and Lerp clamps t at 1.
				AwayDistance.Value = Mathf.Lerp(AwayDistance,changedDist,Time.fixedDeltaTime * AwayMoveSpeed*factor);
				ApplyRelativeAngle(true);
			}

            float moveStartTime = Time.time;;
            while (Time.time - moveStartTime < MoveDuration)
            {
                yield return new WaitForFixedUpdate();
                moveAngle = RelativeAngle + moveVelocity * Time.fixedDeltaTime;
                RelativeAngle.Value = CheckBoundaryLimit(moveAngle);
                AwayDistance.Value = Mathf.Lerp(AwayDistance,changedDist,Time.fixedDeltaTime*AwayMoveSpeed);
                ApplyRelativeAngle(true);
            }


			float decelStartTime = Time.time;
			while(Time.time- decelStartTime < AccelerationDuration)
			{
				yield return new WaitForFixedUpdate();
				// Samples the curve from 1 back toward 0 so deceleration mirrors acceleration.
				float factor = AccelerationGraph.Evaluate(1f-(Time.time- decelStartTime)/AccelerationDuration);
				float v = factor*moveVelocity;
				CurrentMoveSpeed.Value = v;
				moveAngle = RelativeAngle + v * Time.fixedDeltaTime;
				RelativeAngle.Value = CheckBoundaryLimit(moveAngle);
				AwayDistance.Value = Mathf.Lerp(AwayDistance,changedDist,Time.fixedDeltaTime * AwayMoveSpeed*factor);
				ApplyRelativeAngle(true);
			}
            

           // The loop has no exit, so only DoMoveCoroutine(false) ends it.
           yield return new WaitForSeconds(FreezeDuration);
        }
    }

    private void SetInitialDistance()
    {
        // 두넘어 가운데 값으로 초기 시작 펜딩 해야함.
        AwayDistance.Value = ((float)MiddleRandomDistanceRangeFrom + (float)MiddleRandomDistanceRangeTo) / 2.0f;
        
        RelativeAngle.Value = (MinAngle + MaxAngle) / 2f;
    }

    private void ApplyRelativeAngle(bool useLerp)
    {
        // While paused the position stays put but the coroutine keeps updating angle and distance,
        // so the next unpaused call heads for the updated spot.
        if(UnitySingleton<GamePauseControl>.Instance.isPause)
        {
            return;
        }
		// Rotates +Z about the up axis: 0 degrees points along +Z from the agent, 90 along +X.
		Vector3 vDir = Quaternion.AngleAxis(RelativeAngle, Vector3.up) * Vector3.forward;
		
		Vector3 vNewLocalPoisition = UnitySingleton<BattleField>.Instance.Agent.transform.localPosition 
			+ vDir * AwayDistance;
		
        // Keeps the enemy's current height; only X and Z follow the orbit.
        Vector3 newPos = new Vector3(vNewLocalPoisition.x,UnitySingleton<BattleField>.Instance.EnemyAgent.transform.localPosition.y,vNewLocalPoisition.z);
		
		if (useLerp)
		{
			UnitySingleton<BattleField>.Instance.EnemyAgent.transform.localPosition
				= Vector3.Lerp(UnitySingleton<BattleField>.Instance.EnemyAgent.transform.localPosition,newPos,Time.fixedDeltaTime * AwayMoveSpeed); 
		}
		else
		{
			UnitySingleton<BattleField>.Instance.EnemyAgent.transform.localPosition
				= newPos; 
		}
    }

    private float AngleBoundaryCondition(float moveVelocity)
    {
        // 현재 pvp 같은 경우만 limit를 사용하지 않는다.
        if (UseLimit == false)
            return moveVelocity;

        if (RelativeAngle > MaxAngle && moveVelocity > 0)
        {
            // Slows outward velocity by v² × fixedDeltaTime; e.g. 10 at a 0.02 step becomes 8.
            moveVelocity -= moveVelocity * moveVelocity * Time.fixedDeltaTime;
        }
        else if (RelativeAngle < MinAngle && moveVelocity < 0)
        {
            moveVelocity += moveVelocity * moveVelocity * Time.fixedDeltaTime;
        }

        return moveVelocity;
    }

    private float CheckBoundaryLimit(float moveAngle)
    {
        // 현재 pvp 같은 경우만 limit를 사용하지 않는다.
        if (UseLimit == false)
            return moveAngle;

        // Clamps inclusively to MinAngle..MaxAngle.
        if (moveAngle > MaxAngle)
        {
            return MaxAngle;
        }
        else if (moveAngle < MinAngle)
        {
            return MinAngle;
        }

        return moveAngle;
    }

    private float GetRandomDistance()
    {
        float random = Random.value;
        float closeLimit = 0f;
        float middleLimit = 0f;

        closeLimit = CloseRatio;
        middleLimit = closeLimit + MiddleRatio;

        // Example with CloseRatio 0.3 and MiddleRatio 0.5: a roll of 0.3 is close, 0.6 middle, and
        // 0.8 or above far.
        if (random <= closeLimit)
            DistState.Value = DistDefine.close;
        else if (random > closeLimit && random < middleLimit)
            DistState.Value = DistDefine.middle;
        else if (random >= middleLimit)
            DistState.Value = DistDefine.far;

        float retValue = 0f;

        switch (DistState.Value)
        {
            case DistDefine.close:
                retValue = Random.Range((float)CloseRandomDistanceRangeFrom, (float)CloseRandomDistanceRangeTo); break;
            case DistDefine.middle:
                retValue = Random.Range((float)MiddleRandomDistanceRangeFrom, (float)MiddleRandomDistanceRangeTo); break;
            case DistDefine.far:
                retValue = Random.Range((float)FarRandomDistanceRangeFrom, (float)FarRandomDistanceRangeTo); break;
            default: break;
        }

        return retValue;
    }

    private void OnDrawGizmo()
    {

    }
}
