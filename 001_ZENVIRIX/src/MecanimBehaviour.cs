/*
 * Hooks Unity Animator states to game code through StateMachineBehaviour subclasses that share a
 * virtual Initialize hook. MecanimBehaviour finds the AnimationSystem on the animator's object the
 * first time it needs it, then passes each state's enter, exit and per-frame progress to it.
 * MecanimParamBoolStateMachine writes a bool parameter when a sub-state machine is entered or
 * left, and needs Initialize to run first so the parameter hash is set. MecanimRotate turns the
 * animator's transform by a fixed offset over the course of a state.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;


public class MecanimBase : StateMachineBehaviour
{
    /// <summary>
    /// The base version does nothing; subclasses override it to cache whatever they need from the
    /// animator.
    /// </summary>
    public virtual void Initialize(Animator animator)
    {

    }
}

public class MecanimBehaviour : MecanimBase
{
    /// <summary>
    /// Stays null until Initialize runs or a callback resolves it lazily.
    /// </summary>
    private AnimationSystem data;
    
    public override void Initialize(Animator animator)
    {
        data = animator.GetComponent<AnimationSystem>();
    }
    
    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        // The lookup is retried on every callback, so an object with no AnimationSystem simply has
        // its callbacks skipped.
        if (data == null)
        {
            Initialize(animator);

            if (data == null)
            {
                return;
            }
        }
        
        data.StateEnter(stateInfo.shortNameHash, stateInfo);
    }

    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (data == null)
        {
            Initialize(animator);

            if (data == null)
            {
                return;
            }
        }
        
        data.StateExit(stateInfo.shortNameHash);
    }

    public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (data == null)
        {
            Initialize(animator);

            if (data == null)
            {
                return;
            }
        }

        // The integer part of normalizedTime counts completed loops, so 2.25 means a quarter of
        // the way through the third pass.
        float now = stateInfo.normalizedTime;
        if (now <= 1.0f)    // 첫바퀴
        {
            // Step is 0 here except at exactly 1.0, where it is 1 and now stays 1.0 instead of
            // wrapping to 0.
            int step = (int)(now);
            data.StateUpdate(stateInfo.shortNameHash, stateInfo.length, step, now, false);
        }
        else if( stateInfo.loop )
        {
            // Past the first pass, only looping states report: 2.25 gives step 2, now1 0.25 and
            // the looped flag true, while a finished non-looping state gets no more updates.
            int step = (int)now;
            float now1 = now % 1.0f;
            data.StateUpdate(stateInfo.shortNameHash, stateInfo.length, step, now1, true);
        }
    }
}

public class MecanimParamBoolStateMachine : MecanimBase
{
    public string Parameter;
    public bool EnterValue;
    public bool ExitValue;

    private int parameterName;
    
    public override void Initialize(Animator animator)
    {
        // The name is hashed once so that SetBool works on an int key.
        parameterName = Animator.StringToHash(Parameter);
    }
    public override void OnStateMachineEnter(Animator animator, int stateMachinePathHash)
    {
        animator.SetBool(parameterName, EnterValue);
    }
    public override void OnStateMachineExit(Animator animator, int stateMachinePathHash)
    {
        animator.SetBool(parameterName, ExitValue);
    }
}

public class MecanimRotate : MecanimBase
{
    public Vector3 rotate;
    private Vector3 rot;
    private Vector3 rotResult;
    
    private Transform tr;
    public override void Initialize(Animator animator)
    {

    }
    /// <summary>
    /// The start angle and target are captured again on each entry, so the offset adds to wherever
    /// the transform already faces.
    /// </summary>
    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        tr = animator.transform;
        rot = tr.localEulerAngles;
        rotResult = rot + rotate;
    }
    
    public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        float now = stateInfo.normalizedTime;
        // LerpAngle takes the shortest way round and clamps t to 0..1, so the rotation holds at
        // the target after normalizedTime passes 1; for example, 350 to 370 at t 0.5 gives 360.
        Vector3 r = new Vector3(Mathf.LerpAngle(rot.x, rotResult.x, now),
            Mathf.LerpAngle(rot.y, rotResult.y, now),
            Mathf.LerpAngle(rot.z, rotResult.z, now));
        tr.localEulerAngles = r;
    }
    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        // Snaps to the exact target on exit, so a state left early still ends fully rotated.
        animator.transform.localEulerAngles = rotResult;
    }
}
