/*
 * Holds the shared tuning and start notification for enemy movement: SecureDistDefine stores a
 * DistDefine enum inside an FLSecureInt, and EnemyMove keeps angle limits, speeds, durations,
 * distance bands and band ratios in FLSecureFloat and FLSecureInt wrappers read through Value or
 * conversions. Subclasses implement ReadyMove, StartMove and DoMoveCoroutine, and call
 * OnStartEnemyMove each time a move begins so OnStartMove listeners hear of it. The wrapped fields
 * are NonSerialized, so they start at the initial values given here unless code sets them, while
 * UseLimit and AccelerationGraph stay serialized.
 */
using UnityEngine;
using Zenrobex;

public class SecureDistDefine : FLSecureIntEnum
{
    /// <summary>
    /// The enum is kept only as its integer inside the FLSecureInt, together with the field name.
    /// </summary>
    public SecureDistDefine(DistDefine a_dd, string a_field = "")
    {
        secure = new FLSecureInt((int)a_dd, a_field);
    }

    /// <summary>
    /// 'new' hides the base Value, so this enum-typed accessor applies only when the static type is
    /// SecureDistDefine.
    /// </summary>
    public new DistDefine Value
    {
        get
        {
            return (DistDefine)this.secure.Value;
        }
        set
        {
            this.secure.Value = (int)value;
        }
    }

    /// <summary>
    /// Lets DistState be compared or switched on as a DistDefine; a null instance throws when
    /// dd.Value is read.
    /// </summary>
    public static implicit operator DistDefine(SecureDistDefine dd)
    {
        return dd.Value;
    }

}

public abstract class EnemyMove : MonoBehaviour
{
    [System.NonSerialized]
    [HideInInspector]
    public FLSecureFloat AwayDistance = new FLSecureFloat(0.0f,"AwayDistance");
    [System.NonSerialized]
    [HideInInspector]
    public FLSecureFloat RelativeAngle = new FLSecureFloat(0f,"RelativeAngle");
    [System.NonSerialized]
    [HideInInspector]
    public FLSecureFloat MoveDuration = new FLSecureFloat(0f,"MoveDuration");
    [System.NonSerialized]
    [HideInInspector]
    public FLSecureFloat MoveSpeed = new FLSecureFloat(0f,"MoveSpeed");
    [System.NonSerialized]
    [HideInInspector]
    public FLSecureInt MoveSpeedChangeAmount = new FLSecureInt(0,"MoveSpeedChangeAmount");
    [System.NonSerialized]
    [HideInInspector]
    public FLSecureFloat FreezeDuration = new FLSecureFloat(0f,"FreezeDuration");
    /// <summary>
    /// Serialized, unlike its neighbours; when false the PvE mover lets the angle pass MinAngle and
    /// MaxAngle.
    /// </summary>
    public bool UseLimit = true;
    [System.NonSerialized]
    [HideInInspector]
    public FLSecureInt MinAngle = new FLSecureInt(0,"MinAngle");
    [System.NonSerialized]
    [HideInInspector]
    public FLSecureInt MaxAngle = new FLSecureInt(0,"MaxAngle");
    [System.NonSerialized]
    [HideInInspector]
    public FLSecureFloat AccelerationDuration = new FLSecureFloat(0f,"AccelerationDuration");
    public AnimationCurve AccelerationGraph;
    [System.NonSerialized]
    [HideInInspector]
    public FLSecureInt AwayMoveSpeed = new FLSecureInt(0,"AwayMoveSpeed");
    [System.NonSerialized]
    [HideInInspector]
    public FLSecureFloat CloseRandomDistanceRangeFrom = new FLSecureFloat(0f,"CloseRandomDistanceRangeFrom");
    [System.NonSerialized]
    [HideInInspector]
    public FLSecureFloat CloseRandomDistanceRangeTo = new FLSecureFloat(0f,"CloseRandomDistanceRangeTo");
    [System.NonSerialized]
    [HideInInspector]
    public FLSecureFloat MiddleRandomDistanceRangeFrom = new FLSecureFloat(0f,"MiddleRandomDistanceRangeFrom");
    [System.NonSerialized]
    [HideInInspector]
    public FLSecureFloat MiddleRandomDistanceRangeTo = new FLSecureFloat(0f,"MiddleRandomDistanceRangeTo");
    [System.NonSerialized]
    [HideInInspector]
    public FLSecureFloat FarRandomDistanceRangeFrom = new FLSecureFloat(0f,"FarRandomDistanceRangeFrom");
    [System.NonSerialized]
    [HideInInspector]
    public FLSecureFloat FarRandomDistanceRangeTo = new FLSecureFloat(0f,"FarRandomDistanceRangeTo");
    /// <summary>
    /// The PvE mover treats CloseRatio and CloseRatio + MiddleRatio as cumulative thresholds on a
    /// 0..1 roll, so far gets whatever probability is left.
    /// </summary>
    [System.NonSerialized]
    [HideInInspector]
    public FLSecureFloat CloseRatio = new FLSecureFloat(0f,"CloseRatio");
    [System.NonSerialized]
    [HideInInspector]
    public FLSecureFloat MiddleRatio = new FLSecureFloat(0f,"MiddleRatio");
    [System.NonSerialized]
    [HideInInspector]
    public FLSecureFloat FarRatio = new FLSecureFloat(0f,"FarRatio");
    [System.NonSerialized]
    [HideInInspector]
    public FLSecureInt TrendencyNumber = new FLSecureInt(0,"TrendencyNumber");
    [System.NonSerialized]
    [HideInInspector]
    protected FLSecureFloat midAngleLimt = new FLSecureFloat(0f,"midAngleLimt");
    [System.NonSerialized]
    [HideInInspector]
    public SecureDistDefine DistState = new SecureDistDefine(DistDefine.close,"DistState");
    [System.NonSerialized]
    [HideInInspector]
    public FLSecureFloat CurrentMoveSpeed = new FLSecureFloat(0f,"CurrentMoveSpeed");

    protected GameObject Agent;
    protected GameObject EnemyAgent;

    /// <summary>
    /// Raised through OnStartEnemyMove; with no subscribers nothing happens.
    /// </summary>
    public event System.Action OnStartMove;

    public abstract void StartMove();
    public abstract void ReadyMove();
	public abstract void DoMoveCoroutine(bool start);

    protected void OnStartEnemyMove()
    {
        if (OnStartMove != null)
        {
            OnStartMove();
        }
    }
}
