/*
 * Decides whether an enemy sweeping inside an angle window moves left or right, flipping direction
 * when the angle leaves the window or when a second term begins. A cycle has MAX_MOVE_TERM terms;
 * each allows oneWayMoveMaxCount moves, counted down by DecOneMoveCountAfterMove, while
 * GetDirectionBy reads the current angle, updates term and direction, and returns the speed signed
 * by direction. Init must run first to set the limits and start a cycle.
 */
using UnityEngine;
using Zenrobex;

public class EnemyMoveDirector
{
    public enum eCurDirection
    {
        Left,
        Right
    }

    private enum eMoveState
    {
        InFirstTerm,
        InSecondTerm
    }

    private class eSecureMoveState : FLSecureIntEnum
    {
        public eSecureMoveState(eMoveState a_i, string a_field)
        {
            secure = new FLSecureInt((int)a_i, a_field);
        }

        public new eMoveState Value
        {
            get
            {
                return (eMoveState)this.secure.Value;
            }
            set
            {
                this.secure.Value = (int)value;
            }
        }

        public static implicit operator eMoveState(eSecureMoveState dd)
        {
            return dd.Value;
        }
    }

    private const int MAX_MOVE_TERM = 2;

    /// <summary>
    /// Starts as Left, the enum's zero value, and changes only in ChangeDirection.
    /// </summary>
    private eCurDirection currentDirection;
    [System.NonSerialized]
    [HideInInspector]
    private eSecureMoveState moveState = new eSecureMoveState(eMoveState.InFirstTerm,"moveState");
    [System.NonSerialized]
    [HideInInspector]
    private FLSecureInt oneWayMoveMaxCount = new FLSecureInt(0,"oneWayMoveMaxCount");
    [System.NonSerialized]
    [HideInInspector]
    private FLSecureFloat minMoveAngle = new FLSecureFloat(0f,"minMoveAngle");
    [System.NonSerialized]
    [HideInInspector]
    private FLSecureFloat maxMoveAngle = new FLSecureFloat(0f, "maxMoveAngle");
    [System.NonSerialized]
    [HideInInspector]
    private FLSecureInt currentMoveCount = new FLSecureInt(0,"currentMoveCount");
    [System.NonSerialized]
    [HideInInspector]
    private FLSecureInt currentMoveTerm = new FLSecureInt(0,"currentMoveTerm");

    public eCurDirection CurrentDirection
    {
        get { return currentDirection; }
    }

    public void Init(int maxTrendencyCnt, float minAngle, float maxAngle)
    {
        oneWayMoveMaxCount.Value = maxTrendencyCnt;
        minMoveAngle.Value = minAngle;
        maxMoveAngle.Value = maxAngle;

        ResetCycle();
    }

    /// <summary>
    /// Example: calcMoveSpeed 30 with direction Left yields -30. Out of the window, a first term
    /// jumps to the second term and a second term restarts the cycle, flipping direction either
    /// way.
    /// </summary>
    public void GetDirectionBy(float relativeAngle, float calcMoveSpeed, float calcMoveDuration, float calcAccelerationDuration, out float retVelocity)
    {
        // Bounds are inclusive: an angle equal to minMoveAngle or maxMoveAngle counts as outside.
        if (relativeAngle <= minMoveAngle || relativeAngle >= maxMoveAngle) // 영역밖에 있으면, 현재 형제틀의 체크는 끝난 것임.
        {
            if (moveState == eMoveState.InFirstTerm)
            {
                DecMoveTerm(true);
                ChangeDirection();
            }
            else if (moveState == eMoveState.InSecondTerm)
            {
                ResetCycle();
                ChangeDirection();
            }
        }
        else
        {
            // The count equals oneWayMoveMaxCount from NextTerm until the next
            // DecOneMoveCountAfterMove, so this flip marks the start of the second term.
            if (moveState == eMoveState.InSecondTerm && currentMoveCount == oneWayMoveMaxCount)
            {
                ChangeDirection();
            }
        }

        float MoveVelocity = calcMoveSpeed * ((currentDirection == eCurDirection.Left) ? -1 : 1);

        retVelocity = MoveVelocity;
    }

    /// <summary>
    /// With oneWayMoveMaxCount 3, the third call empties the count and begins the second term;
    /// three more reach zero with currentMoveTerm at 0, so the cycle resets.
    /// </summary>
    public void DecOneMoveCountAfterMove()
    {
        currentMoveCount.Value--;
        if (currentMoveCount == 0)
        {
            DecMoveTerm();
        }
    }

    /// <summary>
    /// forceNext skips the zero check, so even after this decrement the state moves to the second
    /// term.
    /// </summary>
    private void DecMoveTerm(bool forceNext = false)
    {
        currentMoveTerm.Value--;
        if (forceNext)
        {
            NextTerm();
            return;
        }

        if (currentMoveTerm == 0)
        {
            ResetCycle();
        }
        else
        {
            NextTerm();
        }
    }

    private void NextTerm()
    {
        currentMoveCount.Value = oneWayMoveMaxCount;
        moveState.Value = eMoveState.InSecondTerm;
    }

    private void ChangeDirection()
    {
        currentDirection = currentDirection == eCurDirection.Left ? eCurDirection.Right : eCurDirection.Left;
    }

    private void ResetCycle()
    {
        currentMoveTerm.Value = MAX_MOVE_TERM;
        currentMoveCount.Value = oneWayMoveMaxCount;
        moveState.Value = eMoveState.InFirstTerm;
    }
}
