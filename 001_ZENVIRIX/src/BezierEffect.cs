/*
 * Runs a pool of particle trails that fly along Bezier curves in three phases: a birth effect
 * holds at the start, a run effect travels to the end, and a death effect holds at the end.
 * SettingBezier must be called first, because StartBezier spawns effects from the names it stores.
 * StartBezier then arms a free BreakItem or appends a new one. BezierUpdate must be called every
 * frame to advance all items. Each BreakItem keeps its own timers and curve, while the timing
 * settings, the callback and IsFinished are shared. Destroy returns every spawned effect to Pools
 * and empties the list.
 */
using UnityEngine;
using System.Collections.Generic;

public class BezierEffect
{
    /// <summary>
    /// Reusable trail slots. StartBezier rearms a slot whose IsUsing is false instead of spawning
    /// new effects.
    /// </summary>
    private List<BreakItem> bezierEffects = new List<BreakItem>();

    private float _startPower;
    private float _endPower;
    /// <summary>
    /// Seconds the birth effect is shown before the run effect starts moving.
    /// </summary>
    private float _spawnEffectDontmoveTime;
    /// <summary>
    /// Seconds the death effect stays visible after the run effect arrives.
    /// </summary>
    private float _endEffectHoldingTime;
    /// <summary>
    /// Together with _lifeTime, this sets the travel speed profile; see the Firstspeed computation
    /// in StartBezier.
    /// </summary>
    private float _acceleration;
    private float _lifeTime;

    private string FX_Partsbirth_FileName;
    private string FX_Partsrun_FileName;
    private string FX_Partsdeath_FileName;

    private string _assetbundleName;

    /// <summary>
    /// StartBezier applies this to the run effect's TrailRenderer when it arms a slot, so it must
    /// be set before StartBezier to affect that trail.
    /// </summary>
    private int _trailRendererSortingorder;
    public int TrailRendererSortingorder
    {
        get { return _trailRendererSortingorder; }
        set { _trailRendererSortingorder = value; }
    }

    /// <summary>
    /// Shared by all slots. StartBezier clears it, and BezierUpdate sets it when any slot that has
    /// a death effect finishes holding it. With several trails in flight, it does not mean all of
    /// them are done.
    /// </summary>
    public bool IsFinished;

    /// <summary>
    /// BezierUpdate invokes this each time a trail arrives, but only when that slot has a run
    /// effect.
    /// </summary>
    System.Action _onEffectMoveDoneCallback;

    /// <summary>
    /// Only stores values. The timings are copied into each slot by StartBezier, but BezierUpdate
    /// reads _acceleration and the callback live, so changing those affects trails already in
    /// flight.
    /// </summary>
    public void SettingBezier(float startPower, float endPower, float spawnEffectDontmoveTime, float endEffectHoldingTime, float acceleration, float lifeTime, string birthEffectName, string runEffectName, string deathEffectName, string assetbundleName = "commonui.assetbundle", System.Action onRunEffectCallback = null)
    {
        _startPower = startPower;
        _endPower = endPower;
        _spawnEffectDontmoveTime = spawnEffectDontmoveTime;
        _endEffectHoldingTime = endEffectHoldingTime;
        _acceleration = acceleration;
        _lifeTime = lifeTime;
        FX_Partsbirth_FileName = birthEffectName;
        FX_Partsrun_FileName = runEffectName;
        FX_Partsdeath_FileName = deathEffectName;
        _assetbundleName = assetbundleName;
        _onEffectMoveDoneCallback = onRunEffectCallback;
    }

    public void SetTrailRendererSortingOrder(GameObject obj)
    {
        // Searches the object and its children; an object without a TrailRenderer is left
        // unchanged.
        TrailRenderer trailRenderer = obj.GetComponentInChildren<TrailRenderer>();
        if(trailRenderer != null)
        {
            trailRenderer.sortingOrder = _trailRendererSortingorder;
        }
    }

