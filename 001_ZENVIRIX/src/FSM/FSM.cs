/* FSM・状態遷移クラス
 * 
 * 状態遷移
 * 
 * State(ステート)
 *  状態
 *  
 * StateId(ステートID)
 *  状態のID
 * 
 * Trigger(トリガ)
 *  状態ひ遷移するときに発生する
 *  
 * TriggerId(トリガID)
 *  Trigger(トリガ)のID
 * 
 * StateMachine(ステートマシン)
 *  状態の遷移を行うもの
 *  
 * EntranceAction(オントリ)
 *  入ったときに実行する処理
 * 
 * ExecutionAction(オンドゥ)
 *  実行中に実行する処理
 * 
 * ExitAction(オンエグ)
 *  終了するときに実行する処理
 * 
 */

using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

namespace FSM
{
    /// <summary>
    /// Base state holding its id, the time it was last entered and an optional timeout.
    /// StateMachine calls Enter, Update and Exit on it as transitions are applied.
    /// </summary>
    [Serializable]
    public class State
    {
        [SerializeField] private StateId stateId;
        /// <summary>
        /// Written by Enter from Time.time. GetCurrentStateElapsedTime subtracts it from the
        /// current time, and the timeout check relies on that result.
        /// </summary>
        [SerializeField] private float enterTime;

        protected State(StateId stateId, float timeOutSeconds)
        {
            this.stateId = stateId;
            this.timeOutSeconds = timeOutSeconds;
        }

        public StateId StateId
        {
            get { return stateId; }
        }

        public float EnterTime
        {
            get { return enterTime; }
        }

        /// <summary>
        /// Write-only counterpart of EnterTime, used by SetCurrentStateTimeReset to restart the
        /// elapsed time without re-entering the state.
        /// </summary>
        public float EnterTimeSet
        {
            set { enterTime = value; }
        }

        public float TimeOutSeconds
        {
            get { return timeOutSeconds; }
        }

        /// <summary>
        /// Zero or less disables the timeout check in StateMachine.Update.
        /// </summary>
        [SerializeField]
        private float timeOutSeconds;

        /// <summary>
        /// Subclasses must call this base method so that elapsed time and timeout are measured from
        /// entry.
        /// </summary>
        public virtual void Enter(StateId from)
        {
            enterTime = Time.time;
        }
        public virtual void Update()
        {
        }
        public virtual void Exit(StateId to)
        {
        }
    }

    /// <summary>
    /// State driven by three optional callbacks, each skipped when null. Entry receives the id of
    /// the state being left, and exit receives the id of the state being entered.
    /// </summary>
    public class NormalState : State
    {
        private Action<StateId> onEntry;
        private Action onDo;
        private Action<StateId> onExit;

        public NormalState(StateId stateId, float timeOutSeconds, Action<StateId> onEntry, Action onDo, Action<StateId> onExit)
            : base(stateId, timeOutSeconds)
        {
            this.onEntry = onEntry;
            this.onDo = onDo;
            this.onExit = onExit;
        }

        public override void Enter(StateId from)
        {
            base.Enter(from);
            if (onEntry != null) onEntry(from);
        }

        public override void Update()
        {
            base.Update();
            if (onDo != null) onDo();
        }

        public override void Exit(StateId to)
        {
            base.Exit(to);
            if (onExit != null) onExit(to);
        }
    }

    /// <summary>
    /// Placeholder current state before the first transition. Its id of -1 is the value the first
    /// state's entry callback receives.
    /// </summary>
    public class InitialState : State
    {
        public InitialState() : base(StateId.Initial, 0) { }
    }

    /// <summary>
    /// Id -2. StartStateMachine adds it to the table alongside the initial state.
    /// </summary>
    public class FinalState : State
    {
        public FinalState() : base(StateId.Final, 0) { }
    }

    /// <summary>
    /// Pairs an enum's integer value with its name. Table lookups compare only Id, so the name
    /// serves logging and display.
    /// </summary>
    [Serializable]
    public struct StateId
    {
        public int Id;
        public string Name;

