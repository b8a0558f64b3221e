/*
 * Produces camera shake as position and rotation offsets for a cooperative transform modifier,
 * plus optional Animation clips. Inspector arrays of curve entries and clip entries are tagged by
 * ShakeStyle, and Start indexes the enabled ones per style in m_shakeDict along with each style's
 * longest curve duration. Shake filters the curve array by style and sub-index on every call,
 * while ShakeEx uses the prebuilt index lists. Both start one ShakeCurveRoutine per entry, and
 * each routine writes its own axis of the shared offset vectors every frame. A KnockBack shake
 * blocks new shakes for that style's duration.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using Zenrobex;

using UnityEngine;

/// <summary>
/// 카메라를 진동시키는 컨트롤러
/// </summary>
[RequireComponent(typeof(Animation))]
public class CameraShakeController : MonoBehaviour, CooperativeTransformModifier.IModifier
{
    [Multiline]
    public string Comment;

    [SerializeField]
    Animation _animation;
    [SerializeField]
    ShakeInfo[] _shakeCurves;
    [SerializeField]
    AnimationInfo[] _shakeAnimations;

    /// <summary>
    /// Built once in Start. ShakeEx and GetShakeDurationEx read only this, so entries enabled later
    /// are not seen by them.
    /// </summary>
    Dictionary<ShakeStyle, ShakeData> m_shakeDict = new Dictionary<ShakeStyle, ShakeData>();
    /// <summary>
    /// The lists hold indices into _shakeCurves and _shakeAnimations. maxDuration comes only from
    /// curve entries.
    /// </summary>
    class ShakeData
    {
        public float     maxDuration;
        public List<int> shakeInfoIndexList     = new List<int>();
        public List<int> animationInfoIndexList = new List<int>();
    }

    [System.Serializable]
    enum Direction
    {
        X,
        Y,
        Z,
        XAngle,
        YAngle,
        ZAngle
    }

    /// <summary>
    /// Power scales the curve value, and RandomBiasRange adds a random multiple of itself. The
    /// scale moves from InitalPowerScale to LastPowerScale over TimeLimit. Loop repeats the curve.
    /// Only Shake selects by SubIndex.
    /// </summary>
    [System.Serializable]
    struct ShakeInfo
    {
        public bool            Use;
        public ShakeStyle      Type;
        public AnimationCurve  Curve;
        public Direction       Direction;
        public float           Power;
        public float           Duration;
        public float           RandomBiasRange;
        public bool            Loop;
        public float           InitalPowerScale;
        public float           LastPowerScale;
        public float           TimeLimit;
        public int             SubIndex;
    }

    [System.Serializable]
    struct AnimationInfo
    {
        public bool          Use;
        public ShakeStyle    Type;
        public AnimationClip AnimationClip;
    }

    bool CooperativeTransformModifier.IModifier.IsActive { get { return true; } }
    /// <summary>
    /// Shared by all running routines. Each routine overwrites only its own axis, so two routines
    /// on the same axis overwrite each other, and the later writer in a frame wins.
    /// </summary>
    Vector3 resultLocalPosition = Vector3.zero;
    Vector3 resultLocalRotation = Vector3.zero;

    Vector3 CooperativeTransformModifier.IModifier.LocalPosition { get { return this.resultLocalPosition; } }
    /// <summary>
    /// The z rotation written by ZAngle entries is not exposed by either rotation.
    /// </summary>
    Vector3 CooperativeTransformModifier.IModifier.LocalRotation1 { get { return new Vector3(this.resultLocalRotation.x, 0, 0); } }
    Vector3 CooperativeTransformModifier.IModifier.LocalRotation2 { get { return new Vector3(0, this.resultLocalRotation.y, 0); } }

    void Start()
    {
        if( _animation == null )
        {
            _animation = GetComponent<Animation>();
        }

        // Both arrays must be non-null. Each clip is added to the Animation once by name, even if
        // its entry is disabled.
        for( int i = 0; i < _shakeCurves.Length; ++i )
        {
            if( _shakeCurves[i].Use )
            {
                AddShakeInfo(_shakeCurves[i].Type, i);
            }
        }

        for( int i = 0; i < _shakeAnimations.Length; ++i )
        {
            string clipName = _shakeAnimations[i].AnimationClip.name;
            if( _animation.GetClip(clipName) == null )
            {
                _animation.AddClip(_shakeAnimations[i].AnimationClip, clipName);
            }

            if( _shakeAnimations[i].Use )
            {
                AddAnimationInfo(_shakeAnimations[i].Type, i);
            }
        }

        CalcShakeDuration();
    }

    private void AddShakeInfo(ShakeStyle shakeType, int index)
    {
        if (m_shakeDict.ContainsKey(shakeType))
        {
            m_shakeDict[shakeType].shakeInfoIndexList.Add(index);
        }
        else
        {
            ShakeData shakeData = new ShakeData();
            shakeData.shakeInfoIndexList.Add(index);
            m_shakeDict.Add(shakeType, shakeData);
        }
    }

    private void AddAnimationInfo(ShakeStyle shakeType, int index)
    {
        if (m_shakeDict.ContainsKey(shakeType))
        {
            m_shakeDict[shakeType].animationInfoIndexList.Add(index);
        }
        else
        {
            ShakeData shakeData = new ShakeData();
            shakeData.animationInfoIndexList.Add(index);
            m_shakeDict.Add(shakeType, shakeData);
        }
    }

    private void CalcShakeDuration()
    {
        // maxDuration starts at 0, so styles with only animation entries keep 0.
        foreach (var pair in m_shakeDict)
        {
            for (int i = 0; i < pair.Value.shakeInfoIndexList.Count; i++)
            {
                var infoIndex = pair.Value.shakeInfoIndexList[i];
                pair.Value.maxDuration = Mathf.Max(pair.Value.maxDuration, _shakeCurves[infoIndex].Duration);
            }
        }
    }

    /// <summary>
    /// Cleared by WaitforKnockBack. Restored by that wait, by CancelUnstable and by ShakeRecorver.
    /// </summary>
    bool canShake = true;
    public void Shake(ShakeStyle shakeType, float powerScale = 1, float timeScale = 1, float timeLimitScale = 1, int subIndex = 0, int aimCancelAngle = 0, int aimCancelTime = 0, float timeLimit = 0)
    {
        if (!canShake)
            return;

        // The query is deferred, so Count and foreach each enumerate the array again.
        IEnumerable<ShakeInfo> shakeInfoQuery =
            from r in _shakeCurves
            where r.Use == true && r.Type == shakeType && r.SubIndex == subIndex
            select r;

        if (shakeInfoQuery.Count() == 0)
        {
            // Logs and carries on, so the style's animation clips still play.
            BattleLog.LogError("ShakeType({0}) Not Found. SubIndex:{1}", shakeType, subIndex);
        }

        foreach (var item in shakeInfoQuery)
        {
            // info is a copy of the struct, so the overrides below leave the array untouched.
            ShakeInfo info = item;

            if (info.Type == ShakeStyle.KnockBack)
            {
                // Each KnockBack entry starts its own wait for the longest KnockBack duration
                // across all sub-indices. canShake drops immediately, but this loop still
                // finishes.
                StartCoroutine(WaitforKnockBack(GetShakeDuration(ShakeStyle.KnockBack)));

                if (info.Direction == Direction.XAngle)
                {
                    // The angle is negated, and the time is in milliseconds, so 250 becomes 0.25
                    // s.
                    info.Power = -aimCancelAngle;
                    info.Duration = aimCancelTime * 0.001f;
                }
                else if (info.Direction == Direction.YAngle && aimCancelTime == 0) // 패킷에 좌우흔들림(초)가 없는 표실
                {
                    // A zero duration means the routine's sampling loop never runs.
                    info.Power = 0;
                    info.Duration = 0;
                }
            }

            if (info.Type == ShakeStyle.UnstableAim)
            {
                // Only the latest UnstableAim routine is kept, so a new one stops the previous
                // one.
                if (UnstableCo != null) StopCoroutine(UnstableCo);
                UnstableCo = StartCoroutine(ShakeCurveRoutine(info, powerScale, timeScale, timeLimitScale, timeLimit));
            }
            else
            {
                StartCoroutine(ShakeCurveRoutine(info, powerScale, timeScale, timeLimitScale, timeLimit));
            }
        }

        _animation.Stop();

        IEnumerable<AnimationInfo> animationQuery =
            from r in _shakeAnimations
            where r.Use == true && r.Type == shakeType
            select r;

        foreach (var anim in animationQuery)
        {
            string clip = anim.AnimationClip.name;
            _animation.Play(clip);
        }
    }
    
    /// <summary>
    /// Runs all enabled entries of the style with unit scales and ignores SubIndex. It returns
    /// silently for styles Start never registered.
    /// </summary>
    public void ShakeEx(ShakeStyle shakeType, int aimCancelAngle = 0, int aimCancelTime = 0, float timeLimit = 0)
    {
        if (!canShake)
            return;

        if (!m_shakeDict.ContainsKey(shakeType))
            return;

        if (m_shakeDict[shakeType].shakeInfoIndexList.Count() == 0)
        {
            BattleLog.LogError("ShakeType({0}) Not Found.", shakeType);
        }
        
        int infoIndex = 0;

        for (int i = 0; i < m_shakeDict[shakeType].shakeInfoIndexList.Count; i++)
        {
            infoIndex = m_shakeDict[shakeType].shakeInfoIndexList[i];
            ShakeInfo info = _shakeCurves[infoIndex];

            if (_shakeCurves[infoIndex].Type == ShakeStyle.KnockBack)
            {
                // The style's precomputed maximum covers every enabled sub-index.
                StartCoroutine(WaitforKnockBack(GetShakeDurationEx(shakeType)));

                if (_shakeCurves[infoIndex].Direction == Direction.XAngle)
                {
                    // As in Shake, these overrides change a local copy, leaving the inspector
                    // values as set.
                    info.Power = -aimCancelAngle;
                    info.Duration = aimCancelTime * 0.001f;
                }
                else if (_shakeCurves[infoIndex].Direction == Direction.YAngle && aimCancelTime == 0) // 패킷에 좌우흔들림(초)가 없는 표실
                {
                    info.Power = 0;
                    info.Duration = 0;
                }
            }
            
            if (_shakeCurves[infoIndex].Type == ShakeStyle.UnstableAim)
            {
                if (UnstableCo != null) StopCoroutine(UnstableCo);
                UnstableCo = StartCoroutine(ShakeCurveRoutine(info, 1, 1, 1, timeLimit));
            }
            else
            {
                StartCoroutine(ShakeCurveRoutine(info, 1, 1, 1, timeLimit));
            }
        }
        
        _animation.Stop();

        for (int i = 0; i < m_shakeDict[shakeType].animationInfoIndexList.Count; i++)
        {
            _animation.Play(_shakeAnimations[m_shakeDict[shakeType].animationInfoIndexList[i]].AnimationClip.name);
        }
    }

    private IEnumerator WaitforKnockBack(float time)
    {
        // When several waits overlap, the first to finish restores canShake.
        canShake = false;

        yield return new WaitForSeconds(time);

        canShake = true;
    }

    Coroutine UnstableCo;
    public void CancelUnstable()
    {
        // Stops only the unstable routine. Other running routines write their axes again on their
        // next frame.
        if (UnstableCo != null) StopCoroutine(UnstableCo);
        this.resultLocalPosition = Vector3.zero;
        this.resultLocalRotation = Vector3.zero;
        canShake = true;
    }

    /// <summary>
    /// Stops every running routine, including knockback waits and the unstable shake, then plays
    /// the Attack shake. Offsets are cleared before the Attack shake starts.
    /// </summary>
    public void ShakeRecorver()
    {
        canShake = true;
        StopAllCoroutines();
        this.resultLocalPosition = Vector3.zero;
        this.resultLocalRotation = Vector3.zero;
        Shake(ShakeStyle.Attack, 1, 1, 1, 0, 0, 0, 0);
    }
    
    private IEnumerator ShakeCurveRoutine(ShakeInfo info, 
                                          float     powerScale,
                                          float     timeScale,
                                          float     timeLimitScale,
                                          float     customTimeLimit)
    {
        AnimationCurve shakeCurve = info.Curve;
        // For example, Duration 0.5 with timeScale 2 runs the curve over 1 s.
        float          duration   = info.Duration * timeScale;
        float          power      = info.Power * powerScale;
        
        int    random    = FLRandom.Random.Range(-1, 2);
        // The random integer turns RandomBiasRange into an offset that stays fixed for the life of
        // the routine.
        float  valueBias = random * info.RandomBiasRange * powerScale;
        float  timeLimit = info.TimeLimit * timeLimitScale;

        if (customTimeLimit != 0)
        {
            // A custom limit replaces both the curve duration and the time limit.
            duration = timeLimit = customTimeLimit;
        }

        float totalElapsed = 0.0f;

        do
        {
            // elapse starts at one frame's time, so the first sample is already one frame in.
            // elapse restarts each loop while totalElapsed keeps counting. A looping shake
            // therefore ends only at the time limit or when the routine is stopped, unless it
            // never samples at all.
            bool sampled = false;
            for (float elapse = Time.deltaTime; elapse < duration; elapse += Time.deltaTime)
            {
                sampled = true;
                totalElapsed += Time.deltaTime;

                // A zero limit means no limit.
                if (timeLimit != 0.0f && totalElapsed >= timeLimit)
                    yield break;
                
                // With a zero limit, the ratio is infinite and Lerp clamps it, giving
                // LastPowerScale throughout. For example, scale 1→0 over 2 s gives 0.75 at 0.5 s.
                float  curPowerScale = Mathf.Lerp(info.InitalPowerScale, info.LastPowerScale, totalElapsed / timeLimit);
                // Maps elapse onto the curve's own time span using its last key, so the curve
                // needs at least one key.
                float  totalTime     = shakeCurve.keys[shakeCurve.length - 1].time;
                float  curveValue    = shakeCurve.Evaluate(elapse / duration * totalTime) * power * curPowerScale;
                // The net value is curve × (power + bias) × scale.
                curveValue += shakeCurve.Evaluate(elapse / duration * totalTime) * valueBias * curPowerScale;

                // Starts from the shared vectors so that axes written by other routines are kept.
                Vector3 newPos   = this.resultLocalPosition;
                Vector3 newAngle = this.resultLocalRotation;

                switch (info.Direction)
                {
                case Direction.X       : newPos.x   = curveValue; break;
                case Direction.Y       : newPos.y   = curveValue; break;
                case Direction.Z       : newPos.z   = curveValue; break;
                case Direction.XAngle  : newAngle.x = curveValue; break;
                case Direction.YAngle  : newAngle.y = curveValue; break;
                case Direction.ZAngle  : newAngle.z = curveValue; break;
                }

                this.resultLocalPosition = newPos;
                this.resultLocalRotation = newAngle;

                // Nothing clears the axis when a routine ends. Its last value stays until another
                // routine writes it or the offsets are reset.
                yield return null;
            }

            if (!sampled)
            {
                // Ends only if no frame was ever sampled. Otherwise it waits one frame before
                // looping, so an empty loop does not spin within a frame.
                if (totalElapsed == 0.0f)
                    yield break;
                yield return null;
            }
        } while ( info.Loop );
    }

    /// <summary>
    /// Returns the longest Duration over enabled entries of the type across all sub-indices, or 0
    /// if there are none. It reads the inspector values in the array.
    /// </summary>
    public float GetShakeDuration(ShakeStyle shakeType)
    {
        float duration = 0f;
        IEnumerable<ShakeInfo> shakeInfoQuery =
            from r in _shakeCurves
            where r.Use == true && r.Type == shakeType
            select r;

        foreach (var item in shakeInfoQuery)
        {
            ShakeInfo info = item;
            duration = Mathf.Max(duration, info.Duration);
        }

        return duration;
    }

    public float GetShakeDurationEx(ShakeStyle shakeType)
    {
        // Throws KeyNotFoundException for a style Start did not register, and counts only entries
        // enabled at Start.
        float duration =  m_shakeDict[shakeType].maxDuration;
        return duration;
    }
}
