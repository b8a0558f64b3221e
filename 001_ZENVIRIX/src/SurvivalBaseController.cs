/*
 * Base for survival-phase controllers: the Barrier built in the constructor routes caught
 * exceptions to OnException, which by default logs them and then calls the subclass's Exit.
 */
using System;

public abstract class SurvivalBaseController
{
    protected ExceptionBarrier Barrier
    {
        get;
        private set;
    }

    protected SurvivalBaseController()
    {
        Barrier = new ExceptionBarrier((e) => { OnException(e); });
    }

    public virtual void OnException(Exception e)
    {
        UnityEngine.Debug.LogException(e);
        Exit();
    }

    public abstract void Start();
    public abstract void Exit();
    public abstract void Next();
}
