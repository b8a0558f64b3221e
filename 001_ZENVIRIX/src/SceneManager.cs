/*
 * Abstract scene base: subclasses implement Run with elapsed time and unhandled-exception
 * handling, may override the network init and close hooks, and expose a state controller.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public abstract class SceneManager : MonoBehaviour
{
    protected AbstractStateController stateController;

    protected virtual void NetProcessInit() { }
    protected virtual void NetProcessClose() { }
    public abstract void Run(float deltaTime);
    public abstract void OnUnhandledException(string log, string stackTrace);

    public AbstractStateController StateControl
    {
        get { return stateController; }
    }

}
