/*
 * Wraps FSM.StateMachine in a generic layer where each state is bound to a controller object.
 * AddState registers the controller's OnEntry and OnExit as that state's callbacks and gives the
 * controller a back-reference so it can request transitions. GotoState queues a transition, which
 * Update applies on the next tick. The coroutine adapter runs entry and exit as coroutines on a
 * supplied MonoBehaviour and stops an unfinished entry coroutine before exit begins.
 */
using System.Collections;
using UnityEngine;
using System;
using System.Collections.Generic;

namespace FSM2
{
    public abstract class StateController<StateId>
    {
        public abstract void OnEntry(StateId prevStateId);
        public abstract void OnExit(StateId nextStateId);
        public abstract void OnException(Exception e);

        protected StateMachine<StateId> stateMachine { get; private set; }

        public void SetStateMachine(StateMachine<StateId> stateMachine)
        {
            this.stateMachine = stateMachine;
        }
    }

    public abstract class StateControllerCoroutineAdapter<StateId> : StateControllerUtilityAdapter<StateId>
    {
        Coroutine onEnterCoroutine;
        /// <summary>
        /// True while OnEntryWrap waits on the entry coroutine. OnExit reads it to decide whether
        /// that coroutine must be stopped.
        /// </summary>
        bool isRunningOnEntry;
        protected abstract IEnumerator OnEntry();
        protected abstract IEnumerator OnExit();
        protected abstract void OnDirectExit();

        public StateControllerCoroutineAdapter(MonoBehaviour mono)
        {
            this.mono = mono;
        }

        protected MonoBehaviour mono { get; private set; }

        public override void OnEntry(StateId prevStateId)
        {
            mono.StartCoroutine(OnEntryWrap());
        }

        IEnumerator OnEntryWrap()
        {
            isRunningOnEntry = true;

            onEnterCoroutine = mono.StartCoroutine(OnEntry());
            if (onEnterCoroutine != null) yield return onEnterCoroutine;
            onEnterCoroutine = null;

            isRunningOnEntry = false;
        }

        public override void OnExit(StateId nextStateId)
        {
            if (isRunningOnEntry) // force stop
            {
                mono.StopCoroutine(onEnterCoroutine);
                onEnterCoroutine = null;
                isRunningOnEntry = false;
            }

            // StartCoroutine runs OnExit up to its first yield, so OnDirectExit runs after that
            // part, in the same call.
            mono.StartCoroutine(OnExit());
            OnDirectExit();
        }

        /// <summary>
        /// Reads each singleton's Instance accessor and discards the result, so only the accessors'
        /// side effects matter.
        /// </summary>
        protected virtual void InitSingletons()
        {

            {
                var script = UnitySingleton<EffectPlayer>.Instance;
            }
            {
                var script = UnitySingleton<DamageUIRoot>.Instance;
            }
            {
                var script = UnitySingleton<ArrowSettings>.Instance;
            }
            {
                var script = UnitySingleton<CameraEffect>.Instance;
            }
            {
                var script = UnitySingleton<RecoilWeapon>.Instance;
            }
            {
                var script = FmodAudioController.Instance;
            }
            {
                var script = Singleton<ArrowManager>.Instance;
            }
            {
                var script = UnitySingleton<GamePauseControl>.Instance;
            }
        }
    }

    public abstract class StateControllerUtilityAdapter<StateId> : StateController<StateId>
    {
        protected StateControllerUtilityAdapter()
        {
            Barrier = new ExceptionBarrier((e) => OnException(e));
        }

        protected ExceptionBarrier Barrier { get; private set; }
    }

    public class StateMachine<StateId>
    {
        private readonly FSM.StateMachine fsm = new FSM.StateMachine();

        public StateId CurentStateID
        {
            get { return fsm.GetCurrentState<StateId>(); }
        }

        /// <summary>
        /// Add State and bind a controller object to it.
        /// </summary>
        public void AddState(StateId stateId, StateController<StateId> controller)
        {
            // No per-frame callback is passed, so controllers receive only entry and exit.
            fsm.AddState<StateId>(stateId, controller.OnEntry, null, controller.OnExit);
            controller.SetStateMachine(this);
        }

        public void GotoState(StateId id)
        {
            fsm.SetState(id);
        }

        public void Start(StateId id)
        {
            fsm.StartStateMachine(id);
        }

        public void Update()
        {
            fsm.Update();
        }

        /// <summary>
        /// Passes the raw int through. This works because the state table matches entries on the
        /// numeric id.
        /// </summary>
        public void DiretctFSM( int ID )
        {
            fsm.DirectCurState(ID);
        }
    }
}