    public void StartBezier(Vector3 _startPos, Vector3 _endPos)
    {
        IsFinished = false;
        // Random x in 0.5..1 and y in 0.1..0.5, with z at 0. It is drawn once per call and scaled
        // by _startPower, so each launch bends differently.
        Vector3 seedPoint = new Vector3(Random.Range(0.5f, 1f), Random.Range(0.1f, 0.5f));

        // Reuses the first slot not in use; the return after arming it skips the append path
        // below.
        for (int i = 0; i < bezierEffects.Count; i++)
        {
            if (bezierEffects[i].IsUsing == false)
            {
                // Effects are spawned once per slot and kept for reuse; they go back to the pool
                // only in Destroy.
                if (bezierEffects[i].IsCreated == false)
                {
                    bezierEffects[i].SpawnEffect = Pools.Spawn(FX_Partsbirth_FileName, _assetbundleName);
                    bezierEffects[i].MoveEffect = Pools.Spawn(FX_Partsrun_FileName, _assetbundleName);
                    bezierEffects[i].EndEffect = Pools.Spawn(FX_Partsdeath_FileName, _assetbundleName);
                    bezierEffects[i].IsCreated = true;
                }

                if(bezierEffects[i].SpawnEffect != null)
                {
                    bezierEffects[i].SpawnEffect.position = _startPos;
                    // Turning the object off before on re-enables it even if it was still active,
                    // so the birth effect restarts at the new start point.
                    bezierEffects[i].SpawnEffect.gameObject.SetActive(false);
                    bezierEffects[i].SpawnEffect.gameObject.SetActive(true);
                }

                if (bezierEffects[i].MoveEffect != null)
                {
                    // Hidden until the birth hold elapses in BezierUpdate.
                    bezierEffects[i].MoveEffect.gameObject.SetActive(false);
                    bezierEffects[i].MoveEffect.position = _startPos;
                    SetTrailRendererSortingOrder(bezierEffects[i].MoveEffect.gameObject);
                }

                if (bezierEffects[i].EndEffect != null)
                {
                    bezierEffects[i].EndEffect.gameObject.SetActive(false);
                    bezierEffects[i].EndEffect.position = _endPos;
                }

                // Passes the start, the scaled random seed, Vector3.up scaled by _endPower, and
                // the end, in that order.
                bezierEffects[i].MyBezier = new Bezier(_startPos, seedPoint * _startPower, Vector3.up * _endPower, _endPos);
                Vector3 distance = _startPos - _endPos;
                bezierEffects[i].Length = distance.magnitude;
                // The initial speed is chosen so that distance = v0·T + ½·a·T² holds for T =
                // _lifeTime. Example: distance 10, acceleration 2 and lifeTime 2 give (10 −
                // 0.5·2·4)/2 = 3.
                bezierEffects[i].Firstspeed = (distance.magnitude - 0.5f * _acceleration * Mathf.Pow(_lifeTime, 2f)) / _lifeTime;
                bezierEffects[i].ElapsedTime = 0f;
                bezierEffects[i].DontMoveTime = _spawnEffectDontmoveTime;
                bezierEffects[i].HoldingEndTime = _endEffectHoldingTime;
                bezierEffects[i].IsUsing = true;
                bezierEffects[i].IsWaitHolding = false;
                return;
            }
        }


        // No slot is free, so a new one is appended and armed the same way as above, with its
        // effects spawned immediately.
        bezierEffects.Add(new BreakItem());
        bezierEffects[bezierEffects.Count - 1].SpawnEffect = Pools.Spawn(FX_Partsbirth_FileName, _assetbundleName);
        bezierEffects[bezierEffects.Count - 1].MoveEffect = Pools.Spawn(FX_Partsrun_FileName, _assetbundleName);
        bezierEffects[bezierEffects.Count - 1].EndEffect = Pools.Spawn(FX_Partsdeath_FileName, _assetbundleName);
        bezierEffects[bezierEffects.Count - 1].IsCreated = true;

        if (bezierEffects[bezierEffects.Count - 1].SpawnEffect != null)
        {
            bezierEffects[bezierEffects.Count - 1].SpawnEffect.position = _startPos;
            bezierEffects[bezierEffects.Count - 1].SpawnEffect.gameObject.SetActive(false);
            bezierEffects[bezierEffects.Count - 1].SpawnEffect.gameObject.SetActive(true);
        }

        if (bezierEffects[bezierEffects.Count - 1].MoveEffect != null)
        {
            bezierEffects[bezierEffects.Count - 1].MoveEffect.gameObject.SetActive(false);
            bezierEffects[bezierEffects.Count - 1].MoveEffect.position = _startPos;
            SetTrailRendererSortingOrder(bezierEffects[bezierEffects.Count - 1].MoveEffect.gameObject);
        }

        if (bezierEffects[bezierEffects.Count - 1].EndEffect != null)
        {
            bezierEffects[bezierEffects.Count - 1].EndEffect.gameObject.SetActive(false);
            bezierEffects[bezierEffects.Count - 1].EndEffect.position = _endPos;
        }

        bezierEffects[bezierEffects.Count - 1].MyBezier = new Bezier(_startPos, seedPoint * _startPower, Vector3.up * _endPower, _endPos);
        Vector3 distance2 = _startPos - _endPos;
        bezierEffects[bezierEffects.Count - 1].Length = distance2.magnitude;
        bezierEffects[bezierEffects.Count - 1].Firstspeed = (distance2.magnitude - 0.5f * _acceleration * Mathf.Pow(_lifeTime, 2f)) / _lifeTime;
        bezierEffects[bezierEffects.Count - 1].ElapsedTime = 0f;
        bezierEffects[bezierEffects.Count - 1].DontMoveTime = _spawnEffectDontmoveTime;
        bezierEffects[bezierEffects.Count - 1].HoldingEndTime = _endEffectHoldingTime;
        bezierEffects[bezierEffects.Count - 1].IsUsing = true;
        bezierEffects[bezierEffects.Count - 1].IsWaitHolding = false;
    }

