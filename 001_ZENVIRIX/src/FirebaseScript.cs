using UnityEngine;

public class FirebaseScript : MarketingBase {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Sends nothing for any action, whatever its Actions list holds.
	/// </summary>
	public override void UserAction(ActionName actionName, params string[] args)
	{
	}
}	// end FirebaseScript
