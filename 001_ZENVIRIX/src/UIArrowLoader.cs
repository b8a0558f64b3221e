/*
 * Defines the interface each arrow-loader UI implements: activation, disabling, cooldown start and
 * end, resource updates and pulling state, plus a no-op replay hook with a replay-mode flag that
 * subclasses can override.
 */
using UnityEngine;

public abstract class UIArrowLoader : MonoBehaviour
{
	public abstract void ChangeArrowLoader(l_ArrowResource resourceData);
	
	public abstract void UpdateDefaultResourceData(c_BattlePlayerSkill data);
	
	public abstract bool IsPulling { get; }
	
	public abstract void InActive();
	public abstract void Active();
	public abstract void Disable();
	public abstract void BeginCoolTime();
	public abstract void EndCoolTime();

    #region replayInputdata

    protected bool bOnReplayMode = false;
    public virtual void InvokeByReplay(Hwal2.Replay.ReplayManager.EUiKind kind) {}
	
	#endregion
}
