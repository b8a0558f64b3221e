using UnityEngine;

/// <summary>
/// Its methods are called from the popup's level-up animation events.
/// </summary>
public class LevelUpPopupAnimEvt : MonoBehaviour {

    public ParticleSystem levelupParticle;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Expects levelupParticle assigned in the inspector.
    /// </summary>
    public void StartParticle()
    {
        levelupParticle.Play(); 
    }
};
