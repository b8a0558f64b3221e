using FSM2;

/// <summary>
/// Base of a scene's state controller: the subclass registers its states on stateMachine in its
/// constructor and picks the first one in Start; the scene manager pumps Update every frame.
/// </summary>
public abstract class AbstractStateController
{
	protected StateMachine<SceneStateId> stateMachine = new StateMachine<SceneStateId>();

	public abstract void Start();

	/// <summary>Leaves the current state at once, without the deferred transition.</summary>
	public abstract void ExitStateFunc();

	public void Update()
	{
		stateMachine.Update();
	}

	public void ChangeState(SceneStateId stateId)
	{
		stateMachine.GotoState(stateId);
	}

	public SceneStateId GetCurrentStateId()
	{
		return stateMachine.CurentStateID;
	}
}
