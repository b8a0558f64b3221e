using UnityEngine;

/// <summary>
/// Holds the play speed of the scene's animations and effects: 1 is normal speed, 0 is stopped.
/// Subclasses apply timeScaleRate to what they drive after calling base.SetPlaySpeed.
/// </summary>
public class BaseTimeScaleManager : MonoBehaviour
{
	protected float timeScaleRate = 1.0f;

	public float TimeScaleRate { get { return timeScaleRate; } }

	/// <summary>
	/// A negative speed is taken as 0.
	/// </summary>
	public virtual void SetPlaySpeed(float value)
	{
		timeScaleRate = Mathf.Max(0.0f, value);
	}
}
