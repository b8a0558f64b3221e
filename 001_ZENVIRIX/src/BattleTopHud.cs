using UnityEngine;

/// <summary>
/// Start and Update have empty bodies, and baseScene is never assigned here.
/// </summary>
public class BattleTopHud : MonoBehaviour 
{
	private BaseFormScene baseScene;
	
	private void Start ()
	{
	}
	
	private void Update ()
	{
	}
	
	public BattleTopHud()
	{
	}
}
