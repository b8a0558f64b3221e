/*
 * Lets code with no component of its own run coroutines. It shares one runner that is found or
 * created on first use, and that runner destroys itself when its count of unfinished wrapped
 * routines drops to zero.
 */
using UnityEngine;
using System.Collections;

public class StaticCoroutine : MonoBehaviour {
    static private StaticCoroutine mInstance = null;
    /// <summary>
    /// Counts the routines started through Perform that have not yet finished.
    /// </summary>
    private int mRunning = 0;

    static private StaticCoroutine instance {
        get {
            if(mInstance == null) {
                // An existing runner in the scene is reused before a new GameObject is created.
                mInstance = FindObjectOfType(typeof(StaticCoroutine)) as StaticCoroutine;
                
                if(mInstance == null) {
                    mInstance = new GameObject("StaticCoroutine").AddComponent<StaticCoroutine>();
                }
            }
            
            return mInstance;
        }
    }
    
    void Awake() {
        // An instance that is already set is kept, so a later runner does not replace it.
        if(mInstance == null) {
            mInstance = this;
        }
    }
    
    IEnumerator Perform(IEnumerator coroutine) {
        mRunning++;
        yield return StartCoroutine(coroutine);
        mRunning--;
        
        // Runs once the wrapped routine finishes, destroying the shared runner only when no other
        // routines started through it are still in flight.
        if(mRunning == 0) {
            Die();
        }
    }
    
    static public void DoCoroutine(IEnumerator coroutine) {
        // Example: two calls raise the count to 2, and the runner is destroyed only after both
        // routines finish.
        instance.StartCoroutine(instance.Perform(coroutine));
    }
    
    void Die() {
        mInstance = null;
        Destroy(gameObject);
    }
}