    /// <summary>
    /// Sets the texture only on the ParticleRenderqCtrl of the first slot's birth effect. It does
    /// nothing until StartBezier has created a slot.
    /// </summary>
    public void SetStartReqderq(UITexture targetTextrue)
    {
        if (bezierEffects.Count == 0)
            return;

        if (bezierEffects[0].SpawnEffect == null)
            return;

        ParticleRenderqCtrl particleRenderqCtrl = bezierEffects[0].SpawnEffect.GetComponentInChildren<ParticleRenderqCtrl>();
        if (particleRenderqCtrl == null)
            return;

        particleRenderqCtrl.m_TargetTexture = targetTextrue;
    }

    /// <summary>
    /// Same as SetStartReqderq, but for the first slot's death effect.
    /// </summary>
    public void SetEndReqderq(UITexture targetTextrue)
    {
        if (bezierEffects.Count == 0)
            return;

        if (bezierEffects[0].EndEffect == null)
            return;

        ParticleRenderqCtrl particleRenderqCtrl = bezierEffects[0].EndEffect.GetComponentInChildren<ParticleRenderqCtrl>();
        if (particleRenderqCtrl == null)
            return;

        particleRenderqCtrl.m_TargetTexture = targetTextrue;
    }

    /// <summary>
    /// Call once per frame. Each slot in use counts down DontMoveTime, travels while progress is
    /// below 1, then counts down HoldingEndTime and is freed. Time.deltaTime is scaled time, so a
    /// time scale of 0 freezes every phase.
    /// </summary>
    public void BezierUpdate()
    {
        for (int i = 0; i < bezierEffects.Count; i++)
        {
            if(bezierEffects[i].IsUsing == true)
            {
                if(bezierEffects[i].IsWaitHolding == false)
                {
                    if(bezierEffects[i].DontMoveTime <= 0f)
                    {
                        bezierEffects[i].ElapsedTime += Time.deltaTime;

                        bezierEffects[i].Speed = bezierEffects[i].Firstspeed + _acceleration * bezierEffects[i].ElapsedTime;
                        // Progress is ElapsedTime·Speed/Length. With the example above (v0 3, a 2,
                        // length 10), at t = 1 Speed is 5 and progress is 1·5/10 = 0.5.
                        float currSpeed = bezierEffects[i].ElapsedTime * bezierEffects[i].Speed;
                        currSpeed /= bezierEffects[i].Length;

                        // At exactly 1 both checks pass, so the trail is placed at the end point
                        // and finished in the same frame.
                        if (currSpeed <= 1f)
                        {
                            if (bezierEffects[i].MoveEffect != null)
                            {
                                Vector3
                                    point = bezierEffects[i].MyBezier.GetPointAtTime(currSpeed);
                                // z is fixed at 10 whatever the curve returns.
                                bezierEffects[i].MoveEffect.position = new Vector3(point.x, point.y, 10f);
                            }
                        }

                        if(currSpeed >= 1f)
                        {
                            bezierEffects[i].IsWaitHolding = true;

                            if (bezierEffects[i].MoveEffect != null)
                            {
                                bezierEffects[i].MoveEffect.gameObject.SetActive(false);

                                if (_onEffectMoveDoneCallback != null)
                                    _onEffectMoveDoneCallback();
                            }

                            if (bezierEffects[i].EndEffect != null)
                                bezierEffects[i].EndEffect.gameObject.SetActive(true);
                        }
                    }
                    else
                    {
                        // Only this branch hides the birth effect and shows the run effect. It
                        // runs in the frame the countdown crosses zero, and movement begins the
                        // next frame. A slot armed with DontMoveTime already at or below zero
                        // never reaches this branch.
                        bezierEffects[i].DontMoveTime -= Time.deltaTime;
                        if (bezierEffects[i].DontMoveTime <= 0f)
                        {
                            if (bezierEffects[i].SpawnEffect != null)
                                bezierEffects[i].SpawnEffect.gameObject.SetActive(false);

                            if (bezierEffects[i].MoveEffect != null)
                                bezierEffects[i].MoveEffect.gameObject.SetActive(true);
                        }
                    }
                }
                else
                {
                    bezierEffects[i].HoldingEndTime -= Time.deltaTime;
                    if(bezierEffects[i].HoldingEndTime <= 0f)
                    {
                        if (bezierEffects[i].EndEffect != null)
                        {
                            bezierEffects[i].EndEffect.gameObject.SetActive(false);
                            IsFinished = true;
                        }
                        
                        // Freeing the slot lets the next StartBezier reuse it together with its
                        // spawned effects.
                        bezierEffects[i].IsUsing = false;
                    }
                }

            }
        }
    }