        public static readonly StateId Initial = new StateId() { Id = -1, Name = "INITIAL STATE" };
        public static readonly StateId Final = new StateId() { Id = -2, Name = "FINAL STATE" };


        public EnumType To<EnumType>()
        {
            // The cast goes through object so the generic conversion compiles. A boxed int unboxes
            // only to int or to an int-backed enum.
            return (EnumType)(object)Id;
        }

        public static StateId From<EnumType>(EnumType enumValue)
        {
            // Convert.ToInt32 gives the enum's numeric value, and ToString gives its member name,
            // or the number when no member matches.
            return new StateId() { Id = Convert.ToInt32(enumValue), Name = enumValue.ToString() };
        }

        /// <summary>
        /// Adapts an enum-typed callback to one taking StateId. A null callback stays null, so
        /// NormalState skips it.
        /// </summary>
        public static Action<StateId> BindFrom<EnumType>(Action<EnumType> act)
        {
            if (act == null) return null;
            return (stateId) => act(stateId.To<EnumType>());
        }

        public override string ToString()
        {
            return YYY.With("{0}({1})", Name, Id);
        }
    }

    /// <summary>
    /// Matches on Id alone. A StateId built from a plain int, as DirectCurState does, therefore
    /// finds the entry registered from the enum even though the two names differ.
    /// </summary>
    public class StateIdComparer : IEqualityComparer<StateId>
    {
        public bool Equals(StateId l, StateId r)
        {
            return l.Id == r.Id;
        }
        public int GetHashCode (StateId stateId){
            return stateId.Id.GetHashCode ();
        }
    }

    [Serializable]
    public class StateMachine
    {
        [SerializeField]
        private State curState;

        private bool started;
        
        public bool IsStarted
        {
            get { return started; }
        }

        /// <summary>
        /// Pending target. SetState only records it, and the next Update performs the exit and
        /// entry.
        /// </summary>
        private State nextState;

        public Dictionary<StateId, State> states = new Dictionary<StateId, State>(new StateIdComparer());
        /// <summary>
        /// Invoked after any callback exception or timeout has been logged.
        /// </summary>
        public Action OnException;

        public EnumType GetCurrentState<EnumType>()
        {
            return curState.StateId.To<EnumType>();
        }
        
        public float GetCurrentStateElapsedTime()
        {
            return Time.time - curState.EnterTime;
        }

        /// <summary>
        /// Has an effect only while the tutorial runs. It moves the enter time to now, which
        /// restarts both the elapsed time and the timeout.
        /// </summary>
        public void SetCurrentStateTimeReset()
        {
            if (Singleton<BattleTutorial>.I.TutorialStart == true)
            {
                curState.EnterTimeSet = Time.time;
            }
        }

        public void ClearState()
        {
            states.Clear();
        }
            
        /// <summary>
        /// States must all be registered before start. Dictionary.Add throws ArgumentException on a
        /// duplicate key, and that exception is rethrown with the offending id in the message.
        /// </summary>
        public void AddState<EnumType>(EnumType id, Action<EnumType> onEntry = null, Action onDo = null, Action<EnumType> onExit = null, float timeOutSeconds = 0)
        {
            if (started) throw new Exception("[StateMachine] You can not add a state after the state machine has started.");
            // Entry and exit callbacks are converted by BindFrom, while onDo passes through
            // unchanged.
            State state = new NormalState(FSM.StateId.From<EnumType>(id), timeOutSeconds, FSM.StateId.BindFrom<EnumType>(onEntry), onDo, FSM.StateId.BindFrom<EnumType>(onExit));
            try
            {
                states.Add(FSM.StateId.From<EnumType>(id), state);
            }
            catch (ArgumentException)
            {
                throw new Exception(YYY.With("[StateMachine] Duplicated StateId '{0}'", id));
            }
        }

        /// <summary>
        /// Adds the initial and final entries, makes Initial current and queues the target. Nothing
        /// is entered yet: in the tester, starting logs nothing, and the first Update logs
        /// "State1.OnEntry(-1):State1.OnDo:".
        /// </summary>
        public void StartStateMachine<EnumType>(EnumType id)
        {
            if (started) throw new Exception("[StateMachine] The state machine has already started.");
            started = true;

            var initialState = new InitialState();
            var finalState = new FinalState();
            states.Add(initialState.StateId, initialState);
            states.Add(finalState.StateId, finalState);

            curState = initialState;
            nextState = null;

            SetState(id);
        }