    /// <summary>
    /// Hides the run and death effects of every slot but leaves birth effects and slot state alone.
    /// A slot still in use can show them again at its next phase change.
    /// </summary>
    public void SetEffectUnVisible()
    {
        for (int i = 0; i < bezierEffects.Count ; i++)
        {
            bezierEffects[i].MoveEffect.gameObject.SetActive(false);
            bezierEffects[i].EndEffect.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// After this, the next StartBezier spawns fresh effects; IsFinished keeps its value.
    /// </summary>
    public void Destroy()
    {
        for (int i = 0; i < bezierEffects.Count; i++)
        {
            if (bezierEffects[i].SpawnEffect != null)
                Pools.Despawn(bezierEffects[i].SpawnEffect);

            if (bezierEffects[i].MoveEffect != null)
                Pools.Despawn(bezierEffects[i].MoveEffect);

            if (bezierEffects[i].EndEffect != null)
                Pools.Despawn(bezierEffects[i].EndEffect);
        }

        bezierEffects.Clear();
    }
}
/// <summary>
/// Per-trail state for BezierEffect: speed profile, timers, phase flags, curve and the three effect
/// transforms.
/// </summary>
public class BreakItem
{
    public float Firstspeed;
    public float Speed;
    /// <summary>
    /// Straight-line distance from start to end, not the curve length; it is the divisor for
    /// progress.
    /// </summary>
    public float Length;
    public float ElapsedTime;
    public float DontMoveTime;
    public float HoldingEndTime;
    public bool IsUsing;
    public bool IsCreated;
    /// <summary>
    /// True after arrival, while the death effect is held.
    /// </summary>
    public bool IsWaitHolding;
    public Bezier MyBezier;
    public Transform SpawnEffect;
    public Transform MoveEffect;
    public Transform EndEffect;
}