        /// <summary>
        /// Switches immediately instead of waiting for Update, without the exception handling
        /// Update uses. An unregistered id is ignored. In either outcome nextState ends null, so a
        /// transition queued by SetState and not yet applied is discarded.
        /// </summary>
        public void DirectCurState( int StateID )
        {
            if (states.TryGetValue(FSM.StateId.From ( StateID), out nextState) == true)
            {
                curState.Exit(nextState.StateId);
            
                var prevStateId = curState.StateId;
                curState = nextState;
                nextState = null;
                curState.Enter(prevStateId);
            }
        }

        /// <summary>
        /// Only queues the transition, and when called twice before Update the later call wins. An
        /// unregistered id throws, and the failed lookup also leaves nextState null.
        /// </summary>
        public void SetState<EnumType>(EnumType id)
        {
            if (!states.TryGetValue(FSM.StateId.From<EnumType>(id), out nextState))
            {
                throw new Exception(YYY.With("[StateMachine] Invalid StateId '{0}'", id));
            }
        }

        /// <summary>
        /// Order matters within one call: exit the old state, swap, enter the new state, then run
        /// the new state's onDo, then check the timeout. Each callback's exception is logged and
        /// the sequence continues, so the swap still happens when Exit throws.
        /// </summary>
        public void Update()
        {
            if (!started) return;
            if (nextState != null)
            {
                try
                {
                    curState.Exit(nextState.StateId);
                }
                catch (Exception e)
                {
                    HandleException(YYY.With("[StateMachine] Exception onExit. state:{0} exception:{1}", curState.StateId, e));
                }

                // Captured before the swap so that Enter receives the state that was left.
                var prevStateId = curState.StateId;
                curState = nextState;
                nextState = null;
                try
                {
                    curState.Enter(prevStateId);
                }
                catch (Exception e)
                {
                    HandleException(YYY.With("[StateMachine] Exception onEntry. state:{0} exception:{1}", curState.StateId, e));
                }
            }

            try
            {
                curState.Update();
            }
            catch (Exception e)
            {
                HandleException(YYY.With("[StateMachine] Exception onDo. state:{0} exception:{1}", curState.StateId, e));
            }

            // Nothing here resets the enter time or changes state, so once exceeded this reports
            // on every Update. For example, with a timeout of 5 and entry at t=10, every Update
            // from t=15.1 onward reports until the state changes.
            if (curState.TimeOutSeconds > 0 && GetCurrentStateElapsedTime() > curState.TimeOutSeconds)
            {
                HandleException(YYY.With("[StateMachine] Time-out Exception. state:{0}, timeout:{1}", curState.StateId, curState.TimeOutSeconds));
            }
        }

        private void HandleException(string log)
        {
            // The message is wrapped in an Exception so that Unity logs it as an exception.
            Debug.LogException(new Exception(log));
            if (OnException != null) OnException();
        }

        public void AssertStateEq<EnumType>(EnumType id) where EnumType : IComparable
        {
            if (GetCurrentState<EnumType>().CompareTo(id) != 0)
            {

            }     
        }

        public void AssertStateNotEq<EnumType>(EnumType id) where EnumType : IComparable
        {
            if (GetCurrentState<EnumType>().CompareTo(id) == 0)
            {

            }
        }
    }

    /// <summary>
    /// Serializable transition log for inspection. Consecutive OnDo calls collapse into one entry
    /// with a Count, and a SetState or StateChanged entry ends that run.
    /// </summary>
    [Serializable]
    public class StateMachineLog
    {
        public bool Enable = true;
        public bool LogStackTrace = true;
        public bool LogConsole;
        public int MaxLogCount;

        [Serializable]
        public class LogEntry
        {
            public string Text;
            public float Time;
            [Multiline]
            public string StackTrace;
            public int Count;
        }

        [SerializeField]
        List<LogEntry> Logs = new List<LogEntry>();
        /// <summary>
        /// The OnDo entry still being counted, or null when the next OnDo must start a new entry.
        /// </summary>
        private LogEntry LastOnDo;

        public void AddSetState(StateId next)
        {
            if (!Enable) return;
            LastOnDo = null;
            var logEntry = new LogEntry()
            {
                Text = YYY.With("SetState: {0}", next.Name),
                Time = Time.time,
                StackTrace = GetStackTrace(),
                Count = 1,
            };
            Logs.Add(logEntry);
        }

        public void AddStateChanged(StateId prev, StateId next)
        {
            if (!Enable) return;
            LastOnDo = null;
            Logs.Add(new LogEntry()
            {
                Text = YYY.With("StateChanged: {0} -> {1}", prev.Name, next.Name),
                Time = Time.time,
                StackTrace = string.Empty,
                Count = 1,
            });
        }

        public void AddOnDo(StateId current)
        {
            if (!Enable) return;
            // For example, three OnDo calls in a row leave one entry with Count 3.
            if (LastOnDo != null)
            {
                LastOnDo.Count += 1;
                return;
            }

            var logEntry = new LogEntry()
            {
                Text = YYY.With("OnDo: {0}", current.Name),
                Time = Time.time,
                StackTrace = string.Empty,
                Count = 1,
            };
            Logs.Add(logEntry);
            LastOnDo = logEntry;
        }

        string GetStackTrace()
        {
            return "Not Supported";
        }
    }
    /// <summary>
    /// Attaches a component to a GameObject that holds a reference to the given state machine.
    /// </summary>
    public class StateMachineViewer : MonoBehaviour
    {
        public StateMachine fsm;

        public static StateMachineViewer Add(GameObject go, StateMachine fsm)
        {
            var viewer = go.AddComponent<StateMachineViewer>();
            viewer.fsm = fsm;
            return viewer;
        }
    }

    /// <summary>
    /// Runs TestBasic on Start and throws "[FAIL]" on the first mismatch.
    /// </summary>
    public class StateMachineTester : MonoBehaviour
    {
        private enum TestState
        {
            State1,
            State2,
            State3,
        }

        public StateMachine sm;

        // Use this for initialization
        void Start()
        {
            TestBasic();
        }
        void AssertEq(object expected, object actual){
            Assert (expected.Equals (actual), YYY.With("expected:{0}, actual:{1}", expected, actual));
        }
        void Assert(bool expr, string msg = "")
        {
            if (!expr)
            {
                throw new Exception("[FAIL] " + msg);
            }
        }
        void TestBasic()
        {
            string log = string.Empty;
            sm = new StateMachine();
            sm.AddState<TestState>(TestState.State1, st => { log += "State1.OnEntry(" + st + "):"; }, () => { log += "State1.OnDo:"; }, st => { log += "State1.OnExit(" + st + "):"; });
            sm.AddState<TestState>(TestState.State2, st => { log += "State2.OnEntry(" + st + "):"; }, () => { log += "State2.OnDo:"; }, st => { log += "State2.OnExit(" + st + "):"; });
            sm.AddState<TestState>(TestState.State3, st => { log += "State3.OnEntry(" + st + "):"; }, () => { log += "State3.OnDo:"; }, st => { log += "State3.OnExit(" + st + "):"; });

            sm.StartStateMachine(TestState.State1);
            AssertEq(string.Empty, log); log = string.Empty;

            sm.Update();
            // The -1 is InitialState's id passed through BindFrom. It prints as a number because
            // TestState has no member with that value.
            AssertEq("State1.OnEntry(-1):State1.OnDo:", log); log = string.Empty;

            sm.Update();
            sm.Update();
            AssertEq("State1.OnDo:State1.OnDo:", log); log = string.Empty;

            sm.SetState(TestState.State2);
            AssertEq(string.Empty, log); log = string.Empty;

            sm.Update();
            // Within one Update after SetState, exit receives the next state and entry receives
            // the previous state.
            AssertEq("State1.OnExit(State2):State2.OnEntry(State1):State2.OnDo:", log); log = string.Empty;
        }
    }

    public class Trigger
    {

    }
}
